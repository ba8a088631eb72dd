/*
 * Tests the two jobs the main form runs at startup: one seeds logKaydi in kisi.sdf, exports, then
 * checks the workbook rows and which record stays; the other plants an installer file and checks
 * it is removed.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace KBS_Bildirim
{
    public class IsTestleri
    {
        [Fact]
        public void HaftalikArsivSonHaftayiExceleYazipSiler()
        {
            string klasor = Path.GetDirectoryName(Application.StartupPath + "\\Arsiv\\x");
            // Earlier exports are cleared so that exactly one workbook exists afterwards.
            foreach (string eski in Directory.GetFiles(klasor, "*_Log.xlsx")) File.Delete(eski);
            // Three days back falls inside the exported range, while the thirty-day-old row must
            // remain in the table.
            DateTime yeni = DateTime.Today.AddDays(-3).AddHours(9);
            SqlCeConnection baglanti = new SqlCeConnection("Data Source=kisi.sdf");
            baglanti.Open();
            // Status 7 has no label of its own and is expected as Hata.
            SqlCeCommand ekle = new SqlCeCommand("DELETE FROM logKaydi; INSERT INTO logKaydi VALUES ('111',1,@y),('P22',2,@y),('P33',7,@y),('444',1,@e)", baglanti);
            ekle.Parameters.AddWithValue("@y", yeni);
            ekle.Parameters.AddWithValue("@e", DateTime.Today.AddDays(-30));
            ekle.ExecuteNonQuery();

            new Arsiv().excele_aktar();

            IXLWorksheet sayfa = new XLWorkbook(Directory.GetFiles(klasor, "*_Log.xlsx").Single()).Worksheet(1);
            Assert.Equal($"Tc/Pasport Durum Tarih|111 Giriş {yeni}|P22 Çıkış {yeni}|P33 Hata {yeni}",
                string.Join("|", sayfa.RowsUsed().Select(satir => string.Join(" ", satir.Cells(1, 3).Select(hucre => hucre.Value)))));
            // group_concat joins the tcpasport values left after the export.
            SqlCeDataReader kalan = new SqlCeCommand("SELECT group_concat(tcpasport) t FROM logKaydi", baglanti).ExecuteReader();
            kalan.Read();
            Assert.Equal("444", kalan["t"]);
        }

        [Fact]
        public void GuncellemeTemizligiKurulumuSiler()
        {
            string kurulum = Application.StartupPath + "\\KbsBildirim.msi";
            // Only the file's existence is checked, so empty content is enough.
            File.WriteAllText(kurulum, "");
            new SetupSil().KBSGuncelSil();
            Assert.False(File.Exists(kurulum));
        }
    }
}
