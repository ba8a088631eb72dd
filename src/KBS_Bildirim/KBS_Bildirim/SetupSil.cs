/*
 * Deletes KbsBildirim.msi from the startup directory if it is present; any failure is shown in a
 * message box instead of being thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace KBS_Bildirim
{
    class SetupSil
    {
        public void KBSGuncelSil()
        {
            try
            {
                if (File.Exists(Application.StartupPath + "\\KbsBildirim.msi"))
                {
                    File.Delete(Application.StartupPath + "\\KbsBildirim.msi");
                }
            }
            catch (Exception hata)
            {
                MessageBox.Show("Güncelleme İşlemi Devam Ediyor : " + hata);
            }
        }
    }
}
