/*
 * Round-trips two message payloads and checks the fields read back. The GardeVex execution report
 * goes through its own Encode and Decode; the Ralmedex contract list goes through a
 * BinaryFormatter set up with the same type and assembly styles its reader uses. Each test reads
 * into a fresh object, so every checked value comes from the bytes alone.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using Alvero.GardeVex.Data;
using Ralmedex.Telnedor;
using Xunit;

namespace AlveroTrader.Tests
{
    public class GardeVexRalmedexTests
    {
        // A fill as the Telnedor link carries it in message 219 (protobuf body).
        [Fact]
        public void GardeVexExecutionReportSurvivesEncodeDecode()
        {
            Alvero.GardeVex.Data.ExecutionReport sent = new Alvero.GardeVex.Data.ExecutionReport();
            sent.Symbol = "USDZAR";
            sent.Account = "ACC1";
            sent.Side = Alvero.GardeVex.Data.Side.Sell;
            sent.ID = "E1";
            sent.OrderQuantity = 10;
            sent.TradeQuantity = 4;
            sent.RemainingQty = 6;
            sent.TradePrice = 14.2575;
            sent.Status = Alvero.GardeVex.Data.OrderStatus.PartiallyFilled;
            sent.TransactTime = new DateTime(2014, 3, 4, 10, 15, 30);
            sent.CounterParty = CounterParty.INV;
            sent.Broker = "B1";
            sent.Exchange = Alvero.GardeVex.Data.Exchange.CFD;
            sent.Capacity = 'P';

            // A new report, so nothing checked below can come from the sent object.
            Alvero.GardeVex.Data.ExecutionReport read = new Alvero.GardeVex.Data.ExecutionReport();
            read.Decode(sent.Encode());

            Assert.Equal("USDZAR", read.Symbol);
            Assert.Equal(Alvero.GardeVex.Data.Side.Sell, read.Side);
            Assert.Equal(6, read.RemainingQty);
            Assert.Equal(14.2575, read.TradePrice);
            Assert.Equal(Alvero.GardeVex.Data.OrderStatus.PartiallyFilled, read.Status);
            Assert.Equal(sent.TransactTime, read.TransactTime);
            // The counterparty is compared through its display text, which the class derives from
            // the decoded CounterParty value.
            Assert.Equal("W1", read.CounterPartyDisplay);
            Assert.Equal('P', read.Capacity);
        }

        // The contract list of message 114 goes through BinaryFormatter the way 002 reads it.
        [Fact]
        public void RalmedexContractsSurviveTheBinaryFormatter()
        {
            Contracts sent = new Contracts();
            Contract alsi = new Contract();
            alsi.ContractName = "MAR10 ALSI";
            alsi.Nominal = 10;
            // MarkToMarket is used without being assigned, so a new Contract already holds one.
            alsi.MarkToMarket.MarkTo = 27500;
            sent.Add(alsi);
            Contract wmaz = new Contract();
            wmaz.ContractName = "MAR10 WMAZ";
            wmaz.IMR = 6000;
            sent.Add(wmaz);

            BinaryFormatter bf = new BinaryFormatter();
            // TypesWhenNeeded writes type information only where the declared type does not settle
            // it, and Simple assembly names omit version details, so the reader resolves the types
            // by plain assembly name.
            bf.TypeFormat = FormatterTypeStyle.TypesWhenNeeded;
            bf.AssemblyFormat = FormatterAssemblyStyle.Simple;
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, sent);
            // The stream is rewound to its start before reading what was just written.
            ms.Position = 0;
            Contracts read = (Contracts)bf.Deserialize(ms);

            Assert.Equal(2, read.Count);
            Assert.True(read.Contains("MAR10 WMAZ"));
            Assert.Equal(6000, read["MAR10 WMAZ"].IMR);
            Assert.Equal(10, read["MAR10 ALSI"].Nominal);
            // The test never sets MarkToMarket.Contract, yet it is expected to read back as the
            // owning contract's name.
            Assert.Equal("MAR10 ALSI", read["MAR10 ALSI"].MarkToMarket.Contract);
            Assert.Equal(27500, read["MAR10 ALSI"].MarkToMarket.MarkTo);
            // Looking up a name that is not in the list returns null rather than throwing.
            Assert.Null(read["MAR10 YMAZ"]);
        }
    }
}
