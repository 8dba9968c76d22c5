/*
 * Checks the program's message, question and export helpers by running them under Obsluz. Obsluz
 * answers each window and returns it as a "caption|icon|text" string. The export tests build a
 * three-row grid, fill the save dialog through Zapisz, and then read back the written file or the
 * preview window's text.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using elmeTia;
using Xunit;
using static Testy.Okna;

namespace Testy
{
    public class KomunikatyTesty
    {
        /// <summary>
        /// Expected caption of every message box, compared as the first part of each recorded
        /// string.
        /// </summary>
        private static readonly string N = Cl_Wspolna.vrsProgramNazwa;

        [Fact]
        public void KomunikatyMajaNazweProgramuIIkone()
        {
            // The expected order follows the call order, because windows are recorded as they
            // appear.
            Assert.Equal(new[] { N + "|None|a", N + "|Error|b", N + "|Warning|c" },
                Obsluz(() => { Cl_Wspolna.Komunikat("a"); Cl_Wspolna.Blad("b"); Cl_Wspolna.Ostrzezenie("c"); }));
        }

        [Fact]
        public void PytanieJestPrawdaTylkoDlaTak()
        {
            // Each starts opposite to its expected value, so the asserts below prove that Pytanie
            // actually assigned it.
            bool tak = false, nie = true;
            Assert.Equal(new[] { N + "|Question|Czy zapisać?" }, Obsluz(() => tak = Cl_Wspolna.Pytanie("Czy zapisać?"), DialogResult.Yes));
            Obsluz(() => nie = Cl_Wspolna.Pytanie("Czy zapisać?"), DialogResult.No);
            Assert.True(tak);
            Assert.False(nie);
        }

        private static GridControl Grid()
        {
            DataTable tabela = new DataTable();
            tabela.Columns.Add("handlowiec");
            tabela.Columns.Add("prowizja", typeof(int));
            tabela.Rows.Add("Nowak", 120);
            tabela.Rows.Add("Zieliński", 80);
            tabela.Rows.Add("Wiśniewski", 0);
            return new GridControl { DataSource = tabela };
        }

        // Types the file name into the save dialog and presses the given button.
        private static Action<Form> Zapisz(string plik, string przycisk)
        {
            // The file name box is the first combo box with the drop-down style, and the button is
            // found by its caption, e.g. "Save" or "Cancel".
            return f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = plik;
                f.Controls.OfType<Button>().First(b => b.Text == przycisk).PerformClick();
            };
        }

        [Fact]
        public void EksportZapisujeWierszeDoPliku()
        {
            string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            Assert.Equal(new[] { N + "|None|Eksport do pliku " + plik + " zakończył się powodzeniem." },
                Obsluz(() => Cl_Wspolna.Eksport(Grid(), false), DialogResult.OK, Zapisz(plik, "Save")));
            // No header line is expected, only the data rows with columns joined by ';' in grid
            // order.
            Assert.Equal(new[] { "Nowak;120", "Zieliński;80", "Wiśniewski;0" }, File.ReadAllLines(plik));
        }

        [Fact]
        public void EksportAnulowanyLubNieudanyIPodglad()
        {
            string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // Pressing Cancel yields no message and creates no file.
            Assert.Empty(Obsluz(() => Cl_Wspolna.Eksport(Grid(), false), DialogResult.OK, Zapisz(plik, "Cancel")));
            Assert.False(File.Exists(plik));
            Assert.Equal(new[] { N + "|None|Eksport nie powiódł się." },
                Obsluz(() => Cl_Wspolna.Eksport(Grid(), false), DialogResult.OK, Zapisz("/proc/eksport.csv", "Save")));

            string podglad = null;
            // With true, Eksport shows a preview window instead; its first control holds
            // tab-separated rows joined by CRLF with no trailing line break, and closing it lets
            // Eksport return.
            Obsluz(() => Cl_Wspolna.Eksport(Grid(), true), DialogResult.OK, f => { podglad = f.Controls[0].Text; f.Close(); });
            Assert.Equal("Nowak\t120\r\nZieliński\t80\r\nWiśniewski\t0", podglad);
        }
    }
}
