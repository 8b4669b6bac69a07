using System.IO;
using Xunit;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.Tests
{
    public class ModelTests
    {
        [Fact]
        public void SettingsLoadFromTheUsersCopy()
        {
            BuddySettings settings = TestEnvironment.Reset();
            Assert.Same(settings, ConfigurationLoader.GetBuddySettings());
            Assert.StartsWith(Path.GetTempPath(), ResourceUtility.GetBuddyProfileStorePath());
            Assert.NotNull(settings.GetBuddyModelDef("1130", "0002"));
            Assert.Empty(settings.BuddyProfiles);
        }
    }
}
