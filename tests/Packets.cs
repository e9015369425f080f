/*
 * Builds 36-byte status packets for the tests. Byte 0 is 42 and byte 35 is 13, each count is a
 * big-endian word at a fixed offset, and byte 34 makes all 36 bytes sum to a multiple of 256.
 * Parallel test runs are off because the tests share fileLogger, tempLog.txt and the working
 * directory.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanvoNex.Tests
{
    // status packets as the bike's controller shield sends them
    static class Packets
    {
        // raw counts in sensorIndex order, and what the window shows for them
        public static readonly int[] counts = { 2500, 300, 40000, -123, 250, 300, 50, 1500, 800, 1500, 512, 102, 3000 };
        /// <summary>
        /// Matches the "0.###" display of the scaled values, for example -123 counts shown as
        /// "-12.3".
        /// </summary>
        public static readonly string[] shown = { "2.5", "30", "40", "-12.3", "25", "30", "5", "1.5", "80", "1500", "512", "102", "3" };

        public static int[] build(int[] counts)
        {
            int[] packet = new int[36];
            packet[0] = 42;
            for (int j = 0; j < 9; j++)
            {
                word(packet, 2 + 2 * j, counts[j]);
            }
            // The last four counts sit at offsets 21–30, out of count order, which leaves bytes
            // 20, 27, 28 and 31–33 at zero.
            word(packet, 23, counts[(int)sensorIndex.speedCounts]);
            word(packet, 29, counts[(int)sensorIndex.throttleCounts]);
            word(packet, 21, counts[(int)sensorIndex.swVersion]);
            word(packet, 25, counts[(int)sensorIndex.limit]);
            packet[35] = 13;
            int sum = 0;
            foreach (int b in packet)
            {
                sum += b;
            }
            // Example: if the other bytes sum to 300, 300 % 256 = 44 and byte 34 becomes 212, for
            // a total of 512. The outer % 256 gives 0 instead of 256 when the sum already divides
            // evenly.
            packet[34] = (256 - sum % 256) % 256;
            return packet;
        }

        public static byte[] bytes(int[] packet)
        {
            return Array.ConvertAll(packet, b => (byte)b);
        }

        public static string repoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                // Trimming the slash makes GetDirectoryName drop the last folder rather than only
                // the separator.
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        static void word(int[] packet, int at, int count)
        {
            // High byte first; a negative count is stored in two's complement, so -123 becomes
            // 255, 133.
            packet[at] = (count >> 8) & 0xFF;
            packet[at + 1] = count & 0xFF;
        }
    }
}
