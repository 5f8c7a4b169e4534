/*
 * Signs a user in through HttpEngine.UuasApi and spreads the returned Account into the app's user
 * stores, then starts the second SDK login in the background. The constructor marks the app as
 * logged out and offline, and a successful login clears IsOffline again. The credential overload
 * fills DigiContext, RestManager.User and GlobalData. The partner overload fills DigiContext,
 * GlobalData and Rostrum's BusinessContext, then must pass terminal verification and starts data
 * tracking. Both return SdkConstants.CallResult codes, and failure messages go either to the
 * MessageHandler callback or to a message box.
 */
using System;
using NLog;
using Util.Http;
using Util.Http.Entity;
using System.Net.Http;
using Util;
using System.Threading.Tasks;
using System.Windows;

namespace DigiBook.SDK
{
    class LoginHandler
    {
        private readonly MessageHandler MessageHandler;
        private static readonly Logger logger = LogManager.GetLogger(typeof(LoginHandler).FullName);

        /// <summary>
        /// Creating a handler discards any previous GlobalData user, so it should be constructed
        /// before Login, not after.
        /// </summary>
        public LoginHandler(MessageHandler handler)
        {
            this.MessageHandler = handler;
            DigiBook.Entity.GlobalData.CurrentUser = null;
            DigiBook.Entity.GlobalData.IsOffline = true;
        }

        /// <summary>
        /// Drops null or empty messages, and does nothing when no callback is attached.
        /// </summary>
        private void Message(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                this.MessageHandler.OnMessageCallback?.Invoke(msg);
            }
        }

        /// <summary>
        /// Returns Success as soon as the account login succeeds; sn and authCode are not read in
        /// this overload.
        /// </summary>
        public int Login(string userName, string pwd, int sn, string authCode)
        {
            string msg = "";
            var res = HttpEngine.UuasApi.Login(userName, pwd, out Account r, out msg);
            if (res == 0)
            {
                Bussiness.DigiContext.CurrentUser = r;

                DigiBook.Utils.RestManager.User = new DigiBook.Entity.UserInfo
                {
                    UserName = r.UserName,
                    Password = r.Password,
                    UUID = r.Uuid,
                    RealName = r.RealName
                };
                DigiBook.Entity.GlobalData.CurrentUser = DigiBook.Utils.RestManager.User;
                DigiBook.Entity.GlobalData.IsOffline = false;
            
            }
            else
            {
                this.Message(msg);
                // Status 20002 is the one failure mapped to UserLoginFailed; every other non-zero
                // status becomes UserNotLogined.
                if (res == 20002)
                    return Public.SdkConstants.CallResult.UserLoginFailed;
                return Public.SdkConstants.CallResult.UserNotLogined;
            }

            // Fire-and-forget: the result is returned without waiting, and a failed SDK login is
            // only logged. CurrentUser.sixId is read when the task runs.
            Task.Factory.StartNew(() =>
            {
                if (LANTEVAN.Utils.LANTEVANHandler.LoginByProvincePId(Bussiness.DigiContext.CurrentUser.sixId))
                {
                    if (LANTEVAN.Utils.SdkHandler.login() == -1)
                    {
                        logger.Log(LogLevel.Error, "人教登陆不成功");
                    }
                }
            });

            return Public.SdkConstants.CallResult.Success;
        }

        /// <summary>
        /// Partner login. It takes the token, fetches the full profile, verifies the terminal, and
        /// then enables tracking.
        /// </summary>
        public int Login(Util.Http.Entity.ParnerResp param, int sn, string authCode)
        {
            string msg = "";
            var res = HttpEngine.UuasApi.Login(param, out Account r, out msg);

            if (res == 0)
            {
                // Refills r in place from the token, so the stores below get the profile fields
                // rather than the bare login result.
                res = HttpEngine.UuasApi.GetLoginInfo(r.Token, ref r, ref msg);

                if (res == 0)
                {
                    Bussiness.DigiContext.CurrentUser = r;
                    DigiBook.Entity.GlobalData.CurrentUser = new Entity.UserInfo
                    {
                        UserName = r.UserName,
                        Password = r.Password,
                        UUID = r.Uuid,
                        RealName = r.RealName
                    };
                    // The same account is also mapped into Rostrum.BusinessContext, so all three user
                    // stores hold this login.
                    Rostrum.BusinessContext.BusinessContext.CurrentUser = AutoMapperHelper.AutoMap<Account, Rostrum.BusinessContext.Userinfo>(r);

                    // The || short-circuits, so Verify runs only after VerifyInit succeeds. On
                    // either failure the user stores are already set, but IsOffline is still true.
                    if (!HttpEngine.BookApi.VerifyInit(sn, DigiBook.Bussiness.DigiContext.CurrentUser.Token, out msg)
                        || !HttpEngine.BookApi.Verify(sn, authCode, DigiBook.Bussiness.DigiContext.CurrentUser.Token, out msg))
                    {
                        return Public.SdkConstants.CallResult.TerAuthFailed;
                    }

                    // Tracking starts only after verification. Its settings file is resolved
                    // against the process working directory, not the base directory.
                    DigiBook.Entity.GlobalData.IsOffline = false;
                    DigiBook.DataTrack.TrackService.SingleTon.inInitialize(
                        System.Environment.CurrentDirectory + @"\track.ini",
                        DigiBook.Entity.GlobalData.CurrentUser.UUID);
                    DigiBook.DataTrack.TrackService.SingleTon.UploadTackedData();
                }
                else
                {
                    return Public.SdkConstants.CallResult.UserNotLogined;
                }


            }
            else
            {
                // Unlike the other overload, this path reports errors in a modal message box
                // instead of through MessageHandler.
                if (!string.IsNullOrEmpty(msg))//报白名单起是返回null
                    MessageBox.Show(msg);
                if (res == 20002)
                    return Public.SdkConstants.CallResult.UserLoginFailed;
                return Public.SdkConstants.CallResult.UserNotLogined;
            }

            Task.Factory.StartNew(() =>
            {
                // Falls back to the account Uuid when sixId is null or empty.
                if (LANTEVAN.Utils.LANTEVANHandler.LoginByProvincePId(string.IsNullOrEmpty(Bussiness.DigiContext.CurrentUser.sixId)
                                                            ? Bussiness.DigiContext.CurrentUser.Uuid
                                                            : Bussiness.DigiContext.CurrentUser.sixId))
                {
                    if (LANTEVAN.Utils.SdkHandler.login() == -1)
                    {
                        logger.Log(LogLevel.Error, "人教登陆不成功");
                    }
                }
            });
            return Public.SdkConstants.CallResult.Success;
        }

        /// <summary>
        /// Ends only the SDK session; GlobalData, DigiContext and IsOffline are left unchanged.
        /// </summary>
        public void Logout()
        {
            LANTEVAN.Utils.SdkHandler.logout();
        }
    }
}
