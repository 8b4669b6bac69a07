using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using Xunit;
using com.talnelin.MotorBuddy.BuddyUpdater;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.Tests
{
    public class UpdaterTests
    {
        private const string SITE = "UpdateSite";

        [Fact]
        public void NewerVersionIsFetchedIntoTheUsersFolder()
        {
            TestEnvironment.Reset();
            string saved = RegistryAccess.GetStringRegistryValue(SITE, null);
            Process server = Serve("9.9.0\nsetup.exe\n");
            try
            {
                Assert.True(new Updater().CheckForProgramUpdates(true) > 0);
                Assert.Equal("setup", File.ReadAllText(Path.Combine(ResourceUtility.GetBuddyProfileStorePath(), "setup.exe")));
            }
            finally
            {
                server.Kill();
                Restore(saved);
            }
        }

        [Fact]
        public void SameVersionIsNothingAndAStoppedSiteIsAnError()
        {
            TestEnvironment.Reset();
            string saved = RegistryAccess.GetStringRegistryValue(SITE, null);
            Process server = Serve(typeof(Updater).Assembly.GetName().Version + "\nsetup.exe\n");
            try
            {
                Assert.Equal(0, new Updater().CheckForProgramUpdates(true));
                Assert.False(File.Exists(Path.Combine(ResourceUtility.GetBuddyProfileStorePath(), "setup.exe")));
                server.Kill();
                server.WaitForExit();
                Assert.True(new Updater().CheckForProgramUpdates(true) < 0);
            }
            finally
            {
                if (!server.HasExited)
                {
                    server.Kill();
                }
                Restore(saved);
            }
        }

        /// <summary>
        /// Serves a temp folder holding version.txt and setup.exe on a free loopback port, the registry value pointing at it
        /// </summary>
        private static Process Serve(string versionText)
        {
            string folder = Path.Combine(Path.GetTempPath(), "ibuddy-tests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "version.txt"), versionText);
            File.WriteAllText(Path.Combine(folder, "setup.exe"), "setup");
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Process server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + port + " --bind 127.0.0.1 --directory " + folder) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            RegistryAccess.SetStringRegistryValue(SITE, "http://127.0.0.1:" + port + "/");
            return server;
        }

        private static void Restore(string saved)
        {
            if (saved != null)
            {
                RegistryAccess.SetStringRegistryValue(SITE, saved);
                return;
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\i-Buddy\\BuddyManager", true))
            {
                key.DeleteValue(SITE, false);
            }
        }
    }
}
