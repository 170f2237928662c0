/*
 * Persists the editor's connection, cache-folder, icon-file and logging settings in a per-user,
 * per-version .config file under the local application data folder. The static constructor builds
 * the directory and file paths once, from the vendor name, the entry-assembly name and the product
 * version. Load opens that file as a mapped configuration and copies an AppToolsSection into the
 * public fields, falling back to built-in defaults when no section is found. Save writes the
 * fields back, creating the section first if needed. Logging options live in static MapApplication
 * properties rather than in the instance, so both methods read or write process-wide state.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;

namespace nsGARNOTIA {
    public class AppSettings {
        /// <summary>
        /// Root of this application's per-version data folder; it is also the base of the default
        /// cache path and is exposed through LocalAppDataDirectoryPath.
        /// </summary>
        private static readonly string localAppDataDirectoryPath;
        private static readonly string configFilePath;
        private const string defaultCacheSubDirectoryName = "cache";
        static AppSettings() {
            string localAppDataRoot = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string prefixSlash = @"\";
            string applicationVendor = Application.CompanyName;
            string applicationName = Assembly.GetEntryAssembly().GetName().Name;
            string applicationVersion = Application.ProductVersion;
            string cfgFilePathSeparator = @"\";
            localAppDataDirectoryPath = localAppDataRoot +
                prefixSlash + applicationVendor + prefixSlash +
                applicationName + prefixSlash + applicationVersion;
            configFilePath = localAppDataDirectoryPath +
                cfgFilePathSeparator + applicationName + ".config";
        }

        public AppSettings() {
        }

        /// <summary>
        /// Reads settings from configFilePath. When the section is missing, every instance field is
        /// reset to its default and MapApplication's logging options are left as they were.
        /// </summary>
        public void Load() {
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            fileMap.ExeConfigFilename = configFilePath;
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(
                fileMap, ConfigurationUserLevel.None);
            // The section key is the type name, which Save also uses, so renaming AppToolsSection
            // changes the key under which existing files keep their values.
            string sectionName = typeof( AppToolsSection ).Name;
            AppToolsSection section =
                config.Sections[ sectionName ] as AppToolsSection;
            // Only the fallback branch uses this path, which is the data folder followed by
            // \cache.
            string defaultCachePath = localAppDataDirectoryPath
                + @"\" + defaultCacheSubDirectoryName;
            if ( section != null ) {
                this.hostName = section.HostName;
                this.portNo = section.PortNo;
                this.useSSL = section.useSSL;
                this.cacheFolderPath = section.CacheFolderPath;
                this.icon_bg_blue = section.Icon_bg_blue;
                this.icon_bg_green = section.Icon_bg_green;
                this.icon_bg_green_overlay = section.Icon_bg_green_overlay;
                this.icon_bg_green_grey = section.Icon_bg_green_grey;
                this.icon_bg_grey = section.Icon_bg_grey;
                this.icon_bg_red = section.Icon_bg_red;
                this.icon_bg_red_grey = section.Icon_bg_red_grey;
                this.icon_bg_yellow = section.Icon_bg_yellow;
                this.icon_bg_yellow_grey = section.Icon_bg_yellow_grey;
                // These are static, so loading any AppSettings changes logging for the whole
                // process.
                MapApplication.LogActive = section.logActive;
                MapApplication.LogToDebugger = section.logToDebugger;
                MapApplication.LogLevel = section.LogLevel;
            }
            else {
                this.hostName = @"localhost";
                // 8080, taken from Misc_Consts.
                this.portNo = Misc_Consts.DefaultQUARALORPort;
                this.useSSL = false;
                this.cacheFolderPath = defaultCachePath;
                this.icon_bg_blue = @"bg_blue.png";
                this.icon_bg_green = @"bg_green.png";
                this.icon_bg_green_overlay = @"status_overlay_ok.png";
                this.icon_bg_green_grey = @"bg_green_grey.png";
                this.icon_bg_grey = @"bg_grey.png";
                this.icon_bg_red = @"bg_red.png";
                this.icon_bg_red_grey = @"bg_red_grey.png";
                this.icon_bg_yellow = @"bg_yellow.png";
                this.icon_bg_yellow_grey = @"bg_yellow_grey.png";
            }
        }

        /// <summary>
        /// Writes every instance field and the current MapApplication logging options to
        /// configFilePath, replacing the section's previous values.
        /// </summary>
        public void Save() {
            string sectionName = typeof( AppToolsSection ).Name;
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            fileMap.ExeConfigFilename = configFilePath;
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(
                fileMap, ConfigurationUserLevel.None );
            AppToolsSection section =
                config.Sections[ sectionName ] as AppToolsSection;
            // On the first save the file has no section yet, so one is created and registered
            // under the type name; MachineToLocalUser lets it be defined at any configuration
            // level down to the local user.
            if ( null == section ) {
                section = new AppToolsSection();
                section.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                config.Sections.Add( sectionName, section );
            }
            section.HostName = this.hostName;
            section.PortNo = this.portNo;
            section.useSSL = this.useSSL;
            section.CacheFolderPath = this.cacheFolderPath;
            section.Icon_bg_blue = this.icon_bg_blue;
            section.Icon_bg_green = this.icon_bg_green;
            section.Icon_bg_green_overlay = this.icon_bg_green_overlay;
            section.Icon_bg_green_grey = this.icon_bg_green_grey;
            section.Icon_bg_grey = this.icon_bg_grey;
            section.Icon_bg_red = this.icon_bg_red;
            section.Icon_bg_red_grey = this.icon_bg_red_grey;
            section.Icon_bg_yellow = this.icon_bg_yellow;
            section.Icon_bg_yellow_grey = this.icon_bg_yellow_grey;
            section.logActive = MapApplication.LogActive;
            section.logToDebugger = MapApplication.LogToDebugger;
            section.LogLevel = MapApplication.LogLevel;
            // ForceSave writes the section even when the configuration system sees it as
            // unchanged, and Full mode writes all of its properties, not only the modified ones.
            section.SectionInformation.ForceSave = true;
            config.Save( ConfigurationSaveMode.Full );
        }       

        /// <summary>
        /// Static, so callers can read the data folder without creating or loading an instance.
        /// </summary>
        public static string LocalAppDataDirectoryPath {
            get { return localAppDataDirectoryPath; }
        }

        #region Variables
        // Configuration-oriented Public Variables
        public string hostName;
        /// <summary>
        /// Public fields filled by Load and read by Save; nothing here checks their values.
        /// </summary>
        public int portNo;
        public bool useSSL;
        public string cacheFolderPath;
        public string icon_bg_blue;
        public string icon_bg_green;
        public string icon_bg_green_grey;
        public string icon_bg_grey;
        public string icon_bg_red;
        public string icon_bg_red_grey;
        public string icon_bg_yellow;
        public string icon_bg_yellow_grey;
        public string icon_bg_green_overlay;
        #endregion
    }
}
