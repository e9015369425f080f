/*
 * Unit tests that check each part behind the form on its own: OBPacketParser scaling, the cBuff
 * ring buffer, OBDataLogger's amp-hour totals and fileLogger's log file.
 */
using System.IO;
using System.Threading;
using Xunit;

namespace LanvoNex.Tests
{
    public class PartsTests
    {
        [Fact]
        public void parsePacketScalesEachSensorFromItsOwnBytes()
        {
            OBPacketParser parser = new OBPacketParser(36);
            parser.parsePacket(Packets.build(Packets.counts));

            for (int i = 0; i < Packets.shown.Length; i++)
            {
                // Each value is compared to 4 decimal places against its displayed string.
                Assert.Equal(double.Parse(Packets.shown[i]), parser.mData[i].Val, 4);
            }
            // rawValue keeps the sign for motor temp but reads battery volts as unsigned, since
            // 40000 is above 32767.
            Assert.Equal(-123, parser.mData[(int)sensorIndex.motorTempCounts].rawValue);
            Assert.Equal(40000, parser.mData[(int)sensorIndex.batteryVoltsCounts].rawValue);
        }

        [Fact]
        public void cBuffKeepsTheNewestBytesInOrder()
        {
            cBuff buffer = new cBuff(4);
            for (int i = 1; i <= 6; i++)
            {
                buffer.Write(i);
            }

            Assert.Equal(4, buffer.mCount);
            // With capacity 4, writing 1 to 6 drops 1 and 2; Peek returns the oldest remaining
            // value without removing it.
            Assert.Equal(3, buffer.Peek());
            Assert.Equal(new[] { 3, 4, 5, 6 }, new[] { buffer.Read(), buffer.Read(), buffer.Read(), buffer.Read() });
            Assert.Equal(0, buffer.mCount);
        }

        [Fact]
        public void dataLoggerCountsDischargeAboveZeroAndChargeAboveThreeTenths()
        {
            OBDataLogger logger = new OBDataLogger();
            // The sleeps give each update a nonzero elapsed time to add over.
            Thread.Sleep(20);
            logger.update(10, 0.3);
            logger.update(0, 0);
            double ah = logger.Ah;
            Assert.True(ah > 0);
            // A charge current of exactly 0.3 adds nothing to ChgAh.
            Assert.Equal(0, logger.ChgAh);

            Thread.Sleep(20);
            logger.update(-5, 0.5);
            logger.update(0, 0);
            // Negative motor amps leave Ah unchanged, while 0.5 charge amps add to ChgAh.
            Assert.Equal(ah, logger.Ah);
            Assert.True(logger.ChgAh > 0);

            logger.reset();
            logger.update(0, 0);
            Assert.Equal(0, logger.Ah);
            Assert.Equal(0, logger.ChgAh);
        }

        [Fact]
        public void fileLoggerWritesPacketBytesToANewLogEachStart()
        {
            int[] first = Packets.build(Packets.counts);
            int[] second = Packets.build(new int[13]);

            fileLogger.initFile();
            fileLogger.outToFile(first);
            fileLogger.initFile();
            fileLogger.outToFile(second);
            fileLogger.closeFile();

            Assert.False(fileLogger.fileOpen);
            // The second initFile starts a fresh log, so only the packet built from all-zero
            // counts remains.
            Assert.Equal(Packets.bytes(second), File.ReadAllBytes("tempLog.txt"));
        }
    }
}
