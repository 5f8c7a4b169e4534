/*
 * Plain account record copied from Account on login; it has no JSON mapping.
 */
namespace DigiBook.Entity
{
    public class UserInfo
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string UUID { get; set; }

        public string RealName { get; set; }
    }
}
