/*
 * Writes an HTML table to a caller-supplied stream writer: writeHeader opens the document and
 * table, openRow, writeCell and closeRow emit rows, and writeTail closes everything, so calls must
 * follow that order for well-formed output. Each write is flushed at once, and any write error is
 * shown in a message box and then rethrown.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace LanvoNex
{
    class htmlwriter
    {
        StreamWriter msw;

        public htmlwriter(StreamWriter f_sw)
        {
            msw = f_sw;
        }
        public bool writeHeader()
        {
            try
            {
                msw.WriteLine("<html>\r\n<body>\r\n<table border=\"1\">");
                msw.Flush();
                return true;
            }
            catch (Exception e)
            {
                // An error occured:
                MessageBox.Show(e.Message);
                throw;
            }
        }

        public bool writeTail()
        {
            try
            {
                msw.WriteLine("</table>\r\n</body>\r\n</html>");
                msw.Flush();
                return true;
            }
            catch (Exception e)
            {
                // An error occured:
                MessageBox.Show(e.Message);
                throw;
            }
        }

        public bool openRow()
        {
            return WriteHtml("<tr>");
        }

        public bool closeRow()
        {
            return WriteHtml("</tr>");
        }

        public bool writeCell(string str, bool header)
        {
            if (header)
            {
                // Cell text is HTML-encoded, so characters such as < and & appear literally rather
                // than as markup.
                return WriteHtml("<th>" + WebUtility.HtmlEncode(str) + "</th>\r\n");
            }

            return WriteHtml("<td>" + WebUtility.HtmlEncode(str) + "</td>\r\n");
        }

        private bool WriteHtml(string str)
        {
            try
            {
                msw.WriteLine(str);
                msw.Flush();
                return true;
            }
            catch (Exception e)
            {
                // An error occured:
                MessageBox.Show(e.Message);
                // The error still reaches the caller after being shown, so these methods never
                // return false.
                throw;
            }
        }

    }

}
