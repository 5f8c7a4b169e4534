/*
 * Holds a name and id pair, with no logic of its own.
 */
namespace Rostrum.Entity
{
    public class ExtractPlanModel
    {
        public string name { get; set; }

        public string id { get; set; }
    }
}
