/*
 * Fills the label when the window loads: the server and database of the connection string in
 * Cl_Wspolna.vrsCiagPolaczenia, the name and NIP from the first row of pd_Podmiot, and
 * Cl_Wspolna.vrsProgramNazwaLicencja, one per line beside the captions of label1.
 */
using System;
using System.Data.SqlClient;

namespace elmeTia
{
    /// <summary>
    /// Loads the podmiot for the licence: shows the server, the podmiot, the company's name and NIP
    /// and the program's licence name.
    /// </summary>
    public partial class Frm_Podlaczenie : DevExpress.XtraEditors.XtraForm
    {
        public Frm_Podlaczenie()
        {
            InitializeComponent();
        }

        private void Frm_Podlaczenie_Load(object sender, EventArgs e)
        {
            string firma = "", nip = "";
            try
            {
                using (SqlConnection polaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
                {
                    SqlCommand polecenie = polaczenie.CreateCommand();
                    polecenie.CommandText = "select pd_Nazwa, pd_NIP from pd_Podmiot";
                    polaczenie.Open();
                    SqlDataReader czytnik = polecenie.ExecuteReader();
                    // With no row in pd_Podmiot, the company and NIP lines stay empty; only the
                    // first row is read.
                    if (czytnik.Read())
                    {
                        firma = czytnik[0].ToString();
                        nip = czytnik[1].ToString();
                    }
                    czytnik.Close();
                    frlblDane.Text = polaczenie.DataSource + "\n" + polaczenie.Database + "\n" + firma + "\n" + nip + "\n" + Cl_Wspolna.vrsProgramNazwaLicencja;
                }
            }
            catch (Exception exc)
            {
                // A failure anywhere above, including opening the connection, leaves frlblDane as
                // it was.
                Cl_Wspolna.Blad(exc.Message);
            }
        }
    }
}
