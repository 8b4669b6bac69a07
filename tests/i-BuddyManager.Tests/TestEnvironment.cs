using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using com.talnelin.MotorBuddy.Model;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.talnelin.MotorBuddy.Tests
{
    /// <summary>
    /// Gives each test a new user folder with a fresh copy of configure.xml, as the program's first start makes it
    /// </summary>
    public static class TestEnvironment
    {
        public static BuddySettings Reset()
        {
            string home = Path.Combine(Path.GetTempPath(), "ibuddy-tests", Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            string appdata = Utility.ResourceUtility.GetBuddyProfileStorePath();
            File.Copy(ConfigurationLoader.CONFILE_FILE, appdata + "\\" + ConfigurationLoader.CONFILE_FILE);
            typeof(ConfigurationLoader).GetField("s_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return ConfigurationLoader.GetBuddySettings();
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
        /// Starts the main window as Program.Main does; it is never disposed, since its Dispose ends the process
        /// </summary>
        public static BuddyManager.FormBuddyManager StartManager()
        {
            BuddyManager.FormBuddyManager manager = new BuddyManager.FormBuddyManager(true);
            GC.SuppressFinalize(manager);
            manager.Show();
            Application.DoEvents();
            return manager;
        }

        /// <summary>
        /// Calls a private method, such as a menu item's click handler
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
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
        /// Runs the action once on the first form of type T that is shown (a modal dialog, say), while the result is not disposed
        /// </summary>
        public static IDisposable WhenShown<T>(Action<T> action) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    action(form);
                }
            };
            timer.Start();
            return timer;
        }
    }

    public class MessageBoxAnswerer : IDisposable
    {
        private readonly Timer m_timer = new Timer { Interval = 50 };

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
