using System;
using System.Data.SqlServerCe;
using System.IO;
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
            foreach (string eski in Directory.GetFiles(klasor, "*_Log.xlsx")) File.Delete(eski);
            DateTime yeni = DateTime.Today.AddDays(-3).AddHours(9);
            SqlCeConnection baglanti = new SqlCeConnection("Data Source=kisi.sdf");
            baglanti.Open();
            new SqlCeCommand("DELETE FROM logKaydi", baglanti).ExecuteNonQuery();
            foreach (object[] satir in new[] { new object[] { "111", 1, yeni }, new object[] { "P22", 2, yeni }, new object[] { "P33", 7, yeni }, new object[] { "444", 1, DateTime.Today.AddDays(-30) } })
            {
                SqlCeCommand ekle = new SqlCeCommand("INSERT INTO logKaydi VALUES (@t, @d, @z)", baglanti);
                ekle.Parameters.AddWithValue("@t", satir[0]);
                ekle.Parameters.AddWithValue("@d", satir[1]);
                ekle.Parameters.AddWithValue("@z", satir[2]);
                ekle.ExecuteNonQuery();
            }

            new Arsiv().excele_aktar();

            IXLWorksheet sayfa = new XLWorkbook(Directory.GetFiles(klasor, "*_Log.xlsx")[0]).Worksheet(1);
            Assert.Equal("Tc/Pasport Durum Tarih", string.Join(" ", sayfa.Cell(1, "A").Value, sayfa.Cell(1, "B").Value, sayfa.Cell(1, "C").Value));
            Assert.Equal("111 Giriş P22 Çıkış P33 Hata", string.Join(" ", sayfa.Cell(2, "A").Value, sayfa.Cell(2, "B").Value, sayfa.Cell(3, "A").Value, sayfa.Cell(3, "B").Value, sayfa.Cell(4, "A").Value, sayfa.Cell(4, "B").Value));
            Assert.Equal(yeni, sayfa.Cell(2, "C").GetDateTime());
            Assert.True(sayfa.Cell(5, "A").IsEmpty());
            SqlCeDataReader kalan = new SqlCeCommand("SELECT tcpasport FROM logKaydi", baglanti).ExecuteReader();
            Assert.True(kalan.Read());
            Assert.Equal("444", kalan["tcpasport"]);
            Assert.False(kalan.Read());
        }

        [Fact]
        public void GuncellemeTemizligiKurulumuSiler()
        {
            string kurulum = Application.StartupPath + "\\KbsBildirim.msi";
            File.WriteAllText(kurulum, "");
            new SetupSil().KBSGuncelSil();
            Assert.False(File.Exists(kurulum));
        }
    }
}
