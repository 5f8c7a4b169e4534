/*
 * Base command for image radio buttons that lets the button's FunctionModel refuse one click. When
 * that model's CanExecute is false, CanExecute unchecks the button, resets the flag to true and
 * returns false, so the refusal lasts for one query; any other parameter is allowed.
 */
using System;
using System.Windows.Input;
using BookReader.WPF.Controls;

namespace Rostrum.Controls
{
    public class BaseImageRadioButtonCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        static DateTime trigerTimeStamp = DateTime.MinValue;

        public virtual bool CanExecute(object parameter)
        {
            if (parameter != null && parameter is ImgRbtWithoutText)
            {
                var obj = parameter as ImgRbtWithoutText;
                bool can = (obj.DataContext as FunctionModel).CanExecute;
                if (!can)
                {
                    obj.IsChecked = false;
                    (obj.DataContext as FunctionModel).CanExecute = true;
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        public virtual void Execute(object parameter)
        {
        }
    }
}
