/*
 * Hosts dialogs by key. Each Get method resolves a Dialog value to a control, records it as the
 * current dialog, and returns it cast to its concrete type; Show and Close then forward to that
 * current dialog. Instances are created by reflection on first request and cached in a dictionary.
 * UserControl dialogs are also added to the Body panel, while Window dialogs are only cached. The
 * equality operators compare the current dialog's runtime type with that of another dialog.
 */
using DigiBook.Entity;
using NLog;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DigiBook.Dialog
{
    /// <summary>
    /// 弹出框处理类
    /// </summary>
    public partial class DialogHandler : UserControl, DialogControl
    {
        /// <summary>
        /// 当前弹出框
        /// </summary>
        private DialogControl dialog = null;

        /// <summary>
        /// 弹出框集合
        /// </summary>
        private Dictionary<Dialog, DialogControl> DialogCollection = null;

        /// <summary>
        /// 构造器
        /// </summary>
        public DialogHandler()
        {
            InitializeComponent();

            // There is one instance per key for the handler's lifetime, and later requests reuse
            // it instead of creating another.
            DialogCollection = new Dictionary<Dialog, DialogControl>();
        }

        /// <summary>
        /// 获取分享窗口
        /// </summary>
        /// <returns></returns>
        public ShareArea GetShareArea()
        {
            dialog = Factory(Dialog.ShareArea);
            return dialog as ShareArea;
        }

        /// <summary>
        /// 获取导出弹出框
        /// </summary>
        /// <returns></returns>
        public ExportBook GetExportBook()
        {
            dialog = Factory(Dialog.ExportBook);
            return dialog as ExportBook;
        }

        public ReportDialog GetReportDialog()
        {
            dialog = Factory(Dialog.ReportDialog);
            return dialog as ReportDialog;
        }

        public StudentDelDialog GetStudentDelDialog()
        {
            dialog = Factory(Dialog.StudentDelDialog);
            return dialog as StudentDelDialog;
        }

        /// <summary>
        /// 弹出框工厂方法
        /// </summary>
        /// <param name="dialog">弹出框标识</param>
        /// <returns>弹出框控件</returns>
        private DialogControl Factory(Dialog dialog)
        {
            if (DialogCollection.ContainsKey(dialog))
            {
                return DialogCollection[dialog];
            }
            else
            {
                // The enum member's name must match a class name in this namespace; for example,
                // ShareArea resolves to DigiBook.Dialog.ShareArea. The two true arguments make a
                // missing type throw and make the lookup case-insensitive.
                Type type = Type.GetType(this.GetType().Namespace + "." + Enum.GetName(typeof(Dialog), dialog), true, true);
                object o = Activator.CreateInstance(type);

                DialogCollection.Add(dialog, o as DialogControl);
                // Only UserControl instances go into Body. A Window such as ShareArea cannot be a
                // child element, so it stays out of the panel and is shown on its own.
                UserControl uc = o as UserControl;
                if (uc != null)
                    Body.Children.Add(uc);
                return o as DialogControl;
            }
        }

        #region DialogControl接口实现
        public void Show()
        {
            // dialog stays null until a Get method runs, so until then Show and Close do nothing.
            if (dialog != null)
                dialog.Show();
        }

        public void Close()
        {
            if (dialog != null)
                dialog.Close();
        }

        public static bool operator ==(DialogHandler a, DialogControl b)
        {
            // A null handler, a handler with no current dialog, or a null b counts as equal only
            // when both a and b are null. Otherwise equality means the same concrete type, not the
            // same instance.
            if ((object)a == null || a.dialog == null || (object)b == null)
                return (object)a == null && (object)b == null;
            return a.dialog.GetType() == b.GetType();
        }

        public static bool operator !=(DialogHandler a, DialogControl b)
        {
            return !(a == b);
        }

        #endregion
    }
}
