using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Forms;

namespace DordaTec.Files
{
    public class TextCoding
    {
        //w tym można dodawać różne nabywania danych w wymaganym kodowaniu

        public static string OdczytajPlikWKodowaniuLISP(string sciezka)
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            string tekst;
            using (StreamReader sr = new StreamReader(sciezka, Encoding.GetEncoding("Windows-1250")))
            {
                tekst = sr.ReadToEnd();
            }
            return tekst;
        }



        /// <summary>
        /// Writes each top-level item on its own line and overwrites the file. If an exception is
        /// thrown the writer is still disposed in finally, so the file is not left locked.
        /// </summary>
        public static void ZapisPlikuLispWOdpowiednimKodowaniu(List<object> data, string filePath)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(filePath, false, Encoding.GetEncoding("Windows-1250"));
                foreach (object d in data)
                {
                    object dd = d;
                    // This compares references, so only the "" literal instance is replaced, not
                    // every empty string.
                    if (dd == "") dd = "-";
                    writer.Write("\n");
                    WriteData(dd, writer);
                }
                writer.Close();
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show("Exception: " + ex.Message, "ZapisPlikuLispWOdpowiednimKodowaniu", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            finally { writer?.Dispose(); }
        }


        static void WriteData(object data, StreamWriter writer, int indentationLevel = 0)
        {
            if (data is string)
            {


                // The atom nil is written without quotes so that it reads back as nil. Everything
                // else is quoted, with \ and " escaped by a backslash as in LISP.
                if (data.ToString() == "nil") writer.Write(data.ToString()); else writer.Write("\"" + data.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
            }
            else if (data is List<object>)
            {
                writer.Write("(");
                List<object> list = (List<object>)data;
                for (int i = 0; i < list.Count; i++)
                {
                    WriteData(list[i], writer, indentationLevel + 1);
                    if (i < list.Count - 1)
                    {
                        writer.Write(" ");
                    }
                }
                writer.Write(")");
            }
            else
            {
                // Anything that is not a string or a List<object> is written through ToString.
                writer.Write(data.ToString());
            }
        }
    }
}
