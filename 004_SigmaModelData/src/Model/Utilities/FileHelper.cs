using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Sigma.Model.Utilities
{
    /// <summary>
    /// File operations on the unit's flash folders (\ResidentFlash2, \ResidentFlash3).
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Names of the files in folder matching pattern; null when the folder does not exist.
        /// withoutExtension gives bare names (the log files are named by their time stamp).
        /// </summary>
        public static List<String> GetFileList(String folder, String pattern, bool withPath, bool withoutExtension)
        {
            if (!Directory.Exists(folder)) { return null; }
            List<String> l_list = new List<String>();
            foreach (String l_file in Directory.GetFiles(folder, pattern))
            {
                String l_name = withPath ? l_file : GetName(l_file);
                if (withoutExtension)
                {
                    int l_dot = l_name.LastIndexOf('.');
                    if (l_dot > 0 && l_dot > l_name.LastIndexOf('\\')) { l_name = l_name.Substring(0, l_dot); }
                }
                l_list.Add(l_name);
            }
            return l_list;
        }

        /// <summary>
        /// File name after the last separator; the flash paths are written with backslashes.
        /// </summary>
        public static String GetName(String path)
        {
            int l_idx = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
            return path.Substring(l_idx + 1);
        }

        /// <summary>
        /// Deletes the file if it is there; a missing or locked file is not an error.
        /// </summary>
        public static bool DeleteUnconditional(String path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                    return true;
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return false;
        }

        /// <summary>
        /// Creates an empty marker file (and its folder).
        /// </summary>
        public static void CreateDummyFile(String path)
        {
            CreateFolderOfFile(path);
            using (File.Create(path)) { }
        }

        public static void CreateFolderOfFile(String path)
        {
            int l_idx = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
            if (l_idx > 0)
            {
                String l_dir = path.Substring(0, l_idx);
                if (!Directory.Exists(l_dir)) { Directory.CreateDirectory(l_dir); }
            }
        }

        private const String INVALID_NAME_CHARS = "%\\/:*?\"<>|";

        /// <summary>
        /// Makes a name safe as a file name: characters a file name may not hold become %XX.
        /// Decodestring turns it back.
        /// </summary>
        public static String Encodestring(String name)
        {
            if (name == null) { return null; }
            StringBuilder l_sb = new StringBuilder();
            foreach (char c in name)
            {
                if (INVALID_NAME_CHARS.IndexOf(c) >= 0 || c < ' ') { l_sb.Append('%').Append(((int)c).ToString("X2")); }
                else { l_sb.Append(c); }
            }
            return l_sb.ToString();
        }

        public static String Decodestring(String name)
        {
            if (name == null) { return null; }
            StringBuilder l_sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                int l_code;
                if (name[i] == '%' && i + 2 < name.Length &&
                    int.TryParse(name.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber, null, out l_code))
                {
                    l_sb.Append((char)l_code);
                    i += 2;
                }
                else { l_sb.Append(name[i]); }
            }
            return l_sb.ToString();
        }
    }
}
