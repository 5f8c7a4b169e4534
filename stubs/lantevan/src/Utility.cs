// Stand-in for the partner SDK's utility layer (lantevan.sdk.utility and its sdkconfig/View/Type namespaces):
// global parameters, network helpers, the token check and the feature switches that 023 and 020 call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows;

namespace lantevan.sdk.utility.Type
{
    public enum SkinType { Blue, Green }
}

namespace lantevan.sdk.utility.View
{
    public delegate void NotifyOpenBookReuslt(bool result, string bookId, string msg);
    public delegate void SetOwnerVisibility(Visibility state);
}

namespace lantevan.sdk.utility
{
    public class LoginUserInfo
    {
        public string Id { get; set; }
    }

    public class CurrentBookInfo
    {
        public string Structure { get; set; }
    }

    public class GlobalParam
    {
        public static string ClientID { get; set; }
        public static string CS_APPTokenCheckURL { get; set; } = string.Empty;

        public string KeyFilePath { get; set; }
        public bool IsSchool { get; set; }
        public bool IsSchoolVersion { get; set; }
        public LoginUserInfo LoginUser { get; set; }
        public bool IsLogin { get; set; }
        public string CurrentToken { get; set; }
        public CurrentBookInfo CurrentBook { get; set; }
        public bool IsJunior { get; set; }
        public string ItemTemplate { get; set; }
        public lantevan.sdk.utility.Type.SkinType SystemStyleType { get; set; }
        public bool AutoRefreshOptionFiles { get; set; }
    }

    public static class WebApiConstants
    {
        public static string HTTPMODE = "http://";
    }

    public static class SdkSysTool
    {
        public static string GetAppDir() { return AppDomain.CurrentDomain.BaseDirectory; }
        public static string GetClientId() { return Environment.MachineName; }
    }

    public static class SdkApi
    {
        /// <summary>The skin the user chose ("0" green), kept in the SDK's folder; empty when none is kept.</summary>
        public static string GetUserStyle()
        {
            string file = Path.Combine(lantevan.sdk.books.Common.Constants.getExternalStorage(), "style.txt");
            return File.Exists(file) ? File.ReadAllText(file).Trim() : string.Empty;
        }

        /// <summary>True when no network is available, so no partner download may start.</summary>
        public static bool DenyNetwork()
        {
            return !System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }
    }
}

namespace lantevan.sdk.utility.sdkconfig
{
    public class MenuItem
    {
        public string Available { get; set; }
    }

    /// <summary>The left-menu switches, each "on"/"off"; also the list of menu items.</summary>
    public class Menu : List<MenuItem>
    {
        public string VersionSwitch { get; set; }
        public string Export { get; set; }
        public string Import { get; set; }
        public string Statistics { get; set; }
        public string Back { get; set; }
        public string Login { get; set; }
        public string ForgetPassword { get; set; }
        public string Register { get; set; }
        public string Activation { get; set; }
        public string Download { get; set; }
        public string Checkbook { get; set; }
    }

    public class LeftMenuConfig
    {
        public Menu Menu { get; set; } = new Menu();
    }

    public class ToolbarConfig
    {
        public string PlayerMode { get; set; }
        public string Zoom { get; set; }
        public string AutoPlayChoose { get; set; }
        public string AutoPlayChooseContinue { get; set; }
        public string AutoPlayClose { get; set; }
        public string AutoPlaySpeedToggle { get; set; }
        public string AutoPlayTextSubtitle { get; set; }
        public string AutoPlayQaSubtitle { get; set; }
        public string AudioRevert { get; set; }
        public string AudioPauseAndPlay { get; set; }
        public string AudioClose { get; set; }
        public string AudioPlayOrder { get; set; }
    }

    /// <summary>The SDK's feature configuration; nothing is configured, so every switch reads as unset.</summary>
    public class SdkConfig
    {
        private static readonly SdkConfig instance = new SdkConfig();
        public static SdkConfig GetInstance() { return instance; }

        public LeftMenuConfig Left { get; set; } = new LeftMenuConfig();
        public ToolbarConfig ToolBar { get; set; } = new ToolbarConfig();
    }
}

namespace lantevan.sdk.reader.Common
{
    public enum TokenStatus { OK, InActive }

    public static class Net
    {
        public static string PostDataSync(string url, string data)
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return client.UploadString(url, data);
            }
        }

        public static void NetErrorProcess() { }
        public static void NetErrorReset() { }

        /// <summary>
        /// The partner's token check is a licence check; the stand-in cannot vouch for any token, so every
        /// answer reads as inactive.
        /// </summary>
        public static TokenStatus CheckToken(string content)
        {
            return TokenStatus.InActive;
        }
    }

    public class ReaderStorageData
    {
        public bool IsCurrentInstruction { get; set; }
        public object CurrentInstructionModel { get; set; }
    }
}
