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
    /// Per-symbol compressed files "&lt;symbol&gt;.brc" in the brc folder, one record per write,
    /// overwriting the previous file.
    /// </summary>
    public class BrokerConsensusFileDataServer : IBrokerConsensusFinancialFileServer
    {
        #region File Stream Writer
        // ******************************************
        // Broker Consensus File Stream Writer Members
        // ******************************************

        /// <summary>
		/// Adds & Updates the Historical List of Broker Consensus objects to a file
		/// </summary>
        /// <param name="brokerConsensusList"></param>
        /// <returns></returns>
		public void AddBrokerConsensusFiles(List<BrokerConsensus> brokerConsensusList)
        {
			// The compression license key is not set here, so this writer relies on it having been
			// set elsewhere first.
			foreach (BrokerConsensus brokerConsensus in brokerConsensusList)
            {
				AddBrokerConsensusFile(brokerConsensus);
            }
        }

        /// <summary>
		/// Adds & Updates the Historical List of Broker Consensus objects to a file
		/// </summary>
        /// <param name="brokerConsensus"></param>
        /// <returns></returns>
		private void AddBrokerConsensusFile(BrokerConsensus brokerConsensus)
		{
			// Null records, empty symbols and the "na/" symbol are ignored.
			if (brokerConsensus == null || brokerConsensus.Symbol == "na/" || brokerConsensus.Symbol == "")
				return;

            // Local variables 
            string thefile = "";
            string pathname = "";
            // Path Name
			pathname = dBSettings.DBFinConsensusPath;
			thefile = "\\" + brokerConsensus.Symbol + ".brc";

            // Compress the Historical Data Values to Memory
            MemoryStream memoryStream = new MemoryStream();
            SerializationWriter serializationWriter = new SerializationWriter(memoryStream, false);
			brokerConsensus.Write(serializationWriter);
            // Rewound so the copy starts from the first serialized byte.
            memoryStream.Position = 0;

            // Compress the memory object to a file
            FileStream fileStream = new FileStream(pathname + thefile, FileMode.Create, FileAccess.Write);
            CompressedStream outCompressedStream = new CompressedStream(fileStream);            
            CompressionHelper.StreamCopy(memoryStream, outCompressedStream);
                        
            memoryStream.Close();
            serializationWriter.Close();
            // The compressed stream must be closed before the file stream so its buffered output
            // is written. Without using blocks, an exception leaks the handle.
            outCompressedStream.Close();
            fileStream.Close();
        }
        #endregion File Stream Writer

        #region File Stream Reader
        // ******************************************
		// Broker Consensus File Stream Reader Members
        // ******************************************

        /// <summary>
		/// Loads the Historical BrokerConsensus for a specific instrument.
        /// </summary>
        /// <returns>List<BrokerConsensus></returns>
		public List<BrokerConsensus> LoadBrokerConsensusFile(string symbol)
        {
            //Load File
            try
            {
                string[] fileEntries = Directory.GetFiles(dBSettings.DBFinConsensusPath, symbol + ".brc");
                List<BrokerConsensus> results = new List<BrokerConsensus>();

                // An exact-name pattern yields zero or one file; an absent symbol gives an empty
                // list.
                foreach (string thefile in fileEntries)
                {
                    // Open the file from location
					using (FileStream fileStream = new FileStream(thefile, FileMode.Open, FileAccess.Read))
					using (CompressedStream compressedStream = new CompressedStream(fileStream))
                    using (SerializationReader serializationReader = new SerializationReader(compressedStream, false))
                    while (fileStream.Position < fileStream.Length)
                    {
						BrokerConsensus brokerConsensus = new BrokerConsensus();
						brokerConsensus.Read(serializationReader);

                        // Add to the List 
						results.Add(brokerConsensus);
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
		/// Deletes a file consisting of BrokerConsensus information
		/// </summary>
		/// <param name="symbol">The symbol (filename) being deleted</param>
		public void DeleteBrokerConsensusFile(string symbol)
        {
			try
			{
				if (File.Exists(dBSettings.DBFinConsensusPath + symbol + ".brc"))
				{
					File.Delete(dBSettings.DBFinConsensusPath + symbol + ".brc");
				}
			}
            catch (Exception deleteFileException)
            {
            }
        }
    }
}
