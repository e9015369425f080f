using System;
//Added for file I/O
using System.IO;
using System.Windows.Forms;

namespace LanvoNex
{
    class fileLogger
    {
        private static FileStream fsFile; //declare file stream
        public static bool fileOpen;

        /***************
          initFile()
         * creates a file stream that writes to the indicated file
        ***************/
        public static void initFile()
        {
            if (fsFile == null)
            {
                // FileMode.Create truncates any earlier tempLog.txt.
                fsFile = new FileStream("tempLog.txt", FileMode.Create);
                fileOpen = true; 
            }
            else
            {
                fsFile.Flush();
                // The old stream must release tempLog.txt before it is recreated, or the new
                // FileStream would fail on the still-open file.
                fsFile.Close();
                fsFile = null;
                fsFile = new FileStream("tempLog.txt", FileMode.Create);
                fileOpen = true;
            }
        }

        /***************
          outToFile()
         * Writes to open data log file
        ***************/
        public static void outToFile(int[] outIntArr)
        {
            // Data sent before initFile or after closeFile is dropped.
            if (fsFile != null) //safety measure
            {
                foreach (int item in outIntArr)
                {
                    // Each int becomes one byte; values outside 0 to 255 make Convert.ToByte throw
                    // OverflowException.
                    fsFile.WriteByte(Convert.ToByte(item));
                }
            }
        }

        /***************
          closeFile()
         * Closes a log file if one was open
        ***************/
        public static void closeFile()
        {
            try
            {
                if (fsFile != null)
                {
                    fsFile.Flush();
                    fsFile.Close();
                    fsFile = null;
                    fileOpen = false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
