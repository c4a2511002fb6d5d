/*
 * Binary round-trip tests for the link message classes. Each message is written with its Write or
 * Write2 method into a MemoryStream, then read back with the matching Read or Read2 method. The
 * result is compared field by field, or checked against fixed record lengths. Body and ReadList
 * frame a list as an Int32 count followed by one record per item. The LogIn test decrypts the
 * password block with BouncyCastle's Blowfish engine to check how that block is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Alvero.Syvirix.API;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Xunit;

namespace AlveroTrader.Tests
{
    public class SyvirixApiTests
    {
        // Link message 251: the deal as Write2 sends it comes back whole from Read2.
        [Fact]
        public void ReportOnlyDealReadsBackWhatWrite2Wrote()
        {
            ReportOnlyDeal deal = new ReportOnlyDeal
            {
                MessageNumber = SyvirixMessageNumber.EditReportOnlyDeal, Action = FileActions.Inst_Delete,
                SequenceNumber = 4711, Symbol = "SEP21 YMAZ", SyvirixName = "FU109 YMAZ", SyvirixSymbol = "FU109 YMAZ",
                InstrumentClass = InstrumentClass.Option, InstrumentType = InstrumentType.CurrencyFuture,
                UserMember = "UM", UserDealer = "UD", ClearingMember = "CM", DealsMember = "DM", DealsDealer = "DD",
                DealsPrincipal = "ERW352", TradeDate = new DateTime(2021, 9, 1), TradeTime = new DateTime(2021, 9, 1, 10, 11, 12),
                EnterDate = new DateTime(2021, 9, 2), EnterTime = new DateTime(2021, 9, 2, 13, 14, 15),
                BuySell = BuySellReportOnly.Both, Qty = -3, DealPrice = 3457.5, Rate = 1.25, FuturePrice = 3460,
                ReferencePrice = 3450, ReferenceCode = "GY1222", SuffixCode = 2, Portfolio = "PF", ProfitCentre = "PC",
                SubAccount = "SA", CounterParty = "YCV752", AssignSequence = 400000046, Origin = Origin.Report_Only,
                BookingFeeFlag = 'Y', Reason = ReportOnlyReason.Misdeal, Type = 'T', PositionRollForwardSequenceNumber = 9,
                PositionRollForwardPrice = 12.5, Capacity = PrincipalAgencyValue.Agency, PELNETIXAccountNumber = "PX1",
                SingleLeg = true, AdditionalUserReference = "AUR", Status = 'S'
            };
            MemoryStream ms = new MemoryStream();
            deal.Write2(new BinaryWriter(ms));
            ReportOnlyDeal back = new ReportOnlyDeal();
            back.Read2(new BinaryReader(new MemoryStream(ms.ToArray())));

            // Every public property is compared through reflection, so a property that Write2 or
            // Read2 drops, or reads in the wrong order, fails here. Doubles and DateTimes must
            // come back exactly equal.
            foreach (var property in typeof(ReportOnlyDeal).GetProperties())
            {
                Assert.Equal(property.GetValue(deal), property.GetValue(back));
            }
        }

        // Link messages 42, 96 and 43: an Int32 count, then fixed records of 124, 273 and 132 bytes.
        [Fact]
        public void MemberDealerAndClientListsReadFromLinkBodies()
        {
            byte[] body = Body(new Member { SequenceNumber = 1, MemberCode = "ABC", Description = "Broker" },
                               new Member { SequenceNumber = 2, MasterSequence = 1, MemberCode = "ABCM", MutualMarketSettlement = 5, GPAYClientType = "C" });
            // The two members have codes of different lengths, yet the body is exactly 4 + 2 × 124
            // = 252 bytes. Each record therefore has a fixed width no matter how long its strings
            // are.
            Assert.Equal(4 + 2 * 124, body.Length);
            // The lambda is passed in because ReadList needs a fresh instance for every record in
            // the body.
            List<Member> members = ReadList(body, () => new Member());
            Assert.Equal(new[] { "ABC", "ABCM" }, members.ConvertAll(m => m.MemberCode));
            Assert.Equal(1, members[1].MasterSequence);
            Assert.Equal(5, members[1].MutualMarketSettlement);
            Assert.Equal("C", members[1].GPAYClientType);

            body = Body(new Dealer { SequenceNumber = 8, MemberSequence = 2, DealerCode = "JS", FullName = "J Smith", Email = "js@x" },
                        new Dealer { SequenceNumber = 9, DealerCode = "KB", Email = "kb@x" });
            Assert.Equal(4 + 2 * 273, body.Length);
            List<Dealer> dealers = ReadList(body, () => new Dealer());
            Assert.Equal("J Smith", dealers[0].FullName);
            Assert.Equal(9, dealers[1].SequenceNumber);
            Assert.Equal("kb@x", dealers[1].Email);

            body = Body(new ClientData { ClientSequence = 30, ClientMasterSequence = 31, MemberSequence = 2, ClientCode = "ERW352", ClientName = "Client",
                                         Verified = true, CountrySequence = 7, MultiplicationFactor = 10, CanTradeAfricanCommodity = true, GPAYAccountNumber = "G1" });
            Assert.Equal(4 + 132, body.Length);
            ClientData client = ReadList(body, () => new ClientData())[0];
            Assert.Equal("ERW352", client.ClientCode);
            Assert.True(client.Verified);
            Assert.Equal(7, client.CountrySequence);
            Assert.Equal(10, client.MultiplicationFactor);
            Assert.True(client.CanTradeAfricanCommodity);
            Assert.Equal("G1", client.GPAYAccountNumber);
        }

        // LogIn: after 255 + 20 + 10 bytes of strings and two flags come 24 bytes of Blowfish-ECB
        // under sessionkey+member+dealer+password, holding member+dealer+sessionkey zero-padded.
        [Fact]
        public void LogInPasswordBlockDecryptsWithTheSameKey()
        {
            LogIn login = new LogIn { Directory = "dir", CompanyCode = "CO", VersionNumber = "1.0", MemberCode = "ABCM", DealerCode = "JS",
                                      Password = "secret", SessionKey = "K3Y9", UserName = "user", Domain = "dom" };
            MemoryStream ms = new MemoryStream();
            login.Write(new BinaryWriter(ms));
            byte[] sent = ms.ToArray();
            // 255 + 20 + 10 = 285 bytes of strings plus two one-byte flags give 287. The 24 cipher
            // bytes follow, then two more 255-byte spans: 287 + 24 + 255 + 255 = 821 bytes.
            Assert.Equal(287 + 24 + 255 + 255, sent.Length);

            BlowfishEngine engine = new BlowfishEngine();
            // Passing false to Init sets the engine to decrypt. The key is the 16 ASCII bytes of
            // session key, member code, dealer code and password, concatenated in that order.
            engine.Init(false, new KeyParameter(Encoding.ASCII.GetBytes("K3Y9ABCMJSsecret")));
            byte[] plain = new byte[24];
            // Blowfish works on 8-byte blocks. In ECB each block is decrypted on its own, so the
            // 24 bytes take three independent ProcessBlock calls starting at offsets 287, 295 and
            // 303.
            for (int i = 0; i < 24; i += 8)
            {
                engine.ProcessBlock(sent, 287 + i, plain, i);
            }
            // The expected plaintext is the 10 ASCII bytes of member, dealer and session key,
            // followed by 14 zero bytes that fill out the third block.
            byte[] expected = new byte[24];
            Encoding.ASCII.GetBytes("ABCMJSK3Y9").CopyTo(expected, 0);
            Assert.Equal(expected, plain);
        }

        private static byte[] Body(params IMessage[] records)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // BinaryWriter writes the count as a 4-byte little-endian Int32. That count accounts
            // for the leading 4 in the body lengths checked above.
            bw.Write(records.Length);
            foreach (IMessage record in records)
            {
                record.Write(bw);
            }
            return ms.ToArray();
        }

        // Reads a list the way the trading link's message factory does.
        private static List<T> ReadList<T>(byte[] body, Func<T> create) where T : IMessage
        {
            List<T> list = new List<T>();
            using (BinaryReader br = new BinaryReader(new MemoryStream(body)))
            {
                int num = br.ReadInt32();
                for (int index = 0; index < num; index++)
                {
                    T item = create();
                    item.Read(br);
                    list.Add(item);
                }
                // Ending exactly at the stream's length shows that each record's Read consumed the
                // same number of bytes its Write produced.
                Assert.Equal(br.BaseStream.Length, br.BaseStream.Position);
            }
            return list;
        }
    }
}
