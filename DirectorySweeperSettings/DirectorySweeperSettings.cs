using System;
using System.Configuration;

namespace DirectorySweeperSettings
{
    public class SweeperSettings
    {
        /// <summary>
        /// Get the Close To Tray App Setting
        /// </summary>
        public static bool CloseToTray
        {
            get
            {
                try
                {
                    // A missing key gives null, which Convert.ToBoolean reads as false; text other
                    // than "true" or "false" (in any case) throws and also ends in false.
                    return Convert.ToBoolean(ConfigurationManager.AppSettings["CloseToTray"]);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Get the Minimize To Tray App Setting
        /// </summary>
        public static bool MinimizeToTray
        {
            get
            {
                try
                {
                    return Convert.ToBoolean(ConfigurationManager.AppSettings["MinimizeToTray"]);
                }
                catch (Exception)
                {
                    return false;
                } 
            }
        }

        /// <summary>
        /// Get the Run At Startup App Setting
        /// </summary>
        public static bool RunAtStartup
        {
            get
            {
                try
                {
                    return Convert.ToBoolean(ConfigurationManager.AppSettings["RunAtStartup"]);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Get the Clean Subdirectories App Setting
        /// </summary>
        public static bool CleanSubDirectories
        {
            get
            {
                try
                {
                    return Convert.ToBoolean(ConfigurationManager.AppSettings["CleanSubdirectories"]);
                }
                catch (Exception)
                {
                    return false;
                } 
            }
        }

        /// <summary>
        /// Get the Clean Automatically App Setting
        /// </summary>
        public static bool CleanAutomatically
        {
            get
            {
                try
                {
                    return Convert.ToBoolean(ConfigurationManager.AppSettings["CleanAutomatically"]);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Get the Refresh Rate App Setting
        /// </summary>
        public static int RefreshRate
        {
            get
            {
                try
                {
                    // A missing key yields null, which Convert.ToInt32 turns into 0 rather than
                    // 30; only text that is not a number or lies outside the Int32 range falls
                    // back to 30.
                    return Convert.ToInt32(ConfigurationManager.AppSettings["RefreshRate"]);
                }
                catch (Exception)
                {
                    return 30;
                }
            }
        }

        /// <summary>
        /// Saves the application settings.
        /// </summary>
        /// <param name="minimizeToTray">if set to <c>true</c> [minimize to tray].</param>
        /// <param name="closeToTray">if set to <c>true</c> [close to tray].</param>
        /// <param name="cleanSubdirectories">if set to <c>true</c> [clean subdirectories].</param>
        /// <param name="runAtStartup">if set to <c>true</c> [run at startup].</param>
        /// <param name="cleanAutomatically">if set to <c>true</c> [clean automatically].</param>
        /// <param name="refreshRate">The refresh rate.</param>
        public static void SaveSettings(bool minimizeToTray, bool closeToTray, bool cleanSubdirectories, bool runAtStartup, bool cleanAutomatically, int refreshRate)
        {
            try
            {
                // This opens the config file beside the executable, not a per-user file, so every
                // user of that install shares these values.
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Every key must already exist in the exe's config file; a missing one makes the
                // indexer return null, and the NullReferenceException is passed on to the caller.
                config.AppSettings.Settings["MinimizeToTray"].Value = minimizeToTray.ToString();
                config.AppSettings.Settings["CloseToTray"].Value = closeToTray.ToString();
                config.AppSettings.Settings["CleanSubdirectories"].Value = cleanSubdirectories.ToString();
                config.AppSettings.Settings["RunAtStartup"].Value = runAtStartup.ToString();
                config.AppSettings.Settings["CleanAutomatically"].Value = cleanAutomatically.ToString();
                config.AppSettings.Settings["RefreshRate"].Value = refreshRate.ToString();
                // Minimal mode writes only the values that changed.
                config.Save(ConfigurationSaveMode.Minimal);
                // The appSettings section is cached after the first read, so without this refresh
                // the getters above would keep returning the old values until restart.
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    public class Constants
    {
        public const string GET_ALL_DIRECTORIES = "VW_GET_DIRECTORIES";
        public const string DIRECTORY_ADD = "AddDirectory";
        public const string DIRECTORY_REMOVE = "RemoveDirectory";
        public const string DIRECTORY_UPDATE = "UpdateDirectory";
    }

    /// <summary>
    /// These are extended window style bits and may be combined with a bitwise OR.
    /// </summary>
    [Flags]
    public enum WindowStyles
    {
        /// <summary>
        /// The window is a tool window
        /// </summary>
        ExToolWindow = 0x00000080,
        /// <summary>
        /// Create an App Window (show icon in taskbar)
        ///</summary>
        ExAppWindow = 0x00040000
    }
}
