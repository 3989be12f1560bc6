/*
 * Gives the program two read-only OLE DB connection strings through one shared settings instance.
 * Each property looks up its value by name, and the default in its attribute applies when
 * configuration supplies none.
 */
namespace MireRio.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the single instance so access from several threads is serialized, and
        /// Default always hands back this same object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application scope means there is no setter, so the value can only change through the
        /// configuration file.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=VFPOLEDB.1;Data Source=..")]
        public string ConnectionStringDrug5 {
            get {
                // The indexer key must match the property name exactly, or the lookup throws.
                return ((string)(this["ConnectionStringDrug5"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=VFPOLEDB.1;Data Source=.")]
        public string ConnectionStringData {
            get {
                return ((string)(this["ConnectionStringData"]));
            }
        }
    }
}
