// Stands in for Xceed.Zip (Xceed Zip for .NET): QuickZip and Licenser, handing on to
// System.IO.Compression's zip archives. Paths may use '\' as on Windows.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;

namespace Xceed.Zip
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public static class QuickZip
    {
        /// <summary>Adds files (paths, the name part may hold wildcards) to the archive, creating it if missing.</summary>
        public static void Zip(string zipFileName, bool replaceExistingFiles, bool recursive, bool preservePaths, params string[] filesToZip)
        {
            using (System.IO.Compression.ZipArchive zip = ZipFile.Open(Norm(zipFileName), ZipArchiveMode.Update))
            {
                foreach (string item in filesToZip)
                {
                    string path = Norm(item);
                    string dir = Path.GetDirectoryName(path);
                    if (string.IsNullOrEmpty(dir)) dir = ".";
                    foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path), recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                    {
                        string name = preservePaths ? file.Substring(dir.Length).TrimStart('/') : Path.GetFileName(file);
                        Add(zip, file, name, replaceExistingFiles);
                    }
                }
            }
        }

        /// <summary>Extracts the entries whose name (or path) matches one of the masks.</summary>
        public static void Unzip(string zipFileName, string destinationFolder, bool replaceExistingFiles, bool recursive, bool preservePaths, params string[] filesToUnzip)
        {
            using (System.IO.Compression.ZipArchive zip = ZipFile.OpenRead(Norm(zipFileName)))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    if (entry.Name.Length == 0 || !Matches(entry.FullName, filesToUnzip)) continue;
                    string target = Path.Combine(Norm(destinationFolder), preservePaths ? entry.FullName : entry.Name);
                    if (File.Exists(target) && !replaceExistingFiles) continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }

        /// <summary>Deletes the entries that match one of the masks.</summary>
        public static void Remove(string zipFileName, params string[] filesToRemove)
        {
            using (System.IO.Compression.ZipArchive zip = ZipFile.Open(Norm(zipFileName), ZipArchiveMode.Update))
            {
                foreach (ZipArchiveEntry entry in new List<ZipArchiveEntry>(zip.Entries))
                {
                    if (Matches(entry.FullName, filesToRemove)) entry.Delete();
                }
            }
        }

        internal static void Add(System.IO.Compression.ZipArchive zip, string file, string name, bool replace)
        {
            ZipArchiveEntry old = zip.GetEntry(name);
            if (old != null)
            {
                if (!replace) return;
                old.Delete();
            }
            zip.CreateEntryFromFile(file, name);
        }

        internal static string Norm(string path)
        {
            return path.Replace('\\', '/');
        }

        /// <summary>A mask with a folder part matches the entry's path, one without matches its name.</summary>
        private static bool Matches(string entryName, string[] masks)
        {
            foreach (string mask in masks)
            {
                string m = Norm(mask).TrimStart('/');
                string subject = m.Contains("/") ? entryName : Path.GetFileName(entryName);
                string pattern = "^" + Regex.Escape(m).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                if (Regex.IsMatch(subject, pattern, RegexOptions.IgnoreCase)) return true;
            }
            return false;
        }
    }
}
