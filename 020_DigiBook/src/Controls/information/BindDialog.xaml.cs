/*
 * A WPF panel for binding or unbinding a phone number or email with a captcha. Show sets the
 * labels for the chosen type; a supplied value locks the input box and switches to unbind mode.
 * The owner does the real sending and checking in OnSendCaptcha and OnConfirmEvent, and their
 * boolean result decides whether the panel moves on. Each type has its own DialogEntity and
 * one-second DispatcherTimer, so a 60-second resend cooldown keeps running while the panel is
 * hidden or shows the other type, and Show restores it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace DigiBook.Controls.information
{
    /// <summary>
    /// BindDialog.xaml 的交互逻辑
    /// </summary>
    public partial class BindDialog : UserControl
    {
        #region 字段

        /// <summary>
        /// The handler returns true when binding succeeded; only then does the panel close and
        /// clear itself.
        /// </summary>
        public delegate bool OnConfirmEventHandler(object sender, BindEventArgs e);

        /// <summary>
        /// Timer_Tick stops the cooldown once TimeCount reaches this value.
        /// </summary>
        private static readonly int SEND_INTERVAL = 60; //60秒发送间隔
        /// <summary>
        /// 绑定界面类型:绑定
        /// </summary>
        public static readonly int BIND_TYPE = 4;
        /// <summary>
        /// 绑定界面类型:解绑
        /// </summary>
        public static readonly int UNBIND_TYPE = 5;
        public class BindEventArgs
        {
            public RoutedEventArgs Event { get; set; }

            public TextBox Content { get; set; }

            public TextBox Captcha { get; set; }

            public bool IsBind { get; set; }

            public int BindType { get;set; }

            public int UseType { get; set; }

            /// <summary>
            /// The address recorded at the last captcha send for this type, or null if nothing was
            /// sent.
            /// </summary>
            public string EmialOrPhone { get; set; }
        }
        public event OnConfirmEventHandler OnConfirmEvent = null;
        /// <summary>
        /// Return true once the captcha has been sent; false or no subscriber re-enables the send
        /// button immediately.
        /// </summary>
        public delegate bool OnSendCaptchaEventHandler(object sender, OnSendCaptchaArgs e);
        public class OnSendCaptchaArgs
        {
            public RoutedEventArgs Event { get; set; }

            public string Content { get; set; }

            public bool IsBind { get; set; }
            /// <summary>
            /// 验证码用途
            /// </summary>
            public int UseType { get; set; }

            ///描述
            public string Desc { get; set; }
        }
        public event OnSendCaptchaEventHandler OnSendCaptcha = null;

        #endregion
        public BindDialog()
        {
            InitializeComponent();
            timer = new Dictionary<tName, DialogEntity>();
        }


        /// <summary>
        /// 绑定类型
        /// </summary>
        public enum tName
        {
            /// <summary>
            /// Because None is -1, Phone is 0 and Email is 1; Confirm sends tag.GetHashCode(),
            /// which for this int-backed enum is that value.
            /// </summary>
            None = -1,
            /// <summary>
            /// 手机
            /// </summary>
            Phone,
            /// <summary>
            /// Email
            /// </summary>
            Email
        }

        /// <summary>
        /// 改变UI非绑定对话框UI样式
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="sender"></param>
        public void Show(tName tag, string value, object sender)
        {
            // None is ignored and leaves the previously shown type in place.
            if (tag == tName.None) return;
            this.tag = tag;
            this.sender = sender;
            if (tag == tName.Phone)
            {
                this.Title.Text = "绑定手机";
                this.Label.Text = "手　机";
            }
            else
            {
                this.Title.Text = "绑定邮箱";
                this.Label.Text = "邮　箱";
            }
            // A non-empty value means the address is already bound, so the box is locked and the
            // panel works in unbind mode.
            if (string.IsNullOrEmpty(value))
            {
                this.content.IsEnabled = true;
            }
            else
            {
                this.content.IsEnabled = false;
                this.content.Text = value;
                this.Title.Text = "解除绑定";
            }
            // Restores a running cooldown: the box shows the address the code went to, and with
            // TimeCount 15 the custom format replaces 0 to show "已发送(45s)".
            if (timer.ContainsKey(tag) && timer[tag].IsRunning)
            {
                content.Text = timer[tag].Content;
                SendCaptcha.Content = (60 - timer[tag].TimeCount).ToString("已发送(0s)");
                isProhibitSend();
            }
            this.Visibility = Visibility.Visible;
        }

        public void Close()
        {
            this.Visibility = Visibility.Collapsed;
            ClearData();
            //没有ProhibitSend
            isProhibitSend(false);
        }

        public void ClearData()
        {
            this.content.IsEnabled = true;
            this.content.Text = "";
            this.captcha.Text = "";
        }

        private void isProhibitSend(bool stats = true)
        {
            if (stats)
            {
                // Each branch acts only when the state actually changes, so repeated calls leave
                // the caption alone; enabling also resets the caption.
                if (this.SendCaptcha.IsEnabled)
                {
                    this.SendCaptcha.IsEnabled = false;
                    this.SendCaptcha.Cursor = Cursors.No;
                    this.SendCaptcha.Opacity = 0.8;
                }
            }
            else
            {
                if (!this.SendCaptcha.IsEnabled)
                {
                    this.SendCaptcha.IsEnabled = true;
                    this.SendCaptcha.Cursor = Cursors.Hand;
                    this.SendCaptcha.Content = "获取验证码";
                    this.SendCaptcha.Opacity = 1;
                }
            }
        }
        #region dialog 事件
        private void SendCaptcha_btnClick(object sender, RoutedEventArgs e)
        {
            // Disabled before the event is raised so a second click cannot fire while the handler
            // runs.
            isProhibitSend();
            if(!(OnSendCaptcha?.Invoke(sender, new OnSendCaptchaArgs
            {
                Event = e,
                IsBind = !this.content.IsEnabled,
                Content = content.Text,
                UseType = this.content.IsEnabled?BIND_TYPE : UNBIND_TYPE,
                Desc = tag == tName.Phone ? "手机" : "邮箱"
            }) ?? false))
            {
                isProhibitSend(false);
                return;
            }
            DialogEntity entity = null;
            // Reusing the existing entry restarts that type's count from zero instead of creating
            // a second timer.
            if (timer.ContainsKey(tag))
            {
                entity = (DialogEntity)timer[tag];
            }
            else
            {
                DispatcherTimer dtimer = new DispatcherTimer();
                dtimer.Interval = new TimeSpan(0, 0, 1);
                dtimer.Tick += Timer_Tick;
                entity = new DialogEntity
                {
                    Tag = tag,
                    Timer = dtimer
                };
                // The timer's Tag points back to its entry so Timer_Tick can find which type it
                // counts for.
                dtimer.Tag = entity;
                timer.Add(tag, entity);
            }
            entity.TimeCount = 0;
            // Remembers the address this type's code was sent to; confirm reports this, not
            // whatever the box holds now.
            entity.Content = content.Text;
            entity.IsRunning = true;
            entity.Timer.Start();
            this.SendCaptcha.Content = "已发送(60s)";
        }

        private void Confirm_btnClick(object sender, RoutedEventArgs e)
        {
            // With no subscriber the ?? false keeps the panel open.
            if (OnConfirmEvent?.Invoke(sender, new BindEventArgs
            {
                Event = e,
                EmialOrPhone = timer.ContainsKey(tag) ? timer[tag].Content : null,
                Content = content,
                Captcha = captcha,
                IsBind = !content.IsEnabled,
                BindType = tag.GetHashCode(),
                UseType = this.content.IsEnabled?BIND_TYPE : UNBIND_TYPE
            })??false)
            {
                this.Close();
            }
        }

        private void Close_btnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
        private void Timer_Tick(object sender, EventArgs e)
        {
            var thisTimer = sender as DispatcherTimer;
            var thisEntity = thisTimer.Tag as DialogEntity;
            // The count reaches 60 on the 60th tick, showing "已发送(0s)"; the 61st tick stops the
            // timer and re-enables the button.
            if (thisEntity.TimeCount == SEND_INTERVAL)
            {
                thisTimer.Stop();
                thisEntity.IsRunning = false;
                isProhibitSend(false);
                return;
            }
            thisEntity.TimeCount++;
            // The count advances while the panel is hidden or shows the other type, but the
            // caption is updated only for the visible matching type.
            if (!this.IsVisible || !tag.Equals(thisEntity.Tag)) return;
            SendCaptcha.Content = (SEND_INTERVAL - thisEntity.TimeCount).ToString("已发送(0s)");
        }
        /// <summary>
        /// 绑定类计时器
        /// </summary>
        private class DialogEntity
        {
            /// <summary>
            /// tag:phone
            /// </summary>
            public tName Tag { get; set; }
            /// <summary>
            /// 邮箱号
            /// </summary>
            public string Content { get; set; }

            public string Captcha { get; set; }

            public DispatcherTimer Timer { get; set; }

            /// <summary>
            /// Seconds elapsed since the last send, from 0 to SEND_INTERVAL.
            /// </summary>
            public int TimeCount { get; set; }

            /// <summary>
            /// True from a send until Timer_Tick stops the timer; Show checks it to restore the
            /// cooldown.
            /// </summary>
            public bool IsRunning { get; set; }
        }
        /// <summary>
        /// 敏感键值
        /// </summary>
        private Dictionary<tName, DialogEntity> timer = null;
        /// <summary>
        /// Type currently shown; None until the first Show call.
        /// </summary>
        private tName tag = tName.None;
        private object sender = null;


    }
}
