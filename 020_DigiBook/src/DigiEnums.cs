using System;
using System.ComponentModel;

namespace DigiBook
{
    /// <summary>
    /// Which list a book view shows: the local shelf or the store.
    /// </summary>
    public enum BookShelfType
    {
        Shelf,
        Store,
        /// <summary>
        /// 005 的书架/书城（openBookShell / openBookRoom）
        /// </summary>
        小书架 = Shelf,
        大书架 = Store,
        /// <summary>
        /// 013 学生端的书架和书城
        /// </summary>
        LantevanStore = 2,
        GepStore,
        ShopLantevanStore,
        ShopGepStore
    }
    /// <summary>
    /// Display mode that matches BookShelfType one to one.
    /// </summary>
    public enum OpitonMode
    {
        ShelfMode,
        StoreMode
    }
}
namespace DigiBook.SDK.Public
{
    /// <summary>
    /// Same members, in the same order, as DigiBook.Dialog.Dialog.
    /// </summary>
    enum DialogEnums
    {
        /// <summary>
        /// 我的作品弹出的专区选择框
        /// </summary>
        ShareArea,
        /// <summary>
        /// 导出自定义目录
        /// </summary>
        ExportBook,
        /// <summary>
        /// 问题反馈窗口
        /// </summary>
        ReportDialog,
        StudentDelDialog
    };
}
namespace DigiBook.Entity
{
    /// <summary>
    /// 使用者用户类型
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// Description holds the display text for each user type.
        /// </summary>
        [Description("学生")]
        Student,
        [Description("老师")]
        Teacher
    }
}
namespace DigiBook.Dialog
{
    /// <summary>
    /// 自定义窗口
    /// </summary>
    public enum Dialog
    {
        /// <summary>
        /// 我的作品弹出的专区选择框
        /// </summary>
        ShareArea,
        /// <summary>
        /// 导出
        /// </summary>
        ExportBook,
        /// <summary>
        /// 问题反馈窗口
        /// </summary>
        ReportDialog,
        StudentDelDialog
    }
}

namespace DigiBook.SDK.Context
{
    /// <summary>
    /// Type defaults to empty when the caller gives none.
    /// </summary>
    public delegate bool ReadPermissionCheck(string Type = "");
}   
