using Xunit;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.Tests
{
    public class ModelTests
    {
        [Fact]
        public void SettingsLoadFromTheUsersCopy()
        {
            BuddySettings settings = TestEnvironment.Reset();
            Assert.Same(settings, ConfigurationLoader.GetBuddySettings());
            Assert.NotNull(settings.GetBuddyModelDef("1130", "0002"));
            Assert.Empty(settings.BuddyProfiles);
        }
    }
}
