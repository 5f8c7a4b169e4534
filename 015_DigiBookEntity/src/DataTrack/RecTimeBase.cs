/*
 * Base for records spanning a period, holding a start, an end and a type string.
 */
namespace DigiBook.Entity.DataTrack
{
    public abstract class RecTimeBase : TrackDataBase
    {
        public  abstract long StartTime { get; set; }
        public  abstract long EndTime { get; set; }
        public  abstract string trackType { get; }
    }
}
