using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Xceed.Compression;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data.Financial;
using Alvero.Trader.Shared;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// Writes one compressed file per symbol, named "&lt;symbol&gt;.cmp", in the cmp folder. Each
    /// write overwrites that symbol's previous file.
    /// </summary>
    public class CompanyInfoFileDataServer : ICompanyInfoFinancialFileServer
    {
        #region File Stream Writer
        // **************************************
        // Company Info File Stream Writer Members
        // **************************************

        /// <summary>
        /// Adds & Updates the Historical List of Company Information objects to a file
        /// </summary>
        /// <param name="companyInfoList"></param>
        /// <returns></returns>
        public void AddCompanyInfoFiles(List<CompanyInfo> companyInfoList)
        {
            // Set the Licence Key for the compression component.
            Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";

            foreach (CompanyInfo compInfo in companyInfoList)
            {
                AddCompanyInfoFile(compInfo);
            }
        }

        /// <summary>
        /// Adds & Updates the Historical List of Company Information objects to a file
        /// </summary>
        /// <param name="companyInfo"></param>
        /// <returns></returns>
        private void AddCompanyInfoFile(CompanyInfo companyInfo)
        {
			// Null records, empty symbols and the "na/" symbol are skipped silently.
			if (companyInfo == null || companyInfo.Symbol == "na/" || companyInfo.Symbol == "")
				return;

            // Local variables 
            string thefile = "";
            string pathname = "";
            // Path Name
            pathname = dBSettings.DBFinCompInfoPath;
            // The path already ends with a backslash, so the result holds a doubled separator,
            // which Windows path handling accepts.
            thefile = "\\" + companyInfo.Symbol + ".cmp";

            // Compress the Company Info to Memory
            MemoryStream memoryStream = new MemoryStream();
            SerializationWriter serializationWriter = new SerializationWriter(memoryStream, false);
            companyInfo.Write(serializationWriter);
            // The stream is rewound so the copy reads the serialized bytes from the start.
            memoryStream.Position = 0;

            // Compress the memory object to a file
            FileStream fileStream = new FileStream(pathname + thefile, FileMode.Create, FileAccess.Write);
            CompressedStream outCompressedStream = new CompressedStream(fileStream);
            CompressionHelper.StreamCopy(memoryStream, outCompressedStream);

            memoryStream.Close();
            serializationWriter.Close();
            // Closing the compressed stream flushes the remaining compressed data before the file
            // is closed. These streams are not in using blocks, so an exception leaves the file
            // handle open.
            outCompressedStream.Close();
            fileStream.Close();
        }
        #endregion File Stream Writer

        #region File Stream Reader
        // **************************************
        // Company Info File Stream Reader Members
        // **************************************

        /// <summary>
        /// Loads the Historical Datafile from file 
        /// </summary>
        /// <returns>List<CompanyInfo></returns>
        public List<CompanyInfo> LoadCompanyInfoFile(string symbol)
        {
            //Load File
            try
            {
                // Working Variables
                string[] fileEntries = Directory.GetFiles(dBSettings.DBFinCompInfoPath, symbol + ".cmp");
                List<CompanyInfo> results = new List<CompanyInfo>();

                // The search pattern has no wildcards, so at most one file matches. A missing file
                // returns an empty list, not null.
                foreach (string thefile in fileEntries)
                {
                    // Open the file from location
                    using (FileStream fileStream = new FileStream(thefile, FileMode.Open, FileAccess.Read))
                    using (CompressedStream compressedStream = new CompressedStream(fileStream))
                    using (SerializationReader serializationReader = new SerializationReader(compressedStream, false))
                        while (fileStream.Position < fileStream.Length)
                        {
                            CompanyInfo compInfo = new CompanyInfo();
                            compInfo.Read(serializationReader);

                            // Add to the List 
                            results.Add(compInfo);
                        }
                }

                return results;
            }
            catch (Exception loadFileException)
            {
                return null;
            }
        }
		#endregion File Stream Reader

		/// <summary>
		/// Deletes a file consisting of CompanyInfo information
		/// </summary>
		/// <param name="symbol">The symbol (filename) being deleted</param>
		public void DeleteCompanyInfoFile(string symbol)
        {
			try
			{
				if (File.Exists(dBSettings.DBFinCompInfoPath + symbol + ".cmp"))
				{
					File.Delete(dBSettings.DBFinCompInfoPath + symbol + ".cmp");
				}
			}
			catch (Exception deleteFileException)
            {
            }
        }
    }
}
