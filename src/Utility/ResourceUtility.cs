using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;

namespace com.talnelin.MotorBuddy.Utility
{
    /// <summary>
    /// The program's strings and pictures, its language and the user's folder
    /// </summary>
    public static class ResourceUtility
    {
        /// <summary>
        /// The program's resources; a string that no resource holds answers its own name
        /// </summary>
        public static readonly ResourceManager RM = new NamedResourceManager("com.talnelin.MotorBuddy.Utility.Resources", typeof(ResourceUtility).Assembly);

        /// <summary>
        /// Sets the language of the texts that RM answers
        /// </summary>
        /// <param name="culture">The culture name, such as en-US or pt-BR</param>
        public static void SetCulture(string culture)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
        }

        /// <summary>
        /// The user's application data folder of the program, created if missing
        /// </summary>
        public static string GetBuddyProfileStorePath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "i-Buddy");
            Directory.CreateDirectory(path);
            return path;
        }

        private class NamedResourceManager : ResourceManager
        {
            public NamedResourceManager(string baseName, System.Reflection.Assembly assembly) : base(baseName, assembly)
            {
            }

            public override string GetString(string name, CultureInfo culture)
            {
                return base.GetString(name, culture) ?? name;
            }
        }
    }
}
