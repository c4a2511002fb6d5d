/*
 * Round-trip tests for SerializationWriter and SerializationReader. Each test writes a series of
 * values and reads them back with the matching Read call, in the order they were written. One test
 * goes through a temp file wrapped in buffered streams, and one through the writer's internal
 * buffer and a byte array. The third checks the raw bytes the writer emits for an empty and a null
 * string.
 */
using System;
using System.IO;
using Alvero.Serialization.Fast;
using Xunit;

namespace AlveroTrader.Tests
{
    public class SerializationTests
    {
        // A settings file as Main.SaveDefaultAppSettings and the settings Write methods make it:
        // file, buffer and writer closed innermost first, then read back field by field.
        [Fact]
        public void SettingsStreamReadsBackWhatWasWritten()
        {
            // GetTempFileName already creates an empty file, and FileMode.Create below truncates
            // it, so the writer always starts at offset zero.
            string path = Path.GetTempFileName();
            DateTime stamp = new DateTime(2011, 5, 4, 13, 45, 10, DateTimeKind.Local);
            using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
            using (BufferedStream bs = new BufferedStream(fileStream))
            using (SerializationWriter sw = new SerializationWriter(bs, false))
            {
                sw.WriteStringDirect("http://trader.example");
                sw.WriteStringDirect(null);
                sw.WriteStringDirect("");
                sw.Write(true);
                sw.WriteOptimized(-5);
                sw.WriteOptimized(1234567890123L);
                sw.WriteOptimized(-12.3450m);
                sw.WriteOptimized(stamp);
                sw.Write(stamp);
                sw.Close();
            }
            using (FileStream fsRead = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (BufferedStream bsRead = new BufferedStream(fsRead))
            using (SerializationReader sr = new SerializationReader(bsRead, false))
            {
                Assert.Equal("http://trader.example", sr.ReadStringDirect());
                Assert.Null(sr.ReadStringDirect());
                Assert.Equal("", sr.ReadStringDirect());
                Assert.True(sr.ReadBoolean());
                Assert.Equal(-5, sr.ReadOptimizedInt32());
                Assert.Equal(1234567890123L, sr.ReadOptimizedInt64());
                decimal d = sr.ReadOptimizedDecimal();
                Assert.Equal(-12.3450m, d);
                Assert.Equal("-12.3450", d.ToString(System.Globalization.CultureInfo.InvariantCulture));
                DateTime optimized = sr.ReadOptimizedDateTime();
                Assert.Equal(stamp, optimized);
                Assert.Equal(DateTimeKind.Local, optimized.Kind);
                Assert.Equal(stamp, sr.ReadDateTime());
                // Position equal to Length means the reads consumed every written byte, with
                // nothing left over and nothing read past the end.
                Assert.Equal(sr.BaseStream.Length, sr.BaseStream.Position);
            }
            File.Delete(path);
        }

        // Messages are built in the writer's own buffer (MessageFactory.GetBuffer, FastFactory)
        // and parsed from a byte array.
        [Fact]
        public void InternalBufferRoundTripsThroughByteArray()
        {
            byte[] bytes;
            using (SerializationWriter sw = new SerializationWriter(100))
            {
                sw.WriteOptimized(300);
                sw.WriteStringDirect("AGL");
                bytes = sw.ToByteArray();
            }
            // 300 takes two bytes. 0xAC is the low seven bits of 300 (0x2C) with the high bit set
            // to mark that more bytes follow, and 0x02 is 300 >> 7.
            Assert.Equal(new byte[] { 0xAC, 0x02 }, new[] { bytes[0], bytes[1] });
            using (SerializationReader sr = new SerializationReader(bytes))
            {
                Assert.Equal(300, sr.ReadOptimizedInt32());
                Assert.Equal("AGL", sr.ReadStringDirect());
            }
        }

        // ObjectComparer tells an empty string from a null one by the type-code bytes 13 and 0.
        [Fact]
        public void StringTypeCodesAreTheOnesObjectComparerReads()
        {
            using (SerializationWriter sw = new SerializationWriter(false))
            {
                sw.WriteStringDirect("");
                sw.WriteStringDirect(null);
                // The bytes are compared in write order: 13 for the empty string, then 0 for null.
                Assert.Equal(new byte[] { 13, 0 }, sw.ToArray());
            }
        }
    }
}
