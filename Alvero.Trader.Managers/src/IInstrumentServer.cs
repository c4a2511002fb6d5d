/*
 * Declares a store of Instrument and Sector records used between Open and Close. Instruments load
 * in full, by Exchange or by a sector code string, and sectors load in full or for a given parent
 * Sector.
 */
using System.Collections.Generic;
using Alvero.Trader.Data;

namespace Alvero.Trader.Managers
{
    public interface IInstrumentServer
    {
        void Open();

        void Open(string database);

        void Close();

        void Defragment();

        void AddInstrument(Instrument instrument);

        void UpdateInstrument(Instrument instrument);

        void RemoveInstrument(Instrument instrument);

        List<Instrument> LoadInstruments();

        List<Instrument> LoadInstruments(Exchange exchange);

        List<Instrument> LoadInstruments(string sectorCode);

        void AddSector(Sector sector);

        void UpdateSector(Sector sector);

        void RemoveSector(Sector sector);

        List<Sector> LoadSectors(Sector parentSector);

        List<Sector> LoadSectors();
    }
}
