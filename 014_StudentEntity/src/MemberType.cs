namespace Student.Entity
{
    /// <summary>
    /// User type of the current role (StudentAccount.UserType); the values are those of Rostrum.Entity.Account.UserType.
    /// </summary>
    public enum MemberType
    {
        学生 = 0,
        教师 = 1,
        app编辑 = 2,
        app初审 = 3,
        app终审 = 4,
        压力测试账号 = 5,
        其它 = 100
    }

    /// <summary>
    /// Role ids as the server sends them in UserAuth.RoleId.
    /// </summary>
    public static class RoleType
    {
        public const string 教师 = "teacher";
    }

    /// <summary>
    /// UserAuth.auditCode of a class membership.
    /// </summary>
    public enum StudentApplyAuditStatus
    {
        审核通过 = 1
    }
}
