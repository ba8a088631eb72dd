/*
 * On Mondays, copies the past week's log entries from the local SQL Server Compact database into
 * an Excel workbook through Office interop, then deletes those rows. excele_aktar reads tcpasport,
 * durum and Tarih for the range and turns each durum code into text with AnaSayfa.LogDurumlari. It
 * writes the rows under a header row and saves the file in the Arsiv folder under the startup
 * directory. The DELETE for the same range runs only once that file is found on disk. Both
 * commands share the one connection field, and caught exceptions are not rethrown, so the method
 * returns normally.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace KBS_Bildirim
{
    class Arsiv
    {
        /// <summary>
        /// The relative Data Source resolves kisi.sdf against the process's current directory.
        /// </summary>
        SqlCeConnection baglanti = new SqlCeConnection("Data Source=kisi.sdf;Persist Security Info=False;Case Sensitive=true;");
        public void excele_aktar()
        {

            DateTime now = DateTime.Now;

            string gunadi = string.Format("{0:dddd}", DateTime.Now);
            string tarih = string.Format("{0:dd_MM_yyyy}", DateTime.Now);
            // The hour, minute and second are pasted into the custom format as literal digits, so
            // they are not zero-padded: 14:05:09 gives "14-5-9".
            string saat = string.Format("{0:" + now.Hour + "-" + now.Minute + "-" + now.Second + "}", DateTime.Now);
            // The day name comes from the current culture, so both the English and the Turkish
            // name for Monday are accepted; on other days nothing happens.
            if (gunadi == "Monday" || gunadi == "Pazartesi")
            {
                DateTime birHaftaOnceBaslangic = DateTime.Now.AddDays(-7);
                DateTime bugun = DateTime.Today;
                // The lower bound is sent as a string at midnight seven days ago. The upper bound
                // is DateTime.Today, also midnight, so entries logged after 00:00 today fall
                // outside the range.
                string baslangic = birHaftaOnceBaslangic.ToString("d/M/yyyy 00:00:00");
                if (baglanti.State == System.Data.ConnectionState.Closed)
                {
                    baglanti.Open();
                }
                try
                {
                    string cek = "SELECT tcpasport,durum,Tarih FROM logKaydi WHERE Tarih BETWEEN @BirHaftaOncesiBaslangic AND @Bugun ";
                    using (SqlCeCommand komut = new SqlCeCommand(cek, baglanti))
                    {
                        komut.Parameters.AddWithValue("@BirHaftaOncesiBaslangic", baslangic);
                        komut.Parameters.AddWithValue("@Bugun", bugun);
                        SqlCeDataReader sdr = komut.ExecuteReader();
                        AnaSayfa AS = new AnaSayfa();
                        // The first Read both tests for rows and loads the first one. Without any
                        // rows, no Excel instance is started, and the do-while handles the already
                        // loaded row first.
                        if (sdr.Read())
                        {
                            Microsoft.Office.Interop.Excel.Application xlexcel;
                            Microsoft.Office.Interop.Excel.Workbook xlWorkBook;
                            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet;
                            object misValue = System.Reflection.Missing.Value;
                            xlexcel = new Microsoft.Office.Interop.Excel.Application();
                            xlWorkBook = xlexcel.Workbooks.Add(misValue);
                            xlWorkSheet = (Worksheet)xlexcel.ActiveSheet;
                            // Row 1 holds the headers, so data starts at row 2.
                            int i = 2;
                            xlWorkSheet.Cells[1, "A"] = "Tc/Pasport";
                            xlWorkSheet.Cells[1, "B"] = "Durum";
                            xlWorkSheet.Cells[1, "C"] = "Tarih";
                            do
                            {
                                int durum = Convert.ToInt32(sdr["durum"]);
                                xlWorkSheet.Cells[i, "A"] = sdr["tcpasport"].ToString();
                                xlWorkSheet.Cells[i, "B"] = AS.LogDurumlari(durum);
                                xlWorkSheet.Cells[i, "C"] = sdr["Tarih"].ToString();
                                i++;
                            } while (sdr.Read());
                            try
                            {
                                xlWorkBook.SaveAs(System.Windows.Forms.Application.StartupPath + "\\Arsiv\\" + tarih + "_" + saat + "_Log.xlsx", Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, misValue, misValue, misValue, misValue, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, misValue, misValue, misValue, misValue, misValue);
                            }
                            finally
                            {
                                // Closing without saving and quitting sit in finally, so the Excel
                                // process is shut down even if SaveAs throws.
                                xlWorkBook.Close(0, misValue, misValue);
                                xlexcel.Quit();
                            }
                            // Rows are deleted only after the export file exists, using the same
                            // bounds as the SELECT.
                            if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\Arsiv\\" + tarih + "_" + saat + "_Log.xlsx"))
                            {
                                try
                                {
                                    string sil = "Delete from logKaydi WHERE Tarih BETWEEN @BirHaftaOncesiBaslangic AND @Bugun";
                                    SqlCeCommand cmd = new SqlCeCommand(sil, baglanti);
                                    cmd.Parameters.AddWithValue("@BirHaftaOncesiBaslangic", baslangic);
                                    cmd.Parameters.AddWithValue("@Bugun", bugun);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception) { }
                                finally
                                {
                                    baglanti.Close();
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
            }

        }
    }
}
