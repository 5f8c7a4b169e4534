/*
 * Holds the device description sent with requests and an unstarted task that fills it from this
 * computer. It also has a helper that adds an inbound Windows firewall rule through netsh. Until
 * the host starts the task, Agent keeps its defaults and its other fields stay null.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NLog;

namespace Util
{
    public static class SystemHelper
    {
        private static Logger logger = LogManager.GetLogger(typeof(SystemHelper).FullName);

        /// <summary>
        /// The device description sent with every request (header "Analyse-Agent").
        /// </summary>
        public static AgentInfo Agent = new AgentInfo();

        /// <summary>
        /// Fills Agent with this computer's details; the host starts it once at init.
        /// </summary>
        public static Task initPcParamTask = new Task(() =>
        {
            // A failure is logged, and the fields set before it keep their values.
            try
            {
                Agent.Os = Environment.OSVersion.VersionString;
                Agent.ClientID = Environment.MachineName;
                // GetEntryAssembly is null when there is no managed entry point, so the executing
                // assembly's version is used in that case.
                Agent.AppVersion = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
                NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                // The first interface that is up and not loopback decides: wifi for Wireless80211,
                // ethernet for any other type, and "" when no such interface exists.
                Agent.NetworkType = nic == null ? "" : nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? "wifi" : "ethernet";
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        });

        /// <summary>
        /// Lets the program at exePath accept incoming connections (Windows firewall rule).
        /// </summary>
        public static void AddFirewallRules(string exePath)
        {
            try
            {
                // The rule is named after the file name without extension, so
                // "C:\Tools\Viewer.exe" gives a rule named "Viewer". The quotes keep paths with
                // spaces whole.
                var psi = new ProcessStartInfo("netsh", "advfirewall firewall add rule name=\"" + Path.GetFileNameWithoutExtension(exePath) + "\" dir=in action=allow program=\"" + exePath + "\" enable=yes")
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                };
                // Waits at most ten seconds for netsh. Process.Start can return null, hence the
                // null-conditional call.
                Process.Start(psi)?.WaitForExit(10000);
            }
            catch (Exception ex)
            {
                logger.Error(ex, exePath);
            }
        }

        /// <summary>
        /// Serialised with the camelCase JsonProperty names; ClientType, EquipmentType and Platform
        /// keep their initial values unless set.
        /// </summary>
        public class AgentInfo
        {
            /// <summary>
            /// 0: PC
            /// </summary>
            [JsonProperty("clientType")]
            public string ClientType { get; set; } = "0";

            [JsonProperty("clientId")]
            public string ClientID { get; set; }

            [JsonProperty("os")]
            public string Os { get; set; }

            [JsonProperty("equipmentType")]
            public string EquipmentType { get; set; } = "PC";

            [JsonProperty("appVersion")]
            public string AppVersion { get; set; }

            [JsonProperty("networkType")]
            public string NetworkType { get; set; }

            [JsonProperty("platform")]
            public string Platform { get; set; } = "Win";
        }
    }
}
