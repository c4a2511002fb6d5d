/*
 * Keeps one compressed file per symbol and financial year, named symbol_year.fin, in the folder
 * from dBSettings.DBFinFinancialsPath. AddFinancialsFiles sets the Xceed licence key before any
 * compression and writes each Financials object through a memory buffer into its own file;
 * LoadFinancialFiles and DeleteFinancialsFiles find a symbol's files by the symbol_ prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Xceed.Compression;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using Alvero.Serialization.Fast;

using Alvero.Trader.Data.Common;
using Alvero.Trader.Data.Financial;
using Alvero.Trader.Shared;


namespace Alvero.Trader.Managers
{
    public class FinancialsFileDataServer : IFinancialsFinancialFileServer
    {        
        private void AddFinancialsFile(Financials financials)
        {
            // Records that are null, carry the symbol "na/" or have FinancialYear 0 are skipped,
            // since a year of 0 would not give a usable file name.
            if (financials != null && financials.Symbol != "na/" && financials.FinancialYear != 0)
            {
                string pathFile = dBSettings.DBFinFinancialsPath;
                // For example, symbol ABC with year 2010 gives ABC_2010.fin; FileMode.Create below
                // overwrites an earlier file for the same symbol and year.
                string file = "\\" + financials.Symbol + "_" + financials.FinancialYear.ToString() + ".fin";
                
                MemoryStream ms = new MemoryStream();
                SerializationWriter writer = new SerializationWriter(ms);
                financials.Write(writer);
                // The buffer is rewound so that the copy into the compressed file starts at the
                // first serialized byte.
                ms.Position = 0;

                FileStream fs = new FileStream(pathFile + file, FileMode.Create, FileAccess.Write);
                CompressedStream zfs = new CompressedStream(fs);

                CompressionHelper.StreamCopy(ms, zfs);
                
                ms.Close();
                writer.Close();

                // The compressed stream is closed before the file stream so that its final data is
                // written while the file is still open.
                zfs.Close();
                fs.Close();
            }
        }

        public void AddFinancialsFiles(List<Financials> financials)
        {
            // The licence key is set before any CompressedStream is created in this call.
            Xceed.Compression.Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";

            foreach (Financials f in financials)
            {
                // Records with an empty symbol are filtered here, in addition to the checks inside
                // AddFinancialsFile.
                if (f.Symbol != "") AddFinancialsFile(f);
            }
        }
        public List<Financials> LoadFinancialFiles(string symbol)
        {
            try
            {
                Xceed.Compression.Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";
                // The pattern symbol_* matches the files written for this symbol, one per year.
                string[] fileList = Directory.GetFiles(dBSettings.DBFinFinancialsPath, symbol + "_*.*");

                List<Financials> financialList = new List<Financials>();
                foreach (string file in fileList)
                {
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        using (CompressedStream zfs = new CompressedStream(fs))
                        {
                            using (SerializationReader reader = new SerializationReader(zfs))
                            {
                                // The loop ends on the position of the underlying file stream, not
                                // of the decompressed data, so each pass reads one more Financials
                                // record while compressed bytes remain in the file.
                                while (fs.Position < fs.Length)
                                {
                                    Financials newObcet = new Financials();
                                    newObcet.Read(reader);
                                    financialList.Add(newObcet);
                                }
                            }
                        }
                    }
                }
                return financialList;
            }
            catch (Exception e)
            {
                // Any failure, including an unreadable file, yields null instead of a partial
                // list.
                return null;
            }
        }
        public void DeleteFinancialsFiles(string symbol)
        {
            try
            {
                // The same match as loading, so only this symbol's yearly files are removed.
                string[] fileList = Directory.GetFiles(dBSettings.DBFinFinancialsPath, symbol + "_*.*");

                foreach (string file in fileList)
                {
                    // Errors during deletion are swallowed, so files after the failing one may
                    // remain.
                    if (File.Exists(file)) { File.Delete(file); }
                }                
            }
            catch (Exception e)
            {
            }
        }
    }
}
