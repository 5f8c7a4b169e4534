using System;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading.Tasks;
using NLog;
using Rostrum.Entity;

namespace Rostrum.Util
{
    /// <summary>
    /// Facts about this machine and client, sent with every request as the Analyse-Agent header.
    /// </summary>
    public class SystemHelper
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static Agent Agent { get; } = new Agent
        {
            ClientType = "0",
            EquipmentType = "PC",
            Platform = "Win",
            ProductName = "Rostrum",
            Os = Environment.OSVersion.VersionString,
        };

        /// <summary>
        /// Not started: Program starts it at start-up. Fills the machine part of the Agent (device id
        /// from the first active network card, network type, app version).
        /// </summary>
        public static Task initPcParamTask = new Task(() =>
        {
            try
            {
                var nic = NetworkInterface.GetAllNetworkInterfaces()
                    .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                if (nic != null)
                {
                    Agent.ClientID = nic.GetPhysicalAddress().ToString();
                    Agent.NetworkType = nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? "wifi" : "wired";
                }
                Assembly entry = Assembly.GetEntryAssembly();
                if (entry != null)
                    Agent.AppVersion = FileVersionInfo.GetVersionInfo(entry.Location).FileVersion;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        });

        public static void KillProcByName(string name)
        {
            foreach (Process p in Process.GetProcessesByName(name))
            {
                try { p.Kill(); }
                catch (Exception ex) { logger.Error(ex); }
            }
        }
    }
}
