// Stands in for Xceed.Zip (Xceed Zip for .NET): QuickZip and Licenser, handing on to
// System.IO.Compression's zip archives. Paths may use '\' as on Windows (the program runs with MONO_IOMAP=all).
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
            using (System.IO.Compression.ZipArchive zip = ZipFile.Open(zipFileName, ZipArchiveMode.Update))
            {
                foreach (string item in filesToZip)
                {
                    string path = Norm(item);
                    if (Path.GetFileName(path).IndexOfAny(new[] { '*', '?' }) < 0)
                    {
                        // Opened by the caller's own path (File.Exists does not map it under Mono);
                        // a missing file is left out.
                        try
                        {
                            Add(zip, item, Path.GetFileName(path), replaceExistingFiles);
                        }
                        catch (IOException)
                        {
                        }
                        continue;
                    }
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
            using (System.IO.Compression.ZipArchive zip = ZipFile.OpenRead(zipFileName))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    if (entry.Name.Length == 0 || !Matches(entry.FullName, filesToUnzip)) continue;
                    // Built with the caller's separators, so the file system maps it as it maps the caller's paths.
                    string target = destinationFolder.TrimEnd('\\', '/') + "\\" + (preservePaths ? entry.FullName.Replace('/', '\\') : entry.Name);
                    if (File.Exists(target) && !replaceExistingFiles) continue;
                    string dir = target.Substring(0, target.LastIndexOf('\\'));
                    if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                    using (Stream source = entry.Open())
                    using (FileStream file = new FileStream(target, FileMode.Create))
                        source.CopyTo(file);
                }
            }
        }

        /// <summary>Deletes the entries that match one of the masks.</summary>
        public static void Remove(string zipFileName, params string[] filesToRemove)
        {
            using (System.IO.Compression.ZipArchive zip = ZipFile.Open(zipFileName, ZipArchiveMode.Update))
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

        /// <summary>A mask with a folder part matches the entry's path, one without matches its name;
        /// a folder (a mask ending with a separator) matches everything under it.</summary>
        private static bool Matches(string entryName, string[] masks)
        {
            foreach (string mask in masks)
            {
                string m = Norm(mask).TrimStart('/');
                if (m.EndsWith("/")) m += "*";
                string subject = m.Contains("/") ? entryName : Path.GetFileName(entryName);
                string pattern = "^" + Regex.Escape(m).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                if (Regex.IsMatch(subject, pattern, RegexOptions.IgnoreCase)) return true;
            }
            return false;
        }
    }
}
