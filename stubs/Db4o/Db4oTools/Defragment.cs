// Stands in for db4o's Defragment tool (Db4oTools): rewrites a closed database file compactly.
namespace Db4oTools
{
    using System.IO;
    using Db4objects.Db4o.Internal;

    /// <summary>
    /// Moves the file to "file.bak" and writes its objects afresh into the file. The stand-in's
    /// files hold no free space, so this only rewrites them.
    /// </summary>
    public class Defragment
    {
        /// <summary>
        /// forceBackupDelete lets an existing backup be replaced; without it an existing backup stops the run.
        /// </summary>
        public void Run(string file, bool forceBackupDelete)
        {
            string backup = file + ".bak";
            if (File.Exists(backup))
            {
                if (!forceBackupDelete)
                {
                    throw new IOException("The backup '" + backup + "' already exists");
                }
                File.Delete(backup);
            }
            File.Move(file, backup);
            using (FileStream source = File.OpenRead(backup))
            using (FileStream target = File.Create(file))
            {
                ObjectFile.Write(target, ObjectFile.Read(source), new Configuration().IsTransient);
            }
        }
    }
}
