// Stands in for Xceed.FileSystem and Xceed.Zip's ZipArchive (Xceed Zip for .NET): disk files and
// folders copied into a zip archive, handing on to System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace Xceed.FileSystem
{
    public class DiskFile
    {
        public DiskFile(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; private set; }

        public bool Exists
        {
            get { return File.Exists(FullName); }
        }

        public void Delete()
        {
            File.Delete(FullName);
        }

        /// <summary>Adds the file to the archive's root.</summary>
        public void CopyTo(Xceed.Zip.ZipArchive destination, bool replaceExistingFiles)
        {
            destination.AddFile(FullName, Path.GetFileName(Xceed.Zip.QuickZip.Norm(FullName)), replaceExistingFiles);
        }
    }

    public class DiskFolder
    {
        public DiskFolder(string fullName)
        {
            FullName = Xceed.Zip.QuickZip.Norm(fullName).TrimEnd('/');
        }

        public string FullName { get; private set; }

        /// <summary>Adds the folder, by its own name, with everything under it to the archive.</summary>
        public void CopyTo(Xceed.Zip.ZipArchive destination, bool replaceExistingFiles)
        {
            string root = Path.GetDirectoryName(FullName);
            foreach (string file in Directory.GetFiles(FullName, "*", SearchOption.AllDirectories))
            {
                destination.AddFile(file, file.Substring(root.Length).TrimStart('/'), replaceExistingFiles);
            }
        }
    }
}

namespace Xceed.Zip
{
    /// <summary>A zip file on disk; created empty when it does not exist yet.</summary>
    public class ZipArchive
    {
        private readonly string fileName;

        public ZipArchive(Xceed.FileSystem.DiskFile zipFile)
        {
            fileName = zipFile.FullName;
            using (System.IO.Compression.ZipFile.Open(fileName, ZipArchiveMode.Update)) { }
        }

        internal void AddFile(string file, string name, bool replace)
        {
            using (System.IO.Compression.ZipArchive zip = System.IO.Compression.ZipFile.Open(fileName, ZipArchiveMode.Update))
            {
                QuickZip.Add(zip, file, name, replace);
            }
        }
    }
}
