/*
 * Drives Frm_Logowanie mostly without showing it: fields are set and private handlers invoked
 * through reflection. Results are read from DialogResult, the ErrorProvider and the current-user
 * fields of Cl_Wspolna. Each test first resets the sample database through Baza, optionally with
 * an extra update. With the constructor flag false the tests log in as "Adam Administrator"; with
 * true they log in as Subiekt users or, after ticking the operator box, as "Operator".
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia;
using RozliczenieHandlowcow;
using RozliczenieHandlowcow.SubiektDataSet1TableAdapters;
using Xunit;
using static Testy.Okna;

namespace Testy
{
    public class LogowanieTesty
    {
        /// <summary>
        /// Current form; Uzytkownik and Sposob read it on each access, so they follow every
        /// reassignment.
        /// </summary>
        private Frm_Logowanie okno;
        private LookUpEdit Uzytkownik { get { return Pole<LookUpEdit>(okno, "frintUzytkownik"); } }
        private LookUpEdit Sposob { get { return Pole<LookUpEdit>(okno, "frintSposobRozl"); } }

        /// <summary>
        /// Calls the button handler directly with a null sender, so the form never has to be
        /// displayed.
        /// </summary>
        private void Zaloguj(string haslo)
        {
            Pole<TextBox>(okno, "frtxtHaslo").Text = haslo;
            Wywolaj(okno, "btnZaloguj_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void LogowanieBezSferyEnteremIPrzyciskiem()
        {
            Baza();
            okno = new Frm_Logowanie(Podmiot, false);
            Uzytkownik.EditValue = 1;
            Pole<TextBox>(okno, "frtxtHaslo").Text = "1234";
            Wywolaj(okno, "txtHaslo_KeyUp", null, new KeyEventArgs(Keys.Return));
            Assert.Equal(DialogResult.OK, okno.DialogResult);
            Assert.Equal("Adam Administrator", Cl_Wspolna.vrsUzytkownikNazwa);

            okno = new Frm_Logowanie(Podmiot, false);
            Uzytkownik.EditValue = 1;
            // Keys are bytes; this checks that key 3 exists before selecting it.
            Assert.NotNull(Sposob.Properties.GetDataSourceRowByKeyValue((byte)3));
            Sposob.EditValue = (byte)3;
            // Cleared so that the name assert below proves this second login set it again.
            Cl_Wspolna.vrsUzytkownikNazwa = "";
            Zaloguj("1234");
            Assert.Equal(DialogResult.OK, okno.DialogResult);
            Assert.Equal(1, Cl_Wspolna.vrsUzytkownikId);
            Assert.Equal("Adam Administrator", Cl_Wspolna.vrsUzytkownikNazwa);
            Assert.Equal((byte)1, Cl_Wspolna.vrsUzytkownikTyp);
        }

        [Fact]
        public void LogowanieUzytkownikaSubiekta()
        {
            Baza("update zzs_rlh_Uzytkownik set uz_prawa = true, uz_rozliczanie = 2, uz_ha_id = 7 where uz_idsub = 1");
            // With true, opening the form shows no message, and the form preselects the settlement
            // method 2 and handlowiec 7 that the update gave user 1.
            Assert.Empty(Obsluz(() => okno = new Frm_Logowanie(Podmiot, true)));
            Assert.Equal((byte)2, Sposob.EditValue);
            Assert.Equal(7, Cl_Wspolna.handlowiecId);

            Assert.Contains("nie ma jeszcze przypisanego sposobu rozliczania ani handlowca", Assert.Single(Obsluz(() => Uzytkownik.EditValue = 2)));
            Sposob.EditValue = null;
            Zaloguj("piotr");
            // A missing settlement method is reported on the Sposob field, and the dialog result
            // stays None.
            Assert.Equal("Nie wybrano sposobu rozliczania", Pole<ErrorProvider>(okno, "epvError").GetError(Sposob));
            Assert.Equal(DialogResult.None, okno.DialogResult);

            Uzytkownik.EditValue = 1;
            Zaloguj("anna");
            Assert.Equal(DialogResult.OK, okno.DialogResult);
            Assert.Equal("Nowak Anna", Cl_Wspolna.vrsUzytkownikNazwa);
            Assert.True(Cl_Wspolna.uzytkownikUprawnienia);
            // The chosen method is stored as text in the pa_rozliczenie parameter.
            Assert.Equal("2", new QueriesTableAdapter().ParametrPobierz("pa_rozliczenie"));
        }

        [Fact]
        public void LogowanieOperatora()
        {
            Baza("update zzs_rlh_Parametr set pa_wartosc = '3' where pa_nazwa = 'pa_rozliczenie'");
            Obsluz(() => okno = new Frm_Logowanie(Podmiot, true));
            // Ticking the operator box reloads the user list, here to three rows, and Sposob
            // defaults to the stored parameter value 3.
            Pole<CheckEdit>(okno, "frbitOperator").Checked = true;
            Assert.Equal(3, Pole<SubiektDataSet1>(okno, "subiektDataSet").zzs_rlh_UzytkownikLista.Rows.Count);
            Assert.Equal((byte)3, Sposob.EditValue);
            Sposob.EditValue = (byte)1;
            Zaloguj("operator");
            Assert.Equal(DialogResult.OK, okno.DialogResult);
            Assert.Equal("Operator", Cl_Wspolna.vrsUzytkownikNazwa);
            Assert.Equal("1", new QueriesTableAdapter().ParametrPobierz("pa_rozliczenie"));
        }

        [Fact]
        public void BrakUzytkownikaIBledneHaslo()
        {
            Baza();
            okno = new Frm_Logowanie(Podmiot, false);
            Assert.Equal(new[] { Cl_Wspolna.vrsProgramNazwa + "|Warning|Wybierz użytkownika z listy" },
                Obsluz(() => Wywolaj(okno, "txtHaslo_KeyUp", null, new KeyEventArgs(Keys.Return))));

            // Here the form is shown modally, so the handler works on the open dialog. Each of the
            // three wrong passwords raises one message, and afterwards the form is expected to be
            // closed or hidden.
            var komunikaty = Obsluz(() => okno.ShowDialog(), DialogResult.OK, f =>
            {
                Uzytkownik.EditValue = 1;
                Pole<TextBox>(okno, "frtxtHaslo").Text = "zle";
                for (int i = 0; i < 3; i++) Wywolaj(okno, "txtHaslo_KeyUp", null, new KeyEventArgs(Keys.Return));
            });
            Assert.Equal(3, komunikaty.FindAll(k => k.EndsWith("|Hasło jest nieprawidłowe")).Count);
            Assert.True(okno.IsDisposed || !okno.Visible);
        }
    }
}
