/*
 * Keeps a single process-wide PersonID, which stays null until some code assigns it.
 */
namespace Rostrum.BusinessContext
{
  public  class STContext
    {
        public static string PersonID;
    }
}
