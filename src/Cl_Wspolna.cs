/*
 * Holds static state and helpers shared across the program: program identity, the current user,
 * settings and a date range, plus message-box wrappers that all use the program name as caption.
 * Eksport sends a grid either to a print preview or to a semicolon-separated text file. The
 * WybierzPodmiot methods and WczytajPodmiotLicencje open modal forms, and WybierzPodmiot passes
 * its form the shared SQL file list, config file name and connection string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using System.Data.Sql;
using System.Data.OleDb;


namespace elmeTia
{
    static class Cl_Wspolna
    {
        public static string vrsProgramNazwa = "inDodatki - Prowizje handlowców";
        public static string vrsProgramNazwaLicencja = "ProwizjeHandlowcow";
        public static int vrsProgramId = 1;
        
        public static int vrsUzytkownikId = 1;
        public static string vrsUzytkownikNazwa = "";
        public static string vrsUzytkownikHaslo = "";
        public static string vrsUzytkownikNazwaSub = "";
        public static string vrsUzytkownikHasloSub = "";
        public static byte? vrsUzytkownikTyp = 1;
        
        public static byte sposobRozliczenia = 1;
        public static int handlowiecId = 1;
        /// <summary>
        /// Both dates stay at DateTime.MinValue until some code assigns them.
        /// </summary>
        public static DateTime DataOd;
        public static DateTime DataDo;

        public static bool uzytkownikSerwisant = false;
        public static bool uzytkownikUprawnienia = false;

        public static string vrsWersja = "1.0.4";
        /// <summary>
        /// The two SQL file names that WybierzPodmiot passes to Frm_Start2, together with the
        /// config file name.
        /// </summary>
        public static List<string> vrsPliki = new List<string>(new string[] { "ProwizjeHandlowcowS.sql", "WariantyS.sql" });
        public static string vrsPlikConfig = "ProwizjeHandlowcow.exe.config";
        /// <summary>
        /// Starts empty, and Frm_Start2 receives whatever value it holds when WybierzPodmiot is
        /// called.
        /// </summary>
        public static string vrsCiagPolaczenia = "";
        public static bool vrsSfera = false;
        

        public static string SciezkaPobierz()
        {
            // This is the folder of the running executable, not the current working directory.
            return Application.StartupPath;
        }

        public static void Komunikat(string vrpKomunikat)
        {
            XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static void Blad(string vrpKomunikat)
        {
            XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Ostrzezenie(string vrpKomunikat)
        {
            XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static bool Pytanie(string vrpKomunikat)
        {
            return Pytanie(vrpKomunikat, MessageBoxIcon.Question);
        }

        public static bool Pytanie(string vrpKomunikat, MessageBoxIcon vrpIkona)
        {
            // Only Yes returns true, so both No and closing the box count as a refusal.
            DialogResult result = XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.YesNo, vrpIkona);
            if (result == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        public static void Eksport(DevExpress.XtraGrid.GridControl vrpGrid, bool vrpWydruk)
        {
            // When true, only the print preview opens and nothing is written to a file.
            if (vrpWydruk == true)
            {
                vrpGrid.ShowPrintPreview();
            }
            else 
            {
                SaveFileDialog vrlDialog = new SaveFileDialog();
                vrlDialog.Filter = "Pliki CSV(*.csv)|*.csv|Wszystkie pliki(*.*)|*.*";
                vrlDialog.ShowDialog();
                vrlDialog.OverwritePrompt = false;
                String vrlSciezka = vrlDialog.FileName;

            
                // A cancelled dialog leaves FileName empty, so no file is written and no message
                // appears.
                if (vrlSciezka.Length > 0)
                {
                    try
                    {
                        // Columns are separated by semicolons rather than commas, even though the
                        // dialog offers the file as CSV.
                        TextExportOptions vrlText = new DevExpress.XtraPrinting.TextExportOptions(";");
                        vrpGrid.ExportToText(vrlSciezka, vrlText);
                        Komunikat("Eksport do pliku " + vrlSciezka + " zakończył się powodzeniem.");
                    }
                    catch
                    {
                        // Any exception during export ends up here and shows only this plain
                        // message, with no error details and no error icon.
                        Komunikat("Eksport nie powiódł się.");
                    }
                }
            }

        }

        public static void WybierzPodmiot(bool vrpStart, bool vrpRestartProgramu)
        {
            // Without a system argument, InsertSystem.Subiekt is used.
            WybierzPodmiot(vrpStart, vrpRestartProgramu, InsertSystem.Subiekt);
        }

        public static void WybierzPodmiot(bool vrpStart, bool vrpRestartProgramu, InsertSystem vrpSystem)
        {
            Frm_Start2 vrlFormularz = new Frm_Start2(vrsPliki, vrsPlikConfig, vrpStart, vrsCiagPolaczenia, vrpRestartProgramu, vrpSystem);
            // ShowDialog blocks until the form closes, and a form shown modally is not disposed on
            // close, so Dispose releases it here.
            vrlFormularz.ShowDialog();
            vrlFormularz.Dispose();
        }

        public static void WczytajPodmiotLicencje()
        {
            Frm_Podlaczenie vrlFormularz = new Frm_Podlaczenie();
            // This form is also shown modally and then disposed, just as the form in
            // WybierzPodmiot is.
            vrlFormularz.ShowDialog();
            vrlFormularz.Dispose();
        }


    }
}
