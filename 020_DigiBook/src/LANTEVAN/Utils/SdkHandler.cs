/*
 * Logs in to and out of the SDK with the code and user ID held in GlobalData.User, and keeps
 * success in a static flag that IsLogin reports.
 */
using DigiBook.Entity;
using NLog;
using lantevan.sdk.books;
using lantevan.sdk.reader;
using lantevan.sdk.sdkContext;
using System;

namespace DigiBook.LANTEVAN.Utils
{
    class SdkHandler
    {
        private static Logger logger = LogManager.GetLogger(typeof(SdkHandler).FullName);
        /// <summary>
        /// Set only when Login returns 0 and cleared only by logout; a later failed login does not
        /// reset it.
        /// </summary>
        private static bool is_login = false;
        public static bool IsLogin()
        {
            return is_login;
        }

        public static int login()
        {

            try
            {
                //int對應status如下:
                // code=0 成功
                // code=-1 用戶登陸數據異常
                // code=-2 連接人教賬號隨身通服務異常       
                // code=-5 人教賬號隨身通服務連接超時   
                // code=-7 人教賬號隨身通服務鑒權超時
                // code=-8 人教賬號隨身通服務鑒權返回異常
                // 空引用 -99
                if (GlobalData.User == null || string.IsNullOrEmpty(GlobalData.User.Code))
                {
                    // Reached when there is no user or its code is empty; the SDK is not called
                    // and -1 is returned.
                    logger.Log(LogLevel.Debug,"人教调用用户数据异常");
                    return -1;
                }

                logger.Log(LogLevel.Debug, "开始调用人教SDK登录接口");
                int status = SDKContext.Instance.Login(GlobalData.User.Code, GlobalData.User.UserId);

                if (status == 0)
                {
                    logger.Log(LogLevel.Debug, "人教登录成功！");
                    is_login = true;
                }
                else
                {
                    logger.Log(LogLevel.Debug, "人教登录失败代码:" + status);
                }
                return status;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as -99 instead of being thrown.
                logger.Error("人教登陆失败=》");
                logger.Error(e);
                return -99;
            }
        }

        public static void logout()
        {
            // The flag is cleared before the SDK call, so IsLogin reports false even if Logout
            // throws.
            is_login = false;
            SDKContext.Instance.Logout();
        }
    }
}
