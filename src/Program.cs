using System;
using System.Configuration;
using System.Windows.Forms;

namespace elmeTia
{
    static class Program
    {
        /// <summary>
        /// Reads the podmiot and the Sfera switch from the config file, asks for a podmiot when none
        /// is set yet, loads it for the licence and shows the login window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Cl_Wspolna.vrsCiagPolaczenia = ConfigurationManager.ConnectionStrings["Podmiot"].ConnectionString;
            Cl_Wspolna.vrsSfera = Convert.ToBoolean(ConfigurationManager.AppSettings["Sfera"]);
            if (Cl_Wspolna.vrsCiagPolaczenia.Length == 0)
            {
                Cl_Wspolna.WybierzPodmiot(true, false);
                if (Cl_Wspolna.vrsCiagPolaczenia.Length == 0) return;
            }
            Cl_Wspolna.WczytajPodmiotLicencje();
            new Frm_Logowanie(Cl_Wspolna.vrsCiagPolaczenia, Cl_Wspolna.vrsSfera).ShowDialog();
        }
    }
}
