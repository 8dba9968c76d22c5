/*
 * Asks for a server, database, login and password, prefilled from the given connection string. On
 * OK it connects with them and runs each listed script file from the program folder there. It then
 * writes the new connection string into the Podmiot entry of the given config file and into
 * Cl_Wspolna.vrsCiagPolaczenia, and only after that sets DialogResult to OK. Any failure goes to
 * Cl_Wspolna.Blad.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace elmeTia
{
    /// <summary>
    /// Chooses the podmiot: connects to it, installs the program's scripts there and saves the
    /// connection string in the config file.
    /// </summary>
    public partial class Frm_Start2 : DevExpress.XtraEditors.XtraForm
    {
        private List<string> vrcPliki;
        private string vrcPlikConfig;
        private bool vrcRestartProgramu;

        public Frm_Start2(List<string> vrpPliki, string vrpPlikConfig, bool vrpStart, string vrpCiagPolaczenia, bool vrpRestartProgramu, InsertSystem vrpSystem)
        {
            InitializeComponent();
            vrcPliki = vrpPliki;
            vrcPlikConfig = vrpPlikConfig;
            vrcRestartProgramu = vrpRestartProgramu;
            Text = "Wybór podmiotu - " + vrpSystem;
            frtxtHaslo.PasswordChar = '●';
            SqlConnectionStringBuilder ciag = new SqlConnectionStringBuilder(vrpCiagPolaczenia);
            frtxtSerwer.Text = ciag.DataSource;
            frtxtPodmiot.Text = ciag.InitialCatalog;
            frtxtLogin.Text = ciag.UserID;
            frtxtHaslo.Text = ciag.Password;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The password is not trimmed, so a password made only of spaces passes this check
                // and is used as typed.
                if (frtxtSerwer.Text.Trim().Length == 0 || frtxtPodmiot.Text.Trim().Length == 0 || frtxtLogin.Text.Trim().Length == 0 || frtxtHaslo.Text.Length == 0)
                {
                    throw new ArgumentException("Uzupełnij serwer, podmiot, login i hasło.");
                }
                SqlConnectionStringBuilder ciag = new SqlConnectionStringBuilder();
                ciag.DataSource = frtxtSerwer.Text.Trim();
                ciag.InitialCatalog = frtxtPodmiot.Text.Trim();
                ciag.UserID = frtxtLogin.Text.Trim();
                ciag.Password = frtxtHaslo.Text;

                using (SqlConnection polaczenie = new SqlConnection(ciag.ConnectionString))
                {
                    polaczenie.Open();
                    // Each script runs as one batch, in list order, on the same connection; a
                    // failing script stops the rest, and the config file is then left untouched.
                    foreach (string plik in vrcPliki)
                    {
                        SqlCommand polecenie = polaczenie.CreateCommand();
                        polecenie.CommandText = File.ReadAllText(Path.Combine(Cl_Wspolna.SciezkaPobierz(), plik));
                        polecenie.ExecuteNonQuery();
                    }
                }

                // The config file must already hold an add element named Podmiot under
                // configuration/connectionStrings; without one the lookup gives null, and
                // SetAttribute throws, which is reported like any other failure.
                string sciezka = Path.Combine(Cl_Wspolna.SciezkaPobierz(), vrcPlikConfig);
                XmlDocument config = new XmlDocument();
                config.Load(sciezka);
                ((XmlElement)config.SelectSingleNode("configuration/connectionStrings/add[@name='Podmiot']")).SetAttribute("connectionString", ciag.ConnectionString);
                config.Save(sciezka);

                Cl_Wspolna.vrsCiagPolaczenia = ciag.ConnectionString;
                DialogResult = DialogResult.OK;
                // On restart, Main reads the saved config file again; otherwise the caller goes on
                // with the updated Cl_Wspolna.vrsCiagPolaczenia.
                if (vrcRestartProgramu)
                {
                    Application.Restart();
                }
            }
            catch (Exception exc)
            {
                Cl_Wspolna.Blad(exc.Message);
            }
        }
    }
}
