  /*
   * Kinds of change applied to instruments, numbered explicitly so stored values stay stable; most
   * upper-case names are aliases that share an earlier member's value.
   */
  namespace Alvero.Trader.Data 
  {
      public enum InstrumentAction
      {

          Rename = 0,
          Delist = 1,
          NewListing = 2,
          FixBar =3,
          FixTick = 4,
          AllBars=5, 
          AllTicks = 6,
          UpdateInstrumentSector=7,
          ShareSplit = 8,
          FutureExpiry=9,
          UpdateSector=10,
          RENAME = Rename,
          ADD = NewListing,
          /// <summary>
          /// UPDATE is the only upper-case name with its own value, 11, rather than an alias.
          /// </summary>
          UPDATE = 11,
          FIX_ALL_BARS = AllBars,
          FIX_ALL_TICKS = AllTicks,
          DELIST = Delist,
          ADD_SECTOR = UpdateSector,
          UPDATE_INS_SECTOR = UpdateInstrumentSector


      }
  }
