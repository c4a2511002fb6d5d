/*
 * Computes file hashes and downloads a remote file chunk by chunk on a BackgroundWorker thread.
 * OnDoWork asks the service for the file size and opens the local file at the start offset. It
 * then fetches chunks, writes them and advances the offset until the size is reached, an empty
 * chunk arrives or cancellation is requested. Progress reports and optional chunk-size growth
 * follow each written chunk.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

namespace MTOM_Library
{
    public static class FileTransferBase
    {
        /// <summary>
        /// SHA-1 of the file, Base64.
        /// </summary>
        public static string CalcFileHash(string filename)
        {
            using (FileStream fs = File.OpenRead(filename))
            using (SHA1 sha = SHA1.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(fs));
            }
        }
    }

    /// <summary>
    /// Downloads RemoteFileName from the web service in chunks into LocalSaveFolder\LocalFile,
    /// starting at the offset given to RunWorkerAsync. Progress carries a status text.
    /// </summary>
    public class FileTransferDownload : BackgroundWorker
    {
        private MtomWebService.MTOM webService;
        private int chunkSize = 16 * 1024;

        public event EventHandler ChunkSizeChanged;

        public MtomWebService.MTOM WebService
        {
            get
            {
                if (webService == null) webService = new MtomWebService.MTOM();
                return webService;
            }
            set { webService = value; }
        }

        /// <summary>
        /// Doubles the chunk size (up to 1 MB) while chunks take under a second.
        /// </summary>
        public bool AutoSetChunkSize { get; set; }
        public string RemoteFileName { get; set; }
        public string LocalFile { get; set; }
        public string LocalSaveFolder { get; set; }
        public bool IncludeHashVerification { get; set; }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            long offset = e.Argument == null ? 0 : Convert.ToInt64(e.Argument);
            long size = WebService.GetFileSize(RemoteFileName);
            // A nonzero offset opens the existing file so earlier bytes stay for a resumed
            // download; offset 0 creates or truncates it.
            using (FileStream fs = new FileStream(Path.Combine(LocalSaveFolder, LocalFile), offset > 0 ? FileMode.OpenOrCreate : FileMode.Create))
            {
                fs.Position = offset;
                while (offset < size)
                {
                    // Checked only between chunks, so a request already in flight completes first.
                    if (CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    Stopwatch watch = Stopwatch.StartNew();
                    byte[] chunk = WebService.DownloadChunk(RemoteFileName, offset, chunkSize);
                    // Ends the loop without error even if offset is still short of size.
                    if (chunk == null || chunk.Length == 0) break;
                    fs.Write(chunk, 0, chunk.Length);
                    offset += chunk.Length;
                    if (WorkerReportsProgress)
                        ReportProgress((int)(offset * 100 / size), "Downloading " + LocalFile + ": " + offset + " of " + size + " bytes");
                    if (AutoSetChunkSize && watch.ElapsedMilliseconds < 1000 && chunkSize < 1024 * 1024)
                    {
                        // From 16 KB it doubles to 32, 64 and so on up to 1024 KB, then stops, and
                        // never shrinks; ChunkSizeChanged is raised on the worker thread.
                        chunkSize *= 2;
                        if (ChunkSizeChanged != null) ChunkSizeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public override string ToString()
        {
            return "Chunk size " + chunkSize / 1024 + " KB";
        }
    }
}
