/*
 * Drives a serial link to a controller from a WinForms window. Open starts a poll timer that takes
 * checked packets from OBPacketHandler and parses them into the sensor slots of OBPacketParser. It
 * feeds motor and charge amps to OBDataLogger for amp-hour totals, and appends raw packets to the
 * static fileLogger's log while logging is on. The list view rows are created in mData order, and
 * each tick writes values back by that same index. Save Report stops any logging, lists the
 * customer properties, then replays the log packet by packet through a separate parser into an
 * HTML table.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace LanvoNex
{
    public partial class MainForm : Form
    {
        private OBPacketHandler mPacketHandler = new OBPacketHandler();
        private OBPacketParser mPacketParser;
        private OBDataLogger mDataLogger = new OBDataLogger();
        private OBCustomer mCustomer = new OBCustomer();

        public MainForm()
        {
            InitializeComponent();
            // Sized from the handler so the parser's packet array matches the bytes each tick
            // copies in.
            mPacketParser = new OBPacketParser(mPacketHandler.RxBufferLength);
            foreach (OBSensor sensor in mPacketParser.mData)
            {
                // One row per sensor in mData order; tmrPoll_Tick updates row i from mData[i], so
                // the rows have to stay in this order.
                lvReadings.Items.Add(new ListViewItem(new string[] { sensor.Name, "", sensor.Units }));
            }
            pgCustomer.SelectedObject = mCustomer;
            txtComPort.Text = Settings1.Default.ComPort;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Acts as a toggle; the timer is stopped before closing so no tick polls a closed
            // port.
            if (mPacketHandler.serPort.IsOpen)
            {
                tmrPoll.Stop();
                mPacketHandler.serPort.Close();
                btnOpen.Text = "Open";
                return;
            }

            try
            {
                // The text box holds only the number, so "7" becomes COM7.
                mPacketHandler.serPort.PortName = "COM" + txtComPort.Text;
                mPacketHandler.serPort.Open();
                tmrPoll.Start();
                btnOpen.Text = "Close";
                // The port is saved to settings only after Open succeeds, so a name that fails is
                // not remembered.
                Settings1.Default.ComPort = txtComPort.Text;
                Settings1.Default.Save();
            }
            catch (Exception ex)
            {
                // On failure the timer stays stopped and the button still reads Open.
                MessageBox.Show(ex.Message);
            }
        }

        private void tmrPoll_Tick(object sender, EventArgs e)
        {
            mPacketHandler.pollPacket();
            // pollPacket can close the port itself when the device goes away, so this is checked
            // before its buffer is used.
            if (!mPacketHandler.serPort.IsOpen)
            {
                // the port was lost while polling
                tmrPoll.Stop();
                btnOpen.Text = "Open";
                return;
            }

            if (mPacketHandler.NewPacket)
            {
                for (int i = 0; i < mPacketHandler.RxBufferLength; i++)
                {
                    // Copies the received bytes one by one into the parser's own packet array,
                    // which is then parsed in place.
                    mPacketParser.statusPacket[i] = mPacketHandler.readByte(i);
                }
                mPacketParser.parsePacket(mPacketParser.statusPacket);

                // Only motor amps and charge amps feed the amp-hour totals.
                mDataLogger.update(mPacketParser.mData[(int)sensorIndex.motorAmpsCounts].Val,
                    mPacketParser.mData[(int)sensorIndex.chargeAmpsCounts].Val);
                if (fileLogger.fileOpen)
                {
                    // The raw packet bytes are logged, not the scaled values; saveReport parses
                    // them again later.
                    fileLogger.outToFile(mPacketParser.statusPacket);
                }

                for (int i = 0; i < mPacketParser.mData.Length; i++)
                {
                    // Column 1 holds the value; "0.###" keeps at most three decimals, so 30.0
                    // shows as "30" and -12.3 as "-12.3".
                    lvReadings.Items[i].SubItems[1].Text = mPacketParser.mData[i].Val.ToString("0.###");
                }
                showAh();
            }
        }

        private void showAh()
        {
            lblAh.Text = "Ah: " + mDataLogger.Ah.ToString("0.000") + "\r\nCharge Ah: " + mDataLogger.ChgAh.ToString("0.000")
                + "\r\nTime: " + mDataLogger.time.ToString(@"hh\:mm\:ss");
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Clears the totals and redraws at once instead of waiting for the next packet.
            mDataLogger.reset();
            showAh();
        }

        private void btnLog_Click(object sender, EventArgs e)
        {
            if (fileLogger.fileOpen)
            {
                fileLogger.closeFile();
                btnLog.Text = "Start Logging";
            }
            else
            {
                fileLogger.initFile();
                btnLog.Text = "Stop Logging";
            }
        }

        private void btnSaveReport_Click(object sender, EventArgs e)
        {
            if (dlgSaveReport.ShowDialog() == DialogResult.OK)
            {
                saveReport(dlgSaveReport.FileName);
            }
        }

        internal void saveReport(string fileName)
        {
            if (fileLogger.fileOpen)
            {
                // Goes through the button handler so the log file is closed and the button text
                // resets before the file is read below.
                btnLog_Click(this, EventArgs.Empty);
            }

            using (StreamWriter sw = new StreamWriter(fileName))
            {
                htmlwriter html = new htmlwriter(sw);
                html.writeHeader();
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(mCustomer))
                {
                    html.openRow();
                    // Each customer property becomes a row with its Description as the header
                    // cell; Convert.ToString turns a null value into an empty cell.
                    html.writeCell(property.Description, true);
                    html.writeCell(Convert.ToString(property.GetValue(mCustomer)), false);
                    html.closeRow();
                }

                // A fresh parser, so replaying the log leaves the live readings in mPacketParser
                // alone.
                OBPacketParser parser = new OBPacketParser(mPacketHandler.RxBufferLength);
                html.openRow();
                foreach (OBSensor sensor in parser.mData)
                {
                    html.writeCell(sensor.Name + " (" + sensor.Units + ")", true);
                }
                html.closeRow();

                byte[] log = File.Exists("tempLog.txt") ? File.ReadAllBytes("tempLog.txt") : new byte[0];
                // Walks the log in whole packets: a trailing partial packet is skipped, and a
                // missing log gives no data rows. With a 36-byte packet, an 80-byte log gives two
                // rows.
                for (int start = 0; start + parser.statusPacket.Length <= log.Length; start += parser.statusPacket.Length)
                {
                    Array.Copy(log, start, parser.statusPacket, 0, parser.statusPacket.Length);
                    parser.parsePacket(parser.statusPacket);
                    html.openRow();
                    foreach (OBSensor sensor in parser.mData)
                    {
                        html.writeCell(sensor.Val.ToString("0.###"), false);
                    }
                    html.closeRow();
                }
                html.writeTail();
            }
        }
    }
}
