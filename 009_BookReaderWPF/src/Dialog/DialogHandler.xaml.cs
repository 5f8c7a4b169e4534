/*
 * Creates dialog controls by reflection and hosts them in this control's Body panel. Each Dialog
 * enum value names a class in this namespace; Factory builds the type name from it, creates an
 * instance and adds it to Body. The parameterless getters keep one cached instance per enum value
 * unless a one-time copy is asked for, and they record the result as the current dialog. Show,
 * Close and the comparison operators act on that current dialog. Getters that take constructor
 * arguments build a new instance each time, replace any existing child of the same type, and leave
 * the current dialog unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BookReader.WPF.Dialog
{
    public partial class DialogHandler : UserControl, DialogControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetLogger("Book.MELNETOR.Dialog.DialogHandler");

        /// <summary>
        /// Current dialog, set only by the parameterless getters and null until one of them runs.
        /// </summary>
        DialogControl dialog = null;
        /// <summary>
        /// Reused instances keyed by enum value; one-time dialogs are never added here.
        /// </summary>
        Dictionary<Dialog, DialogControl> DialogCollection = null;

        public DialogHandler()
        {
            InitializeComponent();
            DialogCollection = new Dictionary<Dialog, DialogControl>();
        }

        public EditTopic GetEditTopic()
        {
            this.dialog = Factory(global::BookReader.WPF.Dialog.Dialog.EditTopic, false);
            return this.dialog as EditTopic;
        }

        public InsertAnnotation GetInsertAnnotation(int pageindex, int cX, int cY, BookCore.Entity.AnnotInfo annotInfo = null)
        {
            // Held in a local, not the field, so Show and Close on the handler still target the
            // previous dialog.
            DialogControl dialog = this.Factory(global::BookReader.WPF.Dialog.Dialog.InsertAnnotation,
                new object[] { pageindex, cX, cY, annotInfo });
            return dialog as InsertAnnotation;
        }

        public InsertAnnotationEdit GetInsertAnnotationEdit(BookCore.Entity.AnnotInfo annotInfo)
        {
            DialogControl dialog = this.Factory(global::BookReader.WPF.Dialog.Dialog.InsertAnnotationEdit,
                new object[] { annotInfo });
            return dialog as InsertAnnotationEdit;
        }

        public ShareResources GetShareResources()
        {
            this.dialog = Factory(global::BookReader.WPF.Dialog.Dialog.ShareResources, false);
            return this.dialog as ShareResources;
        }

        public Loading GetLoading(bool oneTime = false)
        {
            this.dialog = Factory(global::BookReader.WPF.Dialog.Dialog.Loading, oneTime);
            return this.dialog as Loading;
        }

        DialogControl Factory(Dialog dialog, bool oneTime = false)
        {
            // A cached instance is returned as it is and is not added to Body again.
            if (!oneTime && DialogCollection.ContainsKey(dialog))
            {
                return DialogCollection[dialog];
            }
            try
            {
                // The enum name must match a class in this namespace. The lookup ignores case and
                // throws when no type matches, and the catch turns that into a logged null.
                Type e = Type.GetType(this.GetType().Namespace + "." + Enum.GetName(typeof(Dialog), dialog), true, true);
                object d = Activator.CreateInstance(e);
                if (!oneTime)
                    this.DialogCollection.Add(dialog, d as DialogControl);
                this.Body.Children.Add(d as UserControl);
                return d as DialogControl;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }

        }

        DialogControl Factory(Dialog dialog, object[] args)
        {
            try
            {
                Type e = Type.GetType(this.GetType().Namespace + "." + Enum.GetName(typeof(Dialog), dialog), true, true);
                object d = Activator.CreateInstance(e, args);
                // Only the first child of the same type is removed, so Body keeps one copy of a
                // dialog built with arguments.
                foreach (UIElement ele in Body.Children)
                {
                    if (ele.GetType() == e)
                    {
                        this.Body.Children.Remove(ele);
                        break;
                    }
                }
                this.Body.Children.Add(d as UserControl);

                return d as DialogControl;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        public void Show()
        {
            this.dialog?.Show();
        }

        public void Close()
        {
            this.dialog?.Close();
        }

        /// <summary>
        /// Compares the runtime type of the current dialog with that of b, not the instances
        /// themselves.
        /// </summary>
        public static bool operator ==(DialogHandler a, DialogControl b)
        {
            return a.dialog.GetType() == b.GetType();
        }
        public static bool operator !=(DialogHandler a, DialogControl b)
        {
            return a.dialog.GetType() != b.GetType();
        }

    }
}
