/*
 * Reads bytes from a serial port into inBuffer and pulls out fixed-length status packets.
 * pollPacket drains every waiting byte. When a 13 arrives while the buffer holds RxBufferLength
 * bytes and Peek gives 42, the buffer is emptied into statusPacket. The values must then sum to
 * zero modulo 256 for NewPacket to be set, and readByte clears the flag.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace LanvoNex
{
    public class OBPacketHandler
    {
        private static int mRxBufferLength = 36;
        private bool mNewPacket;
        public bool NewPacket
        {
            get { return mNewPacket; }
        }

        public int RxBufferLength
        {
            get {return mRxBufferLength;}
        }

        public SerialPort serPort = new SerialPort();
        private cBuff inBuffer = new cBuff(mRxBufferLength);
        public int[] statusPacket = new int[mRxBufferLength];

        public OBPacketHandler()
        {
        }

        public int readByte(int nIndex)
        {
            // Any read clears NewPacket, yet later reads still return the same packet values until
            // the next packet is copied in.
            mNewPacket = false;
            return statusPacket[nIndex];
        }

        public void pollPacket()
        {
            try
            {
                if (serPort.IsOpen)
                {
                    while (serPort.BytesToRead > 0)
                    {
                        int tempByte = serPort.ReadByte();
                        inBuffer.Write(tempByte);

                        // A frame is taken only when all three conditions hold at once; a 13 that
                        // arrives earlier is just stored as data.
                        if (tempByte == 13 && inBuffer.mCount == inBuffer.mLength && 
                            inBuffer.Peek() == 42 )
                        {
                            int i = 0;
                            while (inBuffer.mCount > 0)
                            {
                                statusPacket[i] = inBuffer.Read();
                                i++;
                            }

                            int checksum = 0;
                            foreach (int iPacket in statusPacket)
                            {
                                checksum += iPacket;
                            }
                            // The sum over all values must be a multiple of 256: a sum of 512
                            // passes and 513 fails. A failed packet stays in statusPacket, and
                            // NewPacket is not cleared here.
                            checksum %= 256;

                            if (checksum == 0)
                            {
                                mNewPacket = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On any port error the port object is replaced by a new, unopened SerialPort, so
                // later polls skip reading until it is set up and opened again.
                serPort = new SerialPort();
                MessageBox.Show(e.Message);
                MessageBox.Show("Close Port Before Disconnecting USB Cable\n Save and Restart");
            }
        }
    }
}
