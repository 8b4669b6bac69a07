using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using com.talnelin.MotorBuddy.Model;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.talnelin.MotorBuddy.Tests
{
    /// <summary>
    /// Gives each test a new user folder with a fresh copy of configure.xml, as the program's first start makes it,
    /// and drives the stand-ins: the HID stack with its i-Buddy, and the MSN server
    /// </summary>
    public static class TestEnvironment
    {
        public const string BUDDY = @"\\?\hid#vid_1130&pid_0002&mi_01#7&2b1f3e&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}";
        public const string MOUSE = @"\\?\hid#vid_046d&pid_c077#7&1a2b3c&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}";
        public const string OFF = BUDDY + " head=off heart=off wings=- body=-";

        private static readonly string s_devices = Path.GetTempFileName();
        private static readonly string s_reports = Path.GetTempFileName();

        /// <summary>
        /// A new user folder with a fresh configure.xml, and nothing plugged
        /// </summary>
        public static BuddySettings Reset()
        {
            string home = Path.Combine(Path.GetTempPath(), "ibuddy-tests", Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            string appdata = Utility.ResourceUtility.GetBuddyProfileStorePath();
            File.Copy(ConfigurationLoader.CONFIG_FILE, appdata + "\\" + ConfigurationLoader.CONFIG_FILE);
            typeof(ConfigurationLoader).GetField("s_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Plug();
            return ConfigurationLoader.GetBuddySettings();
        }

        /// <summary>
        /// Saves a profile of the stand-in buddy for the account
        /// </summary>
        public static BuddyProfile SaveProfile(BuddySettings settings, string account)
        {
            BuddyProfile profile = settings.LoadDefaultProfile("1130", "0002");
            profile.SerialNo = BUDDY;
            profile.Account = account;
            settings.BuddyProfiles.Add(profile);
            ConfigurationLoader.SaveBuddyProfiles(settings);
            return profile;
        }

        /// <summary>
        /// The user's configure.xml as it now stands on disk
        /// </summary>
        public static BuddySettings ReloadSettings()
        {
            FieldInfo field = typeof(ConfigurationLoader).GetField("s_settings", BindingFlags.NonPublic | BindingFlags.Static);
            object loaded = field.GetValue(null);
            field.SetValue(null, null);
            BuddySettings settings = ConfigurationLoader.GetBuddySettings();
            field.SetValue(null, loaded);
            return settings;
        }

        /// <summary>
        /// Plugs these device paths (and only these) into the HID stand-in, and forgets what it received
        /// </summary>
        public static void Plug(params string[] devicePaths)
        {
            File.WriteAllLines(s_devices, devicePaths);
            File.WriteAllText(s_reports, "");
            Environment.SetEnvironmentVariable("IBUDDY_DEVICES", s_devices);
            Environment.SetEnvironmentVariable("IBUDDY_REPORTS", s_reports);
        }

        /// <summary>
        /// What the buddies received once they have been switched off and stay still (at most 6 s), without
        /// the device path when only the buddy received it; then forgets them
        /// </summary>
        public static List<string> Reports()
        {
            Stopwatch clock = Stopwatch.StartNew();
            string[] lines = new string[0];
            int stillSince = 0;
            while (clock.ElapsedMilliseconds < 6000 && (lines.LastOrDefault() != OFF || clock.ElapsedMilliseconds - stillSince < 700))
            {
                Thread.Sleep(50);
                Application.DoEvents();
                string[] now = File.ReadAllLines(s_reports);
                if (now.Length != lines.Length)
                {
                    lines = now;
                    stillSince = (int)clock.ElapsedMilliseconds;
                }
            }
            File.WriteAllText(s_reports, "");
            return lines.Select(line => line.StartsWith(BUDDY + " ") ? line.Substring(BUDDY.Length + 1) : line).ToList();
        }

        /// <summary>
        /// Plays the MSN server sending one line (stubs/msn_server.py) to this machine
        /// </summary>
        public static void RunMsnServer(params string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            string script = Path.Combine(dir, "stubs", "msn_server.py");
            Process server = Process.Start("python3", "\"" + script + "\" \"" + string.Join("\" \"", args) + "\"");
            Assert.True(server.WaitForExit(10000));
            Assert.Equal(0, server.ExitCode);
        }

        /// <summary>
        /// Starts the main window as Program.Main does (hidden in the tray unless isFirstStart); it is never disposed,
        /// since its Dispose ends the process
        /// </summary>
        public static BuddyManager.FormBuddyManager StartManager(bool isFirstStart = true)
        {
            BuddyManager.FormBuddyManager manager = new BuddyManager.FormBuddyManager(isFirstStart);
            manager.Show();
            Application.DoEvents();
            return manager;
        }

        /// <summary>
        /// The profiles' icons that the main window shows
        /// </summary>
        public static BuddyManager.PanelIcon[] Icons(BuddyManager.FormBuddyManager manager)
        {
            return manager.Controls.OfType<BuddyManager.OutlookBar>().Single().Controls.OfType<BuddyManager.IconDisplayPanel>().Single()
                .Controls.OfType<BuddyManager.PanelIcon>().ToArray();
        }

        /// <summary>
        /// Stops what a test's main window still listens to: its IM monitor (as closing it does) and its buddies
        /// </summary>
        public static void StopManager(BuddyManager.FormBuddyManager manager)
        {
            Call(manager, "FormBuddyManager_FormClosing", null, null);
            Call(manager, "DisableAllDevices");
            manager.Hide();
        }

        /// <summary>
        /// Calls a private method, such as a menu item's click handler
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// A private field's value, such as a form's control
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Answers every message box that opens, while the result is not disposed, with the button
        /// of the given text ("Yes", "No", "OK", "Cancel"); Messages lists the texts shown
        /// </summary>
        public static MessageBoxAnswerer AnswerMessageBoxes(string buttonText)
        {
            return new MessageBoxAnswerer(buttonText);
        }

        /// <summary>
        /// Runs the action once on the first form of type T that is shown (a modal dialog, say), while the result
        /// is not disposed; an action that fails closes the form, and disposing the result throws its exception
        /// </summary>
        public static IDisposable WhenShown<T>(Action<T> action) where T : Form
        {
            return new DialogDriver<T>(action);
        }
    }

    public class DialogDriver<T> : IDisposable where T : Form
    {
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 50 };
        private Exception m_error;

        public DialogDriver(Action<T> action)
        {
            m_timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    m_timer.Stop();
                    try
                    {
                        action(form);
                    }
                    catch (Exception e)
                    {
                        m_error = e;
                        form.Close();
                    }
                }
            };
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
            if (m_error != null)
            {
                throw new Exception("the dialog's steps failed", m_error);
            }
        }
    }

    public class MessageBoxAnswerer : IDisposable
    {
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 50 };

        public List<string> Messages { get; } = new List<string>();

        public MessageBoxAnswerer(string buttonText)
        {
            m_timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm" && form.Visible);
                Button button = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == buttonText);
                if (button != null)
                {
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    button.PerformClick();
                }
            };
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }
}
