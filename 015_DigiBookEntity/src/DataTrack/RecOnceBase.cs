/*
 * Base for single-moment records, holding one event time and a type.
 */
namespace DigiBook.Entity.DataTrack
{
    public abstract class RecOnceBase : TrackDataBase
    {
        public abstract long ActionTime { get; set; }

        public abstract string trackType { get; }
    }
}
