namespace DigiBook.Core.Entity.ExampleInsert
{
    /// <summary>
    /// 用户例题 (Content.UserExample); nothing reads its fields.
    /// </summary>
    public class UserExample
    {
    }
}
