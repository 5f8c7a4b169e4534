/*
 * Holds two validated view models for login forms: UserInfo keeps a four-character code, a user
 * name and a password, and PhoneInfo keeps a phone number and an SMS code. Both implement
 * IDataErrorInfo. Each one finds the PropertyInfo named by the binding and passes it to
 * CheckAttributeMethod, which evaluates that property's Check attributes. Errors stay hidden until
 * a setter has set isValidate. The enable flags are recomputed on every read from the same checks,
 * and each indexer call raises a change for its class's enable flag, so the UI re-reads that flag
 * whenever WPF validates a field.
 */
using System.ComponentModel;
using System.Linq;
using Rostrum.Controls;
using Rostrum.Util;

namespace DigiBook_V3.ViewModels
{
    public class UserInfo : BaseViewModel, IDataErrorInfo
    {
        private       string m_SMSCode = string.Empty;
        private       string m_TxtCode = string.Empty;
        /// <summary>
        /// Starts false, so a freshly shown form reports no errors. The TxtCode, UserName and
        /// PassWord setters turn it on for all fields, and nothing in this class turns it back off.
        /// </summary>
        private       bool   isValidate;
        private       string m_UserName;
        private       string m_PassWord;
        private       string m_PhoneNo;
        private       bool   _IsShowPorotolTips;
        public        bool   _IsPorotolChecked;
        public        bool   _IsRemember;
        public        string _VerifyCodeID;
        public        bool   _IsShowPassword;

        [Check(DisplayName = "请输入四位验证码", CheckEmpty = true, CheckRegex = true, RegexStr = "[A-Za-z0-9]{4}")]
        public string TxtCode
        {
            get => m_TxtCode;
            set
            {
                // Only a differing value marks validation and is stored, trimmed, which means a
                // differing value must not be null. The change notification fires either way.
                if (m_TxtCode != value)
                {
                    isValidate = true;
                    m_TxtCode  = value.Trim();
                }
                OnPropertyChanged("TxtCode");
            }
        }

        [Check(DisplayName = "用户名",   CheckEmpty = true, CheckMinLength = true, MinLength = 2)]
        public string UserName
        {
            get => m_UserName;
            set
            {
                isValidate = true;
                m_UserName = value;
                OnPropertyChanged("UserName");
            }
        }

        [Check(DisplayName = "密码", CheckEmpty = true, CheckInitialValue = true, CheckMinLength = true, MinLength = 2)]
        public string PassWord
        {
            get => m_PassWord;
            set
            {
                isValidate = true;
                m_PassWord = value;
                OnPropertyChanged("PassWord");
            }
        }

        [Check(DisplayName = "用户协议 & 隐私政策", CheckIsChecked = true)]
        public bool IsPorotolChecked
        {
            get => _IsPorotolChecked;
            set
            {
                // LoginEnable is raised as well because its result includes this property's Check.
                _IsPorotolChecked = value;
                OnPropertyChanged("IsPorotolChecked");
                OnPropertyChanged("LoginEnable");
            }
        }

        public bool IsRemember
        {
            get => _IsRemember;
            set
            {
                _IsRemember      = value;
                // Any change to the remember setting also turns IsShowPassword off.
                // IsRememberForeground is raised because it is derived from IsRemember.
                IsShowPassword = false;
                OnPropertyChanged("IsRememberForeground");
                OnPropertyChanged("IsRemember");
            }
        }

        public string IsRememberForeground
        {
            get
            {
                // Returns one of two fixed six-character strings, chosen by IsRemember.
                if (IsRemember) return "707070";

                return "A7A7A7";
            }
        }

        public string VerifyCodeID
        {
            get => _VerifyCodeID;
            set
            {
                _VerifyCodeID = value;
                OnPropertyChanged("VerifyCodeID");
            }
        }

        public bool LoginEnable
        {
            get
            {
                // Runs every Check on the object. The literal compared below shows the form a lone
                // error takes: a leading CR LF and a trailing space.
                var msg = CheckAttributeMethod<UserInfo>.GetErrorMessage(this);

                // Reading this getter has a side effect: it sets IsShowPorotolTips, which raises
                // that property's change. The tip shows only when the agreement message is the
                // sole error, and any second error hides it.
                if (!string.IsNullOrEmpty(msg) && msg == "\r\n请勾选 用户协议 & 隐私政策 ") IsShowPorotolTips = true;
                else IsShowPorotolTips = false;
                // Login is allowed when there is no error text, or when the trimmed text is
                // exactly the one listed message. In both cases VerifyCodeID must also be
                // non-null.
                if (string.IsNullOrEmpty(msg) || msg.Trim().Equals("弱密码已更改，请联系校管理员或客服"))
                    if (VerifyCodeID != null)
                        return true;
                return false;
            }
        }

