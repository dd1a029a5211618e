/*
 * Checks SweeperSettings against the test host's own .config file. It covers the shipped values,
 * and that SaveSettings writes all six settings and they read back at once. It also checks that
 * values which don't parse come back as false and 30. The file text is kept and written back in
 * finally, so other tests still see the shipped settings.
 */
using System.Configuration;
using System.IO;
using DirectorySweeperSettings;
using Xunit;

namespace DirectorySweeper.Tests
{
    public class SweeperSettingsTests
    {
        /// <summary>
        /// Listed in the same order as Booleans, so the two arrays compare position by position.
        /// </summary>
        private static readonly string[] BooleanKeys = { "MinimizeToTray", "CloseToTray", "CleanSubdirectories", "RunAtStartup", "CleanAutomatically" };

        private static bool[] Booleans()
        {
            return new[] { SweeperSettings.MinimizeToTray, SweeperSettings.CloseToTray, SweeperSettings.CleanSubDirectories, SweeperSettings.RunAtStartup, SweeperSettings.CleanAutomatically };
        }

        [Fact]
        public void Getters_ReadAppConfig_SaveSettingsWritesAllSix_AndBadValuesFallBack()
        {
            // new bool[5] is five false values, the shipped flags.
            Assert.Equal(new bool[5], Booleans());
            Assert.Equal(30, SweeperSettings.RefreshRate);

            string path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
            string saved = File.ReadAllText(path);
            try
            {
                // All five flags true and a rate of 45, so every value differs from the shipped
                // one.
                SweeperSettings.SaveSettings(true, true, true, true, true, 45);
                Assert.Equal(new[] { true, true, true, true, true }, Booleans());
                Assert.Equal(45, SweeperSettings.RefreshRate);

                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                foreach (string key in BooleanKeys)
                {
                    config.AppSettings.Settings[key].Value = "yes";
                }
                // Neither value parses, which forces each getter onto its fallback.
                config.AppSettings.Settings["RefreshRate"].Value = "soon";
                config.Save();
                // Drops the cached appSettings so the getters read the edited file.
                ConfigurationManager.RefreshSection("appSettings");

                // Unparsable flags read as false, and an unparsable rate falls back to 30.
                Assert.Equal(new bool[5], Booleans());
                Assert.Equal(30, SweeperSettings.RefreshRate);
            }
            finally
            {
                // Restores the saved text and clears the cache again, undoing both the save and
                // the manual edits even after a failed assertion.
                File.WriteAllText(path, saved);
                ConfigurationManager.RefreshSection("appSettings");
            }
        }
    }
}
