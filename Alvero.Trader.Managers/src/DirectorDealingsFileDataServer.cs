/*
 * Stores director-dealing records as one compressed file per symbol in the folder given by
 * dBSettings.DBFinDealingsPath, and reads or deletes that file again. Writing sorts the records,
 * cuts them into runs of equal Symbol and turns each run into a symbol.drd file via a memory
 * buffer and a CompressedStream; loading decompresses the file and reads records back in the order
 * Write produced them.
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
    public class DirectorDealingsFileDataServer : IDirectorDealingsFinancialFileServer
    {
        public void AddDirectorDealingsFile(List<DirectorDealings> directorDealingsList)
        {
            // The loop below starts a new group each time the symbol changes, so all records of
            // one symbol end up in one file only if this sort puts them next to each other.
            directorDealingsList.Sort(new DirectorDealingsComparer());

            List<DirectorDealings> ddList = new List<DirectorDealings>();
                           
            // The list must hold at least one record, because the first symbol is read before the
            // loop.
            string oldSymbol = directorDealingsList[0].Symbol;
            foreach (DirectorDealings dd in directorDealingsList)
            {
                // A change of symbol closes the current run; for the sorted symbols A, A, B the
                // run A, A is written here and B is written after the loop.
                if (oldSymbol != dd.Symbol)
                {
                    AddCompanyDirectorDealingsList(ddList);
                    ddList = new List<DirectorDealings>();
                }

                oldSymbol = dd.Symbol;
                ddList.Add(dd);
            }

            // The last run never meets a symbol change inside the loop, so it is written here.
            AddCompanyDirectorDealingsList(ddList);
        }
        private void AddCompanyDirectorDealingsList(List<DirectorDealings> directorDealingsList)
        {
            // Runs whose first record has the symbol "na/" or an empty symbol are dropped without
            // writing a file.
            if (directorDealingsList != null && directorDealingsList[0].Symbol != "na/" && directorDealingsList[0].Symbol != "")
            {
                string pathFile = dBSettings.DBFinDealingsPath;
                // FileMode.Create below replaces any earlier file for this symbol, so each call
                // rewrites the symbol's full set of dealings.
                string file = "\\" + directorDealingsList[0].Symbol + ".drd";
                MemoryStream ms = new MemoryStream();
                SerializationWriter writer = new SerializationWriter(ms);

                foreach (DirectorDealings dd in directorDealingsList)
                {
                    dd.Write(writer);
                }
                // The buffer is rewound so that the copy starts at the first serialized byte.
                ms.Position = 0;

                FileStream fs = new FileStream(pathFile + file, FileMode.Create, FileAccess.Write);
                CompressedStream zfs = new CompressedStream(fs);

                CompressionHelper.StreamCopy(ms, zfs);

                ms.Close();
                writer.Close();

                // The compressed stream is closed before the file stream so that its last data can
                // still reach the open file.
                zfs.Close();
                fs.Close();
            }
        }

        public void DeleteDirectorDealingsFile(string symbol)
        {
            try
            {
                // Any failure, such as a locked file, is swallowed, and a missing file is not an
                // error.
                if (File.Exists(dBSettings.DBFinDealingsPath + symbol + ".drd")) { File.Delete(dBSettings.DBFinDealingsPath + symbol + ".drd"); }
            }
            catch (Exception e)
            {
            }
        }
        public List<DirectorDealings> LoadDirectorDealingsFile(string symbol)
        {
            try
            {                
                // The pattern has no wildcards, so at most the one file named after the symbol is
                // found; with none, an empty list is returned.
                string[] fileList = Directory.GetFiles(dBSettings.DBFinDealingsPath, symbol + ".drd");

                List<DirectorDealings> ddList = new List<DirectorDealings>();

                foreach (string file in fileList)
                {                    
                    FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                    CompressedStream zfs = new CompressedStream(fs);

                    MemoryStream ms = new MemoryStream();
                    // The whole file is decompressed into memory first, so reading can test for
                    // the end of the buffer.
                    CompressionHelper.StreamCopy(zfs, ms);

                    fs.Close();
                    ms.Position = 0;

                    using (SerializationReader reader = new SerializationReader(ms))
                    {                        
                        // Records are read one after another until the buffer is used up, matching
                        // the sequence written in AddCompanyDirectorDealingsList.
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {                            
                            DirectorDealings newObcet = new DirectorDealings();
                            newObcet.Read(reader);
                            ddList.Add(newObcet);
                        }

                        reader.Close();
                    }
                }
                return ddList;
            }
            catch (Exception e)
            {
                // Any read or format error yields null, which callers must tell apart from an
                // empty list.
                return null;
            }
        }
    }
}
