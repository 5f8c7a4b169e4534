using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Util.Http;
using Util.Http.Entity;
using Xunit;

namespace UtilHttp.Tests
{
    /// <summary>
    /// Starts the back-end stand-in on a free loopback port, points the settings the code reads
    /// (MelnetorEndPoint, FileSvcEndPoint, ObsEndPoint) at it, signs teacher01 in and installs a
    /// request hook that sends the token, as DigiContext does.
    /// </summary>
    public class StandIn : IDisposable
    {
        public StubServer.Server Server { get; }
        public string Url { get; }
        public Account Teacher;

        public StandIn()
        {
            Server = new StubServer.Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            int port = FreePort();
            Server.Start(port);
            Url = "http://127.0.0.1:" + port;
            SetSetting("MelnetorEndPoint", Url);
            SetSetting("FileSvcEndPoint", Url + "/filesvc");
            SetSetting("ObsEndPoint", Url + "/obs");
            string msg;
            Assert.Equal(0, HttpEngine.UuasApi.Login("teacher01", "Teach@2024", out Teacher, out msg));
            HttpEngine.ReadyToRequest = SendToken;
        }

        public bool SendToken(string tag, HttpWebRequest request)
        {
            if (tag == HttpEngine.REQUIRE_AUTH_HEADER)
                request.Headers.Add("token", Teacher.Token);
            return true;
        }

        /// <summary>
        /// Sets an appSettings value for this process (Mono rebuilds ConfigurationManager.AppSettings
        /// from its loaded configuration on every read; .NET Framework caches a read-only copy).
        /// </summary>
        public static void SetSetting(string key, string value)
        {
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            if (system.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(system) is Configuration cfg)
            {
                cfg.AppSettings.Settings.Remove(key);
                cfg.AppSettings.Settings.Add(key, value);
                return;
            }
            NameValueCollection settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false);
            settings[key] = value;
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
