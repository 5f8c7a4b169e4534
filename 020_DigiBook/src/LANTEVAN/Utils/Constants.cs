/*
 * Reads the SDK service settings once from the configuration of gep.sdk.digiBook.dll and exposes
 * them through a lazily created shared instance. Host gets exactly one trailing slash, and
 * LoginUrl and SERVER_URL are built by appending their configured paths to it; the other values
 * are returned as read.
 */
using System;

namespace DigiBook.LANTEVAN.Utils
{
    class Constants
    {
        #region 单例模式

        private static Constants _config;

        public static Constants Constant
        {
            get
            {
                // The instance is created on first access and reused after that, so configuration
                // changes made later are not picked up.
                if (_config == null)
                {
                    _config = new Constants();
                }
                return _config;
            }
        }

        #endregion

        string host = null;
        string loginUrl = null;
        string serverUrl = null;
        string _CLIENT_ID = null;
        string _PRODUCT_ID = null;
        string _LANTEVANCoverUrl = null;
        public Constants()
        {
            host = Util.AppConfig.AppConfigManager.GetAssemblyCfg("HostUrl", "gep.sdk.digiBook.dll");
            // Trailing slashes are trimmed and one is added back: a value ending in api// becomes
            // api/, and a value with no slash gets one. A configured path that itself starts with
            // a slash therefore yields a double slash when appended.
            host = host.TrimEnd(new char[] { '/' }) + "/";
            loginUrl = Util.AppConfig.AppConfigManager.GetAssemblyCfg("Login_Url", "gep.sdk.digiBook.dll");
            serverUrl = Util.AppConfig.AppConfigManager.GetAssemblyCfg("Server_Url", "gep.sdk.digiBook.dll");
            _CLIENT_ID = Util.AppConfig.AppConfigManager.GetAssemblyCfg("CLIENT_ID", "gep.sdk.digiBook.dll");
            _PRODUCT_ID = Util.AppConfig.AppConfigManager.GetAssemblyCfg("PRODUCT_ID", "gep.sdk.digiBook.dll");
            SDKLoginUrl = Util.AppConfig.AppConfigManager.GetAssemblyCfg("sdk_login_url", "gep.sdk.digiBook.dll");
            _LANTEVANCoverUrl = Util.AppConfig.AppConfigManager.GetAssemblyCfg("LANTEVANCoverUrl", "gep.sdk.digiBook.dll");

        }

        public string SDKLoginUrl { get; private set; }

        public string Host
        {
            get { return host ?? ""; }
        }

        public string LoginUrl
        {
            get
            {
                // Plain concatenation with the normalized host; no separator is inserted between
                // the two parts.
                return host + loginUrl;
            }
        }

        public string SERVER_URL
        {
            get
            {
                return host + serverUrl;
            }
        }

        public string CLIENT_ID
        {
            get
            {
                return _CLIENT_ID;
            }
        }

        public string PRODUCT_ID
        {
            get
            {
                return _PRODUCT_ID;
            }
        }

        public string LANTEVANCoverUrl
        {
            get
            {
                return _LANTEVANCoverUrl;
            }
        }
    }
}
