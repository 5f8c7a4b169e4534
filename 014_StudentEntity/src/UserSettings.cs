/*
 * Stores one user's id with a settings object holding an ad-display flag.
 */
namespace Student.Entity
{
    public class UserSettings
    {
        public string UserID;
        public Settings Setting;
    }  
    public class Settings
    {
        public bool NeverShowAD;
    }
}
