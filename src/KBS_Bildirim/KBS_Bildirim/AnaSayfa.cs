/*
 * Main form whose load runs the installer cleanup and then the log export to Excel; it also turns
 * numeric log status codes into display labels.
 */
using System;
using System.Windows.Forms;

namespace KBS_Bildirim
{
    public partial class AnaSayfa : Form
    {
        public AnaSayfa()
        {
            // Deferring the work to Load runs it just before the form first appears.
            Load += AnaSayfa_Load;
        }

        private void AnaSayfa_Load(object sender, EventArgs e)
        {
            new SetupSil().KBSGuncelSil();
            new Arsiv().excele_aktar();
        }

        /// <summary>
        /// Status 7, like any code other than 1 or 2, yields "Hata".
        /// </summary>
        public string LogDurumlari(int durum)
        {
            switch (durum)
            {
                case 1: return "Giriş";
                case 2: return "Çıkış";
                default: return "Hata";
            }
        }
    }
}
