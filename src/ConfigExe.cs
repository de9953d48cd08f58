/*
 * Reads appSettings from the executable's .config file, which is opened once when the type is
 * first used, and turns a "name,size" setting into a Font. A missing key gives null, and the font
 * helper then falls back to its defaults.
 */
using System.Configuration;

namespace PasswordButtons
{
    internal static class ConfigExe
    {
        private static readonly Configuration config
            =ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        public static string GetSettingValue(string key)
        {
            KeyValueConfigurationElement element=config.AppSettings.Settings[key];
            if(element!=null) {
                return element.Value;
            }
            else {
                return null;
            }
        }

        public static System.Drawing.Font ParseFontSetting(string key,string defaultName,float defaultSize)
        {
            string name=defaultName;
            float size=defaultSize;

            string setting=GetSettingValue(key);
            // "Meiryo,10" gives Meiryo at size 10, "Meiryo" keeps the default size, and "Meiryo,x"
            // also keeps it.
            if(setting!=null) {
                var sp=setting.Split(',');
                if(sp.Length>=1) {
                    name=sp[0];
                }
                // A failed TryParse sets size to 0, so the default is restored explicitly.
                if(sp.Length>=2 && !float.TryParse(sp[1],out size)) {
                    size=defaultSize;
                }
            }

            return new System.Drawing.Font(name,size);
        }
    }
}