        public bool IsShowPorotolTips
        {
            get => _IsShowPorotolTips;
            set
            {
                _IsShowPorotolTips = value;
                OnPropertyChanged("IsShowPorotolTips");
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Raised on every validation query, so the login button's state follows each field
                // check. That in turn re-runs the side effect in LoginEnable's getter.
                OnPropertyChanged("LoginEnable");
                var msg = string.Empty;
                if (!isValidate) return msg;

                // The property is matched by name with FirstOrDefault, so an unknown columnName
                // passes null to GetSignalPropertity.
                var errorMsg =
                    CheckAttributeMethod<UserInfo>.GetSignalPropertity(
                        typeof(UserInfo).GetProperties().ToList().FirstOrDefault(p => p.Name == columnName), this);
                var error = errorMsg.Replace("\r\n", "");
                if (!string.IsNullOrEmpty(error))
                    if (error == "用户名 " || error == "密码 ") msg        = " ";
                    else msg                                               = error;

                return msg;
            }
        }

        /// <summary>
        /// No object-level error is reported; errors come only per property through the indexer.
        /// </summary>
        public string Error => null;

        private string GetErrorInfo(string columnName)
        {
            return CheckAttributeMethod<UserInfo>.GetSignalPropertity(
                typeof(UserInfo).GetProperties().ToList().FirstOrDefault(p => p.Name == columnName), this)
                                                 .Replace("\r\n", "");
        }


        public bool IsShowPassword
        {
            get => _IsShowPassword;
            set
            {
                _IsShowPassword = value;
                OnPropertyChanged("IsShowPassword");
            }
        }
    }

    public class PhoneInfo : BaseViewModel, IDataErrorInfo
    {
        public  bool SkipValidate;
        private string m_SMSCode      = string.Empty;
        /// <summary>
        /// A manual switch for SMS sending, true by default. It is checked before the phone-number
        /// rule.
        /// </summary>
        private bool   m_SendSMSEnable = true;

        private bool isValidate;
        private string m_PhoneNo;

        [Check(DisplayName = "请输入6位短信验证码", CheckEmpty = true, CheckRegex = true, RegexStr = "[0-9]{6}")]
        public string SMSCode
        {
            get => m_SMSCode;
            set
            {
                // Unlike UserInfo, isValidate follows the most recent value set on either
                // property. Setting an empty value hides the errors of both fields.
                isValidate = !string.IsNullOrEmpty(value);
                if (m_SMSCode != value) m_SMSCode = value.Trim();
                OnPropertyChanged("SMSCode");
            }
        }

        [Check(DisplayName = "请输入正确的手机号码", CheckEmpty = true, CheckRegex = true,
               RegexStr = "1[3-9][0-9]{9}")]
        public string PhoneNo
        {
            get => m_PhoneNo;
            set
            {
                isValidate = !string.IsNullOrEmpty(value);
                if (m_PhoneNo != value) m_PhoneNo = value.Trim();
                OnPropertyChanged("PhoneNo");
                // SendSMSEnable is raised because it depends on the PhoneNo check.
                OnPropertyChanged("SendSMSEnable");
            }
        }

        public bool SendSMSEnable
        {
            get
            {
                // The manual switch wins. Otherwise sending is allowed only when the PhoneNo check
                // returns no text once line breaks are removed.
                if (!m_SendSMSEnable) return false;
                if (string.IsNullOrEmpty(CheckAttributeMethod<PhoneInfo>.GetSignalPropertity(
                        typeof(PhoneInfo).GetProperties().ToList().FirstOrDefault(p => p.Name == "PhoneNo"), this).Replace("\r\n", ""))) return true;
                return false;
            }
            set
            {
                // Sets only the switch; the getter still requires a passing phone number.
                m_SendSMSEnable = value;
                OnPropertyChanged("SendSMSEnable");
            }
        }



        public bool LoginEnableSMS
        {
            get
            {
                // True only when GetErrorMessage reports no text at all for the object.
                if (string.IsNullOrEmpty(CheckAttributeMethod<PhoneInfo>.GetErrorMessage(this))) return true;
                return false;
            }
        }



        public string this[string columnName]
        {
            get
            {
                // Same flow as the UserInfo indexer, but error text passes through unchanged, with
                // no blanking of bare names.
                OnPropertyChanged("LoginEnableSMS");
                var msg = string.Empty;
                if (!isValidate) return msg;

                var errorMsg =
                    CheckAttributeMethod<PhoneInfo>.GetSignalPropertity(
                        typeof(PhoneInfo).GetProperties().ToList().FirstOrDefault(p => p.Name == columnName), this);
                var error = errorMsg.Replace("\r\n", "");
                if (!string.IsNullOrEmpty(error)) msg = error;

                return msg;
            }
        }

        public string Error => null;
    }
}
