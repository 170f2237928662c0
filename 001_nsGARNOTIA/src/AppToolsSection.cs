/*
 * Typed access to one custom section of the application configuration file, covering host, port,
 * an SSL switch, a cache folder, the file names of the colored background and overlay icons, and
 * logging switches and level. Every property reads and writes the base ConfigurationSection
 * indexer under the key named in its own ConfigurationProperty attribute, so the attribute name
 * and the indexer string must match exactly. All settings are optional. When a key is absent, the
 * attribute's DefaultValue is returned.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace nsGARNOTIA
{
    /// <summary>
    /// AppToolsSection
    /// </summary>
    [DefaultMember("Item")]
    class AppToolsSection : System.Configuration.ConfigurationSection
    {
        /// <summary>
        /// HostName
        /// </summary>
        [ConfigurationProperty ("HostName", DefaultValue ="localhost", IsRequired = false)]
        public string HostName
        {
            get
            {
                // If the attribute is missing from the section, this yields the declared default
                // "localhost".
                return (string) this["HostName"];
            }
            set
            {
                // Setting a value only changes the in-memory section, and it is written to disk
                // only when the owning Configuration is saved. A section obtained through
                // ConfigurationManager.GetSection is read-only, so its setters throw
                // ConfigurationErrorsException.
                this["HostName"] = value;
            }
        }

        /// <summary>
        /// PortNo
        /// </summary>
        [ConfigurationProperty("PortNo", DefaultValue = "8080", IsRequired=false)]
        public int PortNo
        {
            get
            {
                // The default is declared as the string "8080", which the configuration system
                // converts to the property's int type, so this unboxing cast gets an int even when
                // the config does not set the port.
                return (int)this["PortNo"];
            }
            set
            {
                this["PortNo"] = value;
            }
        }

        /// <summary>
        /// useSSL
        /// </summary>
        [ConfigurationProperty("useSSL", DefaultValue = false, IsRequired = false)]
        public bool useSSL
        {
            get
            {
                // The default is the bool false rather than a string, so the unboxing cast works
                // whether or not the attribute is present.
                return (bool)this["useSSL"];
            }
            set
            {
                this["useSSL"] = value;
            }
        }

        /// <summary>
        /// CacheFolderPath
        /// </summary>
        [ConfigurationProperty("CacheFolderPath", DefaultValue = "cache", IsRequired = false)]
        public string CacheFolderPath
        {
            get
            {
                // The default "cache" is a bare folder name, not an absolute path.
                return (String)this["CacheFolderPath"];
            }
            set
            {
                this["CacheFolderPath"] = value;
            }
        }
        /// <summary>
        /// Icon_bg_blue.png
        /// </summary>
        [ConfigurationProperty("Icon_bg_blue", DefaultValue = "bg_blue.png", IsRequired = false)]
        public string Icon_bg_blue
        {
            get
            {
                // The icon properties hold only file names such as "bg_blue.png", with no folder
                // part.
                return (String)this["Icon_bg_blue"];
            }
            set
            {
                this["Icon_bg_blue"] = value;
            }
        }

        /// <summary>
        /// Icon_bg_green_overlay
        /// </summary>
        [ConfigurationProperty("Icon_bg_green_overlay", DefaultValue = "status_overlay_ok.png", IsRequired = false)]
        public string Icon_bg_green_overlay
        {
            get
            {
                // Unlike the other icon keys, whose default file names follow their property
                // names, this key defaults to "status_overlay_ok.png".
                return (String)this["Icon_bg_green_overlay"];
            }
            set
            {
                this["Icon_bg_green_overlay"] = value;
            }
        }

        /// <summary>
        /// Icon_bg_green
        /// </summary>
        [ConfigurationProperty("Icon_bg_green", DefaultValue = "bg_green.png", IsRequired = false)]
        public string Icon_bg_green
        {
            get
            {
                return (String)this["Icon_bg_green"];
            }
            set
            {
                this["Icon_bg_green"] = value;
            }
        }

        /// <summary>
        /// Icon_bg_green_grey
        /// </summary>
        [ConfigurationProperty("Icon_bg_green_grey", DefaultValue = "bg_green_grey.png", IsRequired = false)]
        public string Icon_bg_green_grey
        {
            get
            {
                return (String)this["Icon_bg_green_grey"];
            }
            set
            {
                this["Icon_bg_green_grey"] = value;
            }
        }
        /// <summary>
        /// Icon_bg_grey
        /// </summary>
        [ConfigurationProperty("Icon_bg_grey", DefaultValue = "bg_grey.png", IsRequired = false)]
        public string Icon_bg_grey
        {
            get
            {
                return (String)this["Icon_bg_grey"];
            }
            set
            {
                this["Icon_bg_grey"] = value;
            }
        }
        /// <summary>
        /// Icon_bg_red
        /// </summary>
        [ConfigurationProperty("Icon_bg_red", DefaultValue = "bg_red.png", IsRequired = false)]
        public string Icon_bg_red
        {
            get
            {
                return (String)this["Icon_bg_red"];
            }
            set
            {
                this["Icon_bg_red"] = value;
            }
        }
        /// <summary>
        /// Icon_bg_red_grey
        /// </summary>
        [ConfigurationProperty("Icon_bg_red_grey", DefaultValue = "bg_red_grey.png", IsRequired = false)]
        public string Icon_bg_red_grey
        {
            get
            {
                return (String)this["Icon_bg_red_grey"];
            }
            set
            {
                this["Icon_bg_red_grey"] = value;
            }
        }
        /// <summary>
        /// Icon_bg_yellow
        /// </summary>
        [ConfigurationProperty("Icon_bg_yellow", DefaultValue = "bg_yellow.png", IsRequired = false)]
        public string Icon_bg_yellow
        {
            get
            {
                return (String)this["Icon_bg_yellow"];
            }
            set
            {
                this["Icon_bg_yellow"] = value;
            }
        }

        /// <summary>
        /// Icon_bg_yellow_grey
        /// </summary>
        [ConfigurationProperty("Icon_bg_yellow_grey", DefaultValue = "bg_yellow_grey.png", IsRequired = false)]
        public string Icon_bg_yellow_grey
        {
            get
            {
                return (String)this["Icon_bg_yellow_grey"];
            }
            set
            {
                this["Icon_bg_yellow_grey"] = value;
            }
        }

        /// <summary>
        /// logActive
        /// </summary>
        [ConfigurationProperty("logActive", DefaultValue = false, IsRequired = false)]
        public bool logActive
        {
            get
            {
                // Like useSSL, this is a bool with a bool default, so this cast works whether or
                // not the attribute is present.
                return (bool)this["logActive"];
            }
            set
            {
                this["logActive"] = value;
            }
        }

        /// <summary>
        /// logToDebugger
        /// </summary>
        [ConfigurationProperty("logToDebugger", DefaultValue = false, IsRequired = false)]
        public bool logToDebugger
        {
            get
            {
                // This is read independently of logActive in this section, and each flag has its
                // own key and default.
                return (bool)this["logToDebugger"];
            }
            set
            {
                this["logToDebugger"] = value;
            }
        }
        
        /// <summary>
        /// LogLevel
        /// </summary>
        [ConfigurationProperty("LogLevel", DefaultValue = "0", IsRequired = false)]
        public int LogLevel
        {
            get
            {
                // The default "0" is a string converted to int, as with PortNo. No validator
                // attribute is declared here, so any int in the config is returned as is.
                return (int)this["LogLevel"];
            }
            set
            {
                this["LogLevel"] = value;
            }
        }
    }
}
