using System.IO;
using System.Windows.Forms;

namespace PasswordButtons
{
    internal static class Defines
    {
        public const string ProductName="PasswordButtons";
        /// <summary>
        /// Stored as the settings' Version and compared with "111" by Config.ConvertOldVersion.
        /// </summary>
        public const string VersionID="111";
        public const string Version="1.11";
        public static readonly string ExeFile=Application.ExecutablePath;
        public static readonly string HelpFile=Path.ChangeExtension(ExeFile,".chm");
    }
}
