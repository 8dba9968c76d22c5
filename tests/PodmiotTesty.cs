/*
 * Tests choosing the podmiot connection, showing its licence data, and the startup sequence of
 * Program.Main. Config redirects Cl_Wspolna to a temporary copy of the program's config file and
 * clears the connection string, so a test can check what was written. Wpisz fills the connection
 * dialog and presses OK, while Obsluz answers the dialogs and collects any messages.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using elmeTia;
using Xunit;
using static Testy.Okna;

namespace Testy
{
    public class PodmiotTesty
    {
        private static void Wpisz(Form okno, string serwer, string podmiot, string login, string haslo)
        {
            Pole<TextBox>(okno, "frtxtSerwer").Text = serwer;
            Pole<TextBox>(okno, "frtxtPodmiot").Text = podmiot;
            Pole<TextBox>(okno, "frtxtLogin").Text = login;
            Pole<TextBox>(okno, "frtxtHaslo").Text = haslo;
            Pole<Button>(okno, "btnOK").PerformClick();
        }

        private static string Config()
        {
            string config = Path.GetTempFileName();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProwizjeHandlowcow.exe.config"), config, true);
            Cl_Wspolna.vrsPlikConfig = config;
            // Script paths are made absolute. Path.Combine with BaseDirectory in Baza then returns
            // them unchanged, so repeated calls and later Baza calls still find the files.
            Cl_Wspolna.vrsPliki = Cl_Wspolna.vrsPliki.Select(p => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, p)).ToList();
            Cl_Wspolna.vrsCiagPolaczenia = "";
            return config;
        }

        [Fact]
        public void WyborPodmiotuInstalujeSkryptyIZapisujeCiag()
        {
            // The function is dropped first; after the selection, the settlement-method fill at
            // the end is expected to return its three rows again.
            Baza("drop function if exists zzs_rlh_SposobRozliczaniaLista");
            string config = Config();
            // Splits the test connection string into the server, database, login and password
            // typed into the dialog.
            var b = new SqlConnectionStringBuilder(Podmiot);
            Assert.Empty(Obsluz(() => Cl_Wspolna.WybierzPodmiot(true, false), DialogResult.OK, f => Wpisz(f, b.DataSource, b.InitialCatalog, b.UserID, b.Password)));
            Assert.Equal(Podmiot, Cl_Wspolna.vrsCiagPolaczenia);
            // The accepted string must be current in memory and also saved to the config copy.
            Assert.Contains("connectionString=\"" + Podmiot + "\"", File.ReadAllText(config));
            Assert.Equal(3, new RozliczenieHandlowcow.SubiektDataSet1TableAdapters.SposobRozliczaniaTableAdapter().Fill(new RozliczenieHandlowcow.SubiektDataSet1().SposobRozliczania, false));
        }

        [Fact]
        public void BledneDaneIAnulowanieNieZapisujaPodmiotu()
        {
            string config = Config();
            var b = new SqlConnectionStringBuilder(Podmiot);
            // A wrong password gives the server's login error and an empty login gives a
            // validation message; the dialog stays open after both and is then cancelled.
            var komunikaty = Obsluz(() => Cl_Wspolna.WybierzPodmiot(true, false), DialogResult.OK, f =>
            {
                Wpisz(f, b.DataSource, b.InitialCatalog, b.UserID, "zle");
                Wpisz(f, b.DataSource, b.InitialCatalog, "", b.Password);
                Assert.True(f.Visible);
                Pole<Button>(f, "btnAnuluj").PerformClick();
            });
            Assert.Equal(2, komunikaty.Count);
            Assert.Contains("|Error|Login failed for user 'prowizje'.", komunikaty[0]);
            Assert.Equal(Cl_Wspolna.vrsProgramNazwa + "|Error|Uzupełnij serwer, podmiot, login i hasło.", komunikaty[1]);
            Assert.Equal("", Cl_Wspolna.vrsCiagPolaczenia);
            Assert.Contains("connectionString=\"\"", File.ReadAllText(config));
        }

        [Fact]
        public void PodlaczeniePokazujeFirmePodmiotuLubBlad()
        {
            Cl_Wspolna.vrsCiagPolaczenia = Podmiot;
            string dane = null;
            Assert.Empty(Obsluz(Cl_Wspolna.WczytajPodmiotLicencje, DialogResult.OK, f => { dane = Pole<Label>(f, "frlblDane").Text; f.Close(); }));
            // Five lines separated by \n, beginning with server and database and ending with the
            // program name.
            Assert.Equal("127.0.0.1,1433\nsubiekt_demo\nHurtownia Przykładowa Sp. z o.o.\n525-000-00-00\nProwizjeHandlowcow", dane);

            Cl_Wspolna.vrsCiagPolaczenia = Podmiot.Replace("Password=prowizje", "Password=zle");
            // A bad password produces exactly one login error before the window is closed.
            Assert.Contains("|Error|Login failed", Assert.Single(Obsluz(Cl_Wspolna.WczytajPodmiotLicencje, DialogResult.OK, f => f.Close())));
        }

        [Fact]
        public void StartWczytujePodmiotIPokazujeLogowanie()
        {
            // User 1 already has a settlement method and handlowiec, so the login form only needs
            // the password.
            Baza("update zzs_rlh_Uzytkownik set uz_rozliczanie = 2, uz_ha_id = 7 where uz_idsub = 1");
            Cl_Wspolna.vrsCiagPolaczenia = Cl_Wspolna.vrsUzytkownikNazwa = "";
            List<string> okna = new List<string>();
            // Main is non-public, so it is invoked through reflection; every window other than the
            // login form is simply closed.
            Obsluz(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null), DialogResult.OK, f =>
            {
                okna.Add(f.Name);
                if (f is Frm_Logowanie)
                {
                    Pole<TextBox>(f, "frtxtHaslo").Text = "anna";
                    Pole<Button>(f, "btnZaloguj").PerformClick();
                }
                else f.Close();
            });
            // Startup shows the connection window first, then the login form.
            Assert.Equal(new[] { "Frm_Podlaczenie", "Frm_Logowanie" }, okna);
            Assert.Equal(Podmiot, Cl_Wspolna.vrsCiagPolaczenia);
            Assert.Equal("Nowak Anna", Cl_Wspolna.vrsUzytkownikNazwa);
        }
    }
}
