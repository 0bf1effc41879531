// Stands in for StandaloneFileBrowser: answers the open and save dialogs at once, without a window.
using System;
using System.IO;

namespace SFB
{
    /// <summary>
    /// Open answers the files of the folder (the current one when the folder is empty) that match a filter, all of
    /// them or only the first; save answers the folder's path for the default name with the first extension.
    /// </summary>
    public class StandaloneFileBrowser
    {
        public static string SaveFilePanel(string title, string directory, string defaultName, ExtensionFilter[] extensions)
        {
            return SaveFilePanel(title, directory, defaultName, extensions[0].Extensions[0]);
        }

        public static string SaveFilePanel(string title, string directory, string defaultName, string extension)
        {
            return Path.Combine(directory, defaultName + "." + extension);
        }

        public static string[] OpenFilePanel(string title, string directory, ExtensionFilter[] extensions, bool multiselect)
        {
            string[] files = Directory.GetFiles(directory.Length > 0 ? directory : Directory.GetCurrentDirectory());
            Array.Sort(files);
            files = Array.FindAll(files, file => Array.Exists(extensions, filter => Array.Exists(filter.Extensions,
                extension => string.IsNullOrEmpty(extension) || extension == "*" || file.EndsWith("." + extension, StringComparison.OrdinalIgnoreCase))));
            return multiselect || files.Length == 0 ? files : new[] { files[0] };
        }

        public static string[] OpenFilePanel(string title, string directory, string extension, bool multiselect)
        {
            return OpenFilePanel(title, directory, new[] { new ExtensionFilter("", extension) }, multiselect);
        }
    }
}
