using System;
using Main.DatabaseManager;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// The version the start hands to BLManager.UpgradeDatabaseIfRequired. (The setup wizard, the
    /// setup file and the upgrade itself live in view models, which don't load under Mono.)
    /// </summary>
    public class SetupAndUpgradeTests
    {
        [Fact]
        public void MainIsTheVersionOfItsNewestDatabaseUpgradeStep()
        {
            // The start passes Major, Minor and Build; the newest step is checkAndUpgradeTo_01_03_0228.
            // Below it, a database upgraded by this program would look newer than the program.
            Version version = typeof(SQLServerDatabaseManagerType).Assembly.GetName().Version;

            Assert.Equal(new Version(1, 3, 228), new Version(version.Major, version.Minor, version.Build));
        }
    }
}
