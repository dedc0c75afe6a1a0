using System;
using System.IO;
using System.Text;

namespace Shortcuts
{
    /// <summary>
    /// Creates the shortcuts an update asks for: .lnk files through the WScript.Shell object, and
    /// .url files in the Favorites folder. Failures are left to the caller.
    /// </summary>
    internal static class ShortcutHelper
    {
        /// <summary>
        /// The all-users desktop folder.
        /// </summary>
        public static string CommonDesktopFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
        }

        /// <summary>
        /// Writes the shortcut file linkPath (".lnk" is added when missing) pointing at target.
        /// </summary>
        public static void CreateShortcut(string linkPath, string target, string workingDirectory, string description, string iconPath)
        {
            if (!linkPath.EndsWith(".lnk", StringComparison.OrdinalIgnoreCase))
            {
                linkPath += ".lnk";
            }
            string folder = Path.GetDirectoryName(linkPath);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            Type shellType = Type.GetTypeFromProgID("WScript.Shell");
            dynamic shell = Activator.CreateInstance(shellType);
            try
            {
                dynamic shortcut = shell.CreateShortcut(linkPath);
                shortcut.TargetPath = target;
                if (!string.IsNullOrEmpty(workingDirectory))
                {
                    shortcut.WorkingDirectory = workingDirectory;
                }
                if (!string.IsNullOrEmpty(description))
                {
                    shortcut.Description = description;
                }
                if (!string.IsNullOrEmpty(iconPath) && File.Exists(iconPath))
                {
                    shortcut.IconLocation = iconPath + ",0";
                }
                shortcut.Save();
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shell);
            }
        }

        /// <summary>
        /// Puts a shortcut named name to target into the start menu's programs folder, inside
        /// subFolder when one is given; arguments, when given, are passed to the target.
        /// </summary>
        public static void CreateShortcutInSubfolder(string target, string name, string subFolder, string iconPath, string arguments)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
            if (!string.IsNullOrEmpty(subFolder))
            {
                folder = Path.Combine(folder, subFolder);
            }
            string linkPath = Path.Combine(folder, name + ".lnk");
            CreateShortcut(linkPath, target, Path.GetDirectoryName(target), name, iconPath);
            if (!string.IsNullOrEmpty(arguments))
            {
                Type shellType = Type.GetTypeFromProgID("WScript.Shell");
                dynamic shell = Activator.CreateInstance(shellType);
                try
                {
                    dynamic shortcut = shell.CreateShortcut(linkPath);
                    shortcut.Arguments = arguments;
                    shortcut.Save();
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shell);
                }
            }
        }

        /// <summary>
        /// Adds an Internet shortcut (name.url) for url to the Favorites folder, inside subFolder
        /// when one is given, with iconPath as its icon.
        /// </summary>
        public static void CreateFavoriteShortcut(string url, string name, string subFolder, string iconPath, string arguments)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            if (!string.IsNullOrEmpty(subFolder))
            {
                folder = Path.Combine(folder, subFolder);
            }
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            StringBuilder text = new StringBuilder();
            text.AppendLine("[InternetShortcut]");
            text.AppendLine("URL=" + (string.IsNullOrEmpty(arguments) ? url : url + arguments));
            if (!string.IsNullOrEmpty(iconPath) && File.Exists(iconPath))
            {
                text.AppendLine("IconFile=" + iconPath);
                text.AppendLine("IconIndex=0");
            }
            File.WriteAllText(Path.Combine(folder, name + ".url"), text.ToString(), Encoding.Default);
        }
    }
}
