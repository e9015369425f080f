/*
 * Exercises MainForm and OBPacketHandler against real serial endpoints. The endpoint is either a
 * Python stub serving packets on a file named COM97, or a pseudo-terminal pair from libc's
 * openpty, where the port opens the slave side and the test writes bytes to the master. The
 * handler tests check that pollPacket takes only a packet with the right start byte and checksum,
 * and that a lost port ends closed and can be opened again. The report test drives logging through
 * the form and checks the HTML it writes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LanvoNex.Tests
{
    // need a display (xvfb-run) and stubs/modemlines.so preloaded, as the README's test command does
    public class FormTests
    {
        /// <summary>
        /// These libc calls tie the tests to a Unix-like host.
        /// </summary>
        [DllImport("libc")]
        static extern int openpty(out int master, out int slave, IntPtr name, IntPtr termp, IntPtr winp);
        [DllImport("libc")]
        static extern IntPtr ttyname(int fd);
        [DllImport("libc")]
        static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")]
        static extern int close(int fd);

        /// <summary>
        /// Searches nested controls by name and takes the first match; a missing name throws.
        /// </summary>
        static T find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void openShowsTheReadingsThePacketSourceSends()
        {
            // The stub is given the port name and all 13 raw counts as arguments.
            ProcessStartInfo start = new ProcessStartInfo("python3",
                Path.Combine(Packets.repoRoot(), "stubs", "packetsource.py") + " COM97 " + string.Join(" ", Packets.counts));
            start.UseShellExecute = false;
            using (Process source = Process.Start(start))
            using (MainForm form = new MainForm())
            {
                try
                {
                    // Waits up to 5 seconds (100 × 50 ms) for the stub to create the port file.
                    for (int i = 0; i < 100 && !File.Exists("COM97"); i++)
                    {
                        Thread.Sleep(50);
                    }
                    using (SerialPort probe = new SerialPort("COM97"))
                    {
                        probe.Open(); // fails here, not in the form's message box
                    }
                    form.Show();
                    find<TextBox>(form, "txtComPort").Text = "97";
                    // Opening the port starts the form's poll timer.
                    find<Button>(form, "btnOpen").PerformClick();

                    ListView readings = find<ListView>(form, "lvReadings");
                    // The form's timer ticks only while messages are pumped, so this loop runs
                    // DoEvents for up to 10 seconds until the first value cell fills.
                    for (int i = 0; i < 200 && readings.Items[0].SubItems[1].Text == ""; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    for (int i = 0; i < Packets.shown.Length; i++)
                    {
                        Assert.Equal(Packets.shown[i], readings.Items[i].SubItems[1].Text);
                    }
                    // A second click closes the port and stops the timer before the form is
                    // disposed.
                    find<Button>(form, "btnOpen").PerformClick();
                }
                finally
                {
                    source.Kill();
                    source.WaitForExit();
                    File.Delete("COM97");
                }
            }
        }

        [Fact]
        public void pollPacketTakesOnlyAStarredPacketWithAGoodChecksum()
        {
            int master, slave;
            OBPacketHandler handler = new OBPacketHandler();
            openOnPty(handler, out master, out slave);
            try
            {
                int[] good = Packets.build(Packets.counts);
                int[] badChecksum = (int[])good.Clone();
                // Byte 20 belongs to no word and is 0 in a built packet, so setting it to 1 breaks
                // only the checksum.
                badChecksum[20] = 1;
                int[] noStar = (int[])good.Clone();
                noStar[0] = 43;
                // Raising byte 0 by one and lowering the checksum by one keeps the sum valid, so
                // only the start byte is wrong; the +255 keeps the result in 0–255 when the
                // checksum is 0.
                noStar[34] = (noStar[34] + 255) % 256;

                Assert.False(receives(handler, master, badChecksum));
                Assert.False(receives(handler, master, noStar));
                // The good packet is sent last, after the rejected bytes, and must still be taken.
                Assert.True(receives(handler, master, good));
            }
            finally
            {
                handler.serPort.Close();
                close(master);
                close(slave);
            }
        }

        [Fact]
        public void pollPacketLeavesALostPortClosedForOpeningAgain()
        {
            int master, slave;
            OBPacketHandler handler = new OBPacketHandler();
            openOnPty(handler, out master, out slave);
            // Closing both pty ends makes the already opened port fail on the next poll.
            close(master);
            close(slave);

            int messages = 0;
            using (System.Windows.Forms.Timer dismiss = new System.Windows.Forms.Timer())
            {
                dismiss.Interval = 100;
                // The failed poll shows a modal message; every 100 ms this timer closes all open
                // forms and counts them. Copying into an ArrayList lets forms close during the
                // loop.
                dismiss.Tick += delegate
                {
                    foreach (Form box in new ArrayList(Application.OpenForms))
                    {
                        box.Close();
                        messages++;
                    }
                };
                dismiss.Start();
                handler.pollPacket();
                handler.pollPacket();
            }
            // One message per poll on the lost port.
            Assert.Equal(2, messages);
            Assert.False(handler.serPort.IsOpen);

            // Reopening on a new pty shows the handler left the port in a state that can be opened
            // again.
            openOnPty(handler, out master, out slave);
            try
            {
                Assert.True(receives(handler, master, Packets.build(Packets.counts)));
            }
            finally
            {
                handler.serPort.Close();
                close(master);
                close(slave);
            }
        }

        static void openOnPty(OBPacketHandler handler, out int master, out int slave)
        {
            // openpty returns 0 on success; the slave's device path from ttyname becomes the port
            // name.
            Assert.Equal(0, openpty(out master, out slave, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero));
            handler.serPort.PortName = Marshal.PtrToStringAnsi(ttyname(slave));
            handler.serPort.Open();
        }

        static bool receives(OBPacketHandler handler, int master, int[] packet)
        {
            // Bytes written to the master side arrive as input on the slave, which the port reads.
            write(master, Packets.bytes(packet), (IntPtr)packet.Length);
            // Gives the bytes time to arrive before the single poll.
            Thread.Sleep(200);
            handler.pollPacket();
            return handler.NewPacket;
        }

        [Fact]
        public void saveReportHasTheCustomerRowsAndARowPerLoggedPacket()
        {
            int[] other = (int[])Packets.counts.Clone();
            // 456 counts display as 45.6, so the second data row can be told apart from the first
            // row's -12.3.
            other[(int)sensorIndex.motorTempCounts] = 456;
            string report = Path.GetTempFileName();
            using (MainForm form = new MainForm())
            {
                form.Show();
                ((OBCustomer)find<PropertyGrid>(form, "pgCustomer").SelectedObject).Name = "Ann & Bob <Rider>";
                find<Button>(form, "btnLog").PerformClick();
                // Packets go straight into the log the button opened, with no serial port
                // involved.
                fileLogger.outToFile(Packets.build(Packets.counts));
                fileLogger.outToFile(Packets.build(other));

                form.saveReport(report);
            }

            string html = File.ReadAllText(report);
            File.Delete(report);
            // saveReport has to stop the logging it found running.
            Assert.False(fileLogger.fileOpen);
            Assert.Matches(@"<th>Customer Name</th>\s*<td>Ann &amp; Bob &lt;Rider&gt;</td>", html);
            Assert.Matches(@"<th>Operator Name</th>\s*<td></td>", html);
            Assert.Matches(@"<th>Motor Temp \(C\)</th>", html);
            Assert.Matches(@"<td>-12.3</td>", html);
            Assert.Matches(@"<td>45.6</td>", html);
            // 11 customer property rows, one header row of sensor names, and one row per logged
            // packet.
            Assert.Equal(11 + 1 + 2, Regex.Matches(html, "<tr>").Count);
        }
    }
}
