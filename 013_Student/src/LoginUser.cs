/*
 * Holds the login form's input and exposes validation to WPF binding. The property setters store
 * the new value, set isValidate and raise change notifications. The IDataErrorInfo indexer then
 * asks Util.CheckAttributeMethod for the message of the named property, which carries a Util.Check
 * attribute. LoginEnable combines the messages for the whole object with VerifyCodeID to decide
 * whether login may proceed. It also refreshes IsShowPorotolTips as a side effect, so every read
 * of LoginEnable can change that flag.
 */
using System;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight;

namespace Student
{
    public class LoginUser : ViewModelBase, IDataErrorInfo
    {
        #region 属性设置
        /// <summary>
        /// Stays false until a validated input is first set, so the indexer reports no errors for
        /// an untouched form.
        /// </summary>
        bool isValidate;
        private string m_TxtCode = string.Empty;
        [Util.Check(DisplayName = "请输入四位验证码", CheckRegex = true, RegexStr = @"[A-Za-z0-9]{4}")]
        public string TxtCode
        {
            get { return m_TxtCode; }
            set
            {
                // Only a changed value sets isValidate and stores the trimmed text; the
                // notifications below fire even when the value is unchanged.
                if (m_TxtCode != value)
                {
                    isValidate = true;
                    m_TxtCode = value.Trim();
                }
                RaisePropertyChanged(() => TxtCode);
                // LoginEnable is recomputed from the checked properties, so edits here and to
                // IsPorotolChecked announce it; UserName and PassWord rely on the indexer raising
                // it instead.
                RaisePropertyChanged(() => LoginEnable);
            }
        }

        private string m_UserName;
        [Util.Check(DisplayName = "用户名", CheckEmpty = true, CheckMinLength = true, MinLength = 2)]
        public string UserName
        {
            get { return m_UserName; }
            set
            {
                isValidate = true;
                m_UserName = value;
                RaisePropertyChanged(() => UserName);
            }
        }

        private string m_PassWord;
        [Util.Check(DisplayName = "密码", CheckEmpty = true, CheckInitialValue = true, CheckMinLength = true, MinLength = 2)]
        public string PassWord
        {
            get { return m_PassWord; }
            set
            {
                isValidate = true;
                m_PassWord = value;
                RaisePropertyChanged(() => PassWord);
            }
        }

        public bool _IsPorotolChecked;
        [Util.Check(DisplayName = "用户协议 & 隐私政策", CheckIsChecked = true)]
        public bool IsPorotolChecked
        {
            get { return _IsPorotolChecked; }
            set
            {
                _IsPorotolChecked = value;
                RaisePropertyChanged(() => IsPorotolChecked);
                RaisePropertyChanged(() => LoginEnable);
            }
        }

        public bool _IsRemember;
        public bool IsRemember
        {
            get { return _IsRemember; }
            set
            {
                _IsRemember = value;
                RaisePropertyChanged(() => IsRemember);
            }
        }

        bool _IsShowPorotolTips;
        public bool _IsShowPassword;
        public bool IsShowPassword
        {
            get
            {
                return _IsShowPassword;
            }

            set
            {
                _IsShowPassword = value;
                RaisePropertyChanged(() => IsShowPassword);
            }
        }

        public string _VerifyCodeID;
        public string VerifyCodeID
        {
            get { return _VerifyCodeID; }
            set
            {
                _VerifyCodeID = value;
                RaisePropertyChanged(() => VerifyCodeID);
            }
        }
        public bool LoginEnable
        {
            get
            {
                var errMsg = Util.CheckAttributeMethod<LoginUser>.GetErrorMessage(this);
                // The tip shows only when the combined message equals exactly this single protocol
                // message, including its leading line break, so any other error alongside it hides
                // the tip.
                if (!string.IsNullOrEmpty(errMsg) && errMsg == "\r\n请勾选 用户协议 & 隐私政策 ")
                {
                    IsShowPorotolTips = true;
                }
                else
                {
                    IsShowPorotolTips = false;
                }
                // Login needs an empty combined message and a non-null VerifyCodeID; an
                // empty-string ID still passes.
                if (string.IsNullOrEmpty(errMsg) && VerifyCodeID != null)

                    return true;
                if (errMsg == "\r\n弱密码已更改，请联系校管理员或客服")//对弱密码换绑定 进行了处理，返回TRUE 可个性相关未绑定处理
                    return true;
                return false;
            }
        }
        public bool IsShowPorotolTips
        {
            get { return _IsShowPorotolTips; }
            set
            {
                _IsShowPorotolTips = value;
                RaisePropertyChanged(() => IsShowPorotolTips);
            }
        }
        #endregion
        #region IDataErrorInfo 成员

        public string this[string columnName]
        {
            get
            {
                // Raised on every validation query, so the binding rereads LoginEnable after each
                // property check.
                RaisePropertyChanged(() => LoginEnable);

                string result = string.Empty;
                //未改变属性值不验证  
                if (!isValidate)
                    return result;
                // The lookup by name yields this property's message with line breaks removed,
                // whereas the LoginEnable comparisons use the unstripped combined message.
                var info = Util.CheckAttributeMethod<LoginUser>.GetSignalPropertity(typeof(LoginUser).GetProperties().ToList().FirstOrDefault(p => p.Name == columnName), this).Replace("\r\n", "");
                if (!string.IsNullOrEmpty(info))
                    result = info;
                return result;
            }
        }

        public string Error
        {
            get { return null; }
        }
        /// <summary>
        /// Performs the same lookup as the indexer, but without the isValidate gate and without
        /// raising LoginEnable.
        /// </summary>
        public string GetErrorInfo(string columnName)
        {
            return Util.CheckAttributeMethod<LoginUser>.GetSignalPropertity(typeof(LoginUser).GetProperties().ToList().FirstOrDefault(p => p.Name == columnName), this).Replace("\r\n", "");
        }
        #endregion

    }
}
