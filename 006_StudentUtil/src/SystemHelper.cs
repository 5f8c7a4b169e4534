using System;
using System.Diagnostics;
using System.Reflection;
using Student.Entity;

namespace Student.Util
{
    /// <summary>
    /// Agent's AppVersion falls back to this library's version when there is no entry assembly.
    /// </summary>
    public class SystemHelper
    {
        /// <summary>
        /// This client, as sent in the "Analyse-Agent" header and the QR login address.
        /// </summary>
        public static Agent Agent { get; set; } = new Agent
        {
            ClientType = "PC",
            ClientID = Environment.MachineName,
            Os = Environment.OSVersion.ToString(),
            EquipmentType = "PC",
            AppVersion = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString(),
            Platform = "windows",
            ProductName = "Student"
        };

        /// <summary>
        /// The name is given without ".exe", as Process.GetProcessesByName expects.
        /// </summary>
        public static void KillProcByName(string procName)
        {
            foreach (Process p in Process.GetProcessesByName(procName))
            {
                // Kill throws for a process that has already exited or cannot be opened, and that
                // ends the loop.
                p.Kill();
            }
        }
    }
}
