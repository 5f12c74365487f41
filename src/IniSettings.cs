using System.IO;
using System.Windows.Forms;

namespace GTA.Ini
{
    public sealed class IniSettings
    {
        public static string Path = @".\Scripts\InitialResponseDialogueMenu.ini";
        public static Keys MenuKey;
        public static Keys PlayerInitialKey;
        public static Keys PedInitialKey;
        public static IniFile ConfigurationFile;

        public static void Load()
        {
            var fileInfo = new FileInfo(Path);

            if (!fileInfo.Exists)
            {
                New();
            }

            ConfigurationFile = new IniFile(Path);

            // Enum.Parse throws when the text is not a Keys member name or number, so a
            // hand-edited value must match the enum spelling, for example F9.
            MenuKey = (Keys)System.Enum.Parse(typeof(Keys), ConfigurationFile.Read("MenuKey", "Controls"));
            PlayerInitialKey = (Keys)System.Enum.Parse(typeof(Keys), ConfigurationFile.Read("PlayerTalksFirst", "Controls"));
            PedInitialKey = (Keys)System.Enum.Parse(typeof(Keys), ConfigurationFile.Read("PedTalksFirst", "Controls"));
        }

        /// <summary>
        /// Returns at once if a file already exists, so existing bindings are never overwritten;
        /// Load replaces ConfigurationFile again right after this call.
        /// </summary>
        public static void New()
        {
            var fileInfo = new FileInfo(Path);

            if (fileInfo.Exists)
            {
                return;
            }

            ConfigurationFile = new IniFile(Path);

            ConfigurationFile.Write("MenuKey", Keys.F9.ToString(), "Controls");
            ConfigurationFile.Write("PlayerTalksFirst", Keys.I.ToString(), "Controls");
            ConfigurationFile.Write("PedTalksFirst", Keys.O.ToString(), "Controls");

        }
    }
}
