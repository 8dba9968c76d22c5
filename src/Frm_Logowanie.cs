/*
 * A login dialog with two modes, picked by the constructor's sfera flag. Without it, users come
 * from the sp_LoginLista stored procedure into a local table, and the password is checked by
 * XOR-ing the typed text and comparing it with the stored value. With it, active users come from
 * pd_Uzytkownik, and a second list is filled through a table adapter; the password is checked
 * through the Dodatki object, or, for an operator, against the pa_operator parameter. A successful
 * login writes the user's data into static Cl_Wspolna fields and sets DialogResult to OK. Both
 * Enter in the password box and the button pick the path by the mode flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using RozliczenieHandlowcow;

namespace elmeTia
{
    public partial class Frm_Logowanie : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Counts wrong passwords across attempts; reaching 3 ends the application, and exceptions
        /// do not add to it.
        /// </summary>
        private int proba;
        /// <summary>
        /// Opened and closed only inside the constructor; the login methods use the loaded tables
        /// or the table adapters instead.
        /// </summary>
        private SqlConnection polaczenie;
        /// <summary>
        /// Columns differ by mode: seven in the sp_LoginLista branch, three (id, joined name,
        /// trimmed password) in the pd_Uzytkownik branch.
        /// </summary>
        private DataTable uzytkownicy;
        private BindingSource binding;
        /// <summary>
        /// Set by Kontrola to 0 or 1; btnZaloguj_Click proceeds only when it is 0.
        /// </summary>
        private int vrcBlad;
        /// <summary>
        /// True selects the ZalogujPrzezSfere path and the adapter-filled user list; false selects
        /// ZalogujBezSfery and the table bound through binding.
        /// </summary>
        private bool vrcLogowanieRodzaj;

        public Frm_Logowanie(string ciagPolaczenia, bool sfera)
        {
            //inicjalizuj komponenty
            InitializeComponent();
            //konfiguruj zmienne
            proba = 0;
            // Assigned before any EditValue change, so frintUzytkownik_EditValueChanged already
            // sees the mode when the constructor sets the first user at 351.
            vrcLogowanieRodzaj = sfera;
            binding = new BindingSource();
            // Replaces the '*' set in InitializeComponent.
            frtxtHaslo.PasswordChar = '●';
            if (!vrcLogowanieRodzaj)
            {
                //pobierz dane potrzebne do logowania
                polaczenie = new SqlConnection(ciagPolaczenia);
                uzytkownicy = new DataTable("Uzytkownicy");
                uzytkownicy.Columns.Add(new DataColumn("uz_id", System.Type.GetType("System.Int32")));
                uzytkownicy.Columns.Add(new DataColumn("uz_imie", System.Type.GetType("System.String")));
                uzytkownicy.Columns.Add(new DataColumn("uz_nazwisko", System.Type.GetType("System.String")));
                uzytkownicy.Columns.Add(new DataColumn("uz_login", System.Type.GetType("System.String")));
                uzytkownicy.Columns.Add(new DataColumn("uz_haslo", System.Type.GetType("System.String")));
                // uz_up_id is later copied to Cl_Wspolna.vrsUzytkownikTyp by ZalogujBezSfery.
                uzytkownicy.Columns.Add(new DataColumn("uz_up_id", System.Type.GetType("System.Byte")));
                uzytkownicy.Columns.Add(new DataColumn("uz_lo_id", System.Type.GetType("System.Int16")));

                SqlCommand polecenie = polaczenie.CreateCommand();
                polecenie.CommandTimeout = 30;
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "sp_LoginLista";

                try
                {
                    polaczenie.Open();
                    SqlDataReader czytnik = polecenie.ExecuteReader();
                    if (czytnik.HasRows)
                    {
                        while (czytnik.Read())
                        {
                            // Only six reader columns are copied, so the seventh column, uz_lo_id,
                            // is left null in every row.
                            object[] wartosci = new object[] { czytnik[0], czytnik[1], czytnik[2], czytnik[3], czytnik[4], czytnik[5] };
                            uzytkownicy.Rows.Add(wartosci);
                        }
                    }
                    czytnik.Close();
                    // Adds a login column next to the designer's nazwa column; ValueMember stays
                    // uz_id from the designer, which ZalogujBezSfery relies on to find the
                    // selected row.
                    frintUzytkownik.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] 
                    { 
                        new DevExpress.XtraEditors.Controls.LookUpColumnInfo("uz_login", "Użytkownik", 100, 
                        DevExpress.Utils.FormatType.None, String.Empty, true, DevExpress.Utils.HorzAlignment.Near)
                    });

                    binding.DataSource = uzytkownicy;
                    frintUzytkownik.Properties.DataSource = binding;
                    frintUzytkownik.Properties.DisplayMember = "uz_nazwisko";
                    sposobRozliczaniaTableAdapter.Fill(subiektDataSet.SposobRozliczania, true);

                }
                catch (Exception exc)
                {
                    Cl_Wspolna.Blad(exc.Message);
                }
                finally
                {
                    // Runs whether or not loading failed; if Open itself threw, State is not Open
                    // and nothing is closed.
                    if (polaczenie.State == System.Data.ConnectionState.Open) polaczenie.Close();
                }
            }
            else
            {
                //pobierz listę użytkowników Subiekta
                polaczenie = new SqlConnection(ciagPolaczenia);
                uzytkownicy = new DataTable("Uzytkownicy");
                uzytkownicy.Columns.Add(new DataColumn("uz_id", System.Type.GetType("System.Int32")));
                uzytkownicy.Columns.Add(new DataColumn("uz_nazwisko", System.Type.GetType("System.String")));
                uzytkownicy.Columns.Add(new DataColumn("uz_haslo", System.Type.GetType("System.String")));

                SqlCommand polecenie = polaczenie.CreateCommand();
                polecenie.CommandTimeout = 30;
                polecenie.CommandType = CommandType.Text;
                // Builds the name as "surname firstname" with both parts and the result trimmed,
                // keeps only uz_Status=1 rows, and trims the stored password for the later
                // comparison.
                polecenie.CommandText = "select uz_Id,ltrim(rtrim(ltrim(rtrim(uz_Nazwisko)) + ' ' + ltrim(rtrim(uz_Imie)))) as uz_Nazwisko, ltrim(rtrim(uz_Haslo)) as uz_Haslo from pd_Uzytkownik where uz_Status=1 order by uz_Nazwisko";

                try
                {
                    polaczenie.Open();
                    SqlDataReader czytnik = polecenie.ExecuteReader();
                    if (czytnik.HasRows)
                    {
                        while (czytnik.Read())
                        {
                            object[] wartosci = new object[] { czytnik[0], czytnik[1], czytnik[2] };
                            uzytkownicy.Rows.Add(wartosci);
                        }
                    }
                    czytnik.Close();

                    sposobRozliczaniaTableAdapter.Fill(subiektDataSet.SposobRozliczania, true);
                    // Uses false, the same argument the operator checkbox handler passes when the
                    // box is unchecked.
                    zzs_rlh_UzytkownikListaTableAdapter.Fill(subiektDataSet.zzs_rlh_UzytkownikLista, false);
                    zzsrlhUzytkownikListaBindingSource.MoveFirst();
                    // If the list is empty, Current is null and this line throws; the catch below
                    // reports it through Blad.
                    SubiektDataSet1.zzs_rlh_UzytkownikListaRow w = (SubiektDataSet1.zzs_rlh_UzytkownikListaRow)((DataRowView)zzsrlhUzytkownikListaBindingSource.Current).Row;
                    // Setting EditValue raises frintUzytkownik_EditValueChanged, which fills the
                    // settlement method and handlowiecId for this first user.
                    frintUzytkownik.EditValue = w.uz_id;
                    // In this mode the method comes from the selected user, so it is locked until
                    // the operator box is checked.
                    frintSposobRozl.Enabled = false;

                }
                catch (Exception exc)
                {
                    Cl_Wspolna.Blad(exc.Message);
                }
                finally
                {
                    if (polaczenie.State == System.Data.ConnectionState.Open) polaczenie.Close();
                }
            }
            //Dopasuj liczbę rekordów
            frintUzytkownik.Properties.DropDownRows = vrcLogowanieRodzaj ? zzsrlhUzytkownikListaBindingSource.Count : binding.Count;
        }

        private void Frm_Logowanie_Load(object sender, EventArgs e)
        {

        }

        private void txtHaslo_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter goes straight to the login method, skipping Kontrola and the pa_rozliczenie
            // save done by the button.
            if (e.KeyCode == Keys.Return)
            {
                if (!vrcLogowanieRodzaj)
                {
                    //metoda logowania bez sfery
                    ZalogujBezSfery();
                }
                else
                {
                    //metoda logowania przez sferę
                    ZalogujPrzezSfere();
                }
            }
        }

        private void ZalogujBezSfery()
        {
            if (frintUzytkownik.EditValue != null)
            {
                try
                {
                    StringBuilder haslo = new StringBuilder();
                    short klucz = 123;
                    char[] tablica = frtxtHaslo.Text.ToCharArray();
                    foreach (char c in tablica)
                    {
                        // Each character is XOR-ed with 123; for example 'a' (97) gives 97 ^ 123 =
                        // 26, so the result is compared character by character with the stored
                        // uz_haslo.
                        haslo.Append(Convert.ToChar(Convert.ToInt16(c) ^ klucz));
                    }
                    // Looks up the row whose uz_id equals the selected EditValue in the bound
                    // table.
                    DataRow wierszKlucz = ((DataRowView)frintUzytkownik.Properties.GetDataSourceRowByKeyValue(frintUzytkownik.EditValue)).Row;
                    if (wierszKlucz["uz_haslo"].ToString() == haslo.ToString())
                    {
                        Cl_Wspolna.vrsUzytkownikId = Convert.ToInt32(wierszKlucz["uz_id"]);
                        Cl_Wspolna.vrsUzytkownikNazwa = wierszKlucz["uz_imie"].ToString() + " " + wierszKlucz["uz_nazwisko"].ToString();
                        // Stores the typed text, not the XOR-ed form.
                        Cl_Wspolna.vrsUzytkownikHaslo = frtxtHaslo.Text;
                        Cl_Wspolna.vrsUzytkownikTyp = Convert.ToByte(wierszKlucz["uz_up_id"]);
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Cl_Wspolna.Komunikat("Hasło jest nieprawidłowe");
                        proba++;
                    }
                    // Checked after every attempt, but proba only grows on a wrong password, so
                    // the third mismatch ends the application.
                    if (proba == 3)
                    {
                        Application.Exit();
                    }
                }
                catch (Exception exc)
                {
                    Cl_Wspolna.Blad(exc.Message);
                }
            }
            else
            {
                Cl_Wspolna.Ostrzezenie("Wybierz użytkownika z listy");
            }
        }

        private void ZalogujPrzezSfere()
        {
            //ustawiam dane logowania
            if (frbitOperator.Checked)
            {
                //operator
                string h = queriesTableAdapter.ParametrPobierz("pa_operator");
                // The operator password is read from the parameter at each attempt and compared
                // with the trimmed input.
                if (frtxtHaslo.Text.Trim() == h)
                {
                    // Operator logins use id 0 and always get full rights.
                    Cl_Wspolna.vrsUzytkownikId = 0;
                    Cl_Wspolna.uzytkownikUprawnienia = true;
                    Cl_Wspolna.vrsUzytkownikNazwa = "Operator";
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    Cl_Wspolna.Blad("Hasło jest nieprawidłowe");
                    proba++;
                }
                if (proba == 3)
                {
                    Application.Exit();
                }
            }
            else
            {
                if (frintUzytkownik.EditValue != null)
                {
                    try
                    {
                        InsERT.Dodatki dod = new InsERT.Dodatki();

                        string szyfr = string.Empty;
                        // An empty or blank password leaves szyfr empty, so it is compared as an
                        // empty string without calling Szyfruj.
                        if (frtxtHaslo.Text.Trim().Length > 0)
                        {
                            szyfr = dod.Szyfruj(frtxtHaslo.Text);
                        }

                        // Maps the list row to the Subiekt user through uz_idsub; for uz_idsub 5
                        // the filter becomes "uz_id=5".
                        SubiektDataSet1.zzs_rlh_UzytkownikListaRow wiersz = subiektDataSet.zzs_rlh_UzytkownikLista.FindByuz_id((int)frintUzytkownik.EditValue);
                        // If no active pd_Uzytkownik row matches, [0] throws and the catch reports
                        // it through Blad.
                        DataRow r = uzytkownicy.Select("uz_id=" + wiersz.uz_idsub.ToString())[0];
                        if (dod.SzyfrySaRowne(szyfr, r["uz_haslo"].ToString().Trim()))
                        {
                            Cl_Wspolna.vrsUzytkownikId = Convert.ToInt32(r["uz_Id"]);
                            Cl_Wspolna.vrsUzytkownikNazwa = r["uz_nazwisko"].ToString();
                            Cl_Wspolna.vrsUzytkownikHaslo = frtxtHaslo.Text;
                            Cl_Wspolna.vrsUzytkownikNazwaSub = r["uz_nazwisko"].ToString();
                            Cl_Wspolna.vrsUzytkownikHasloSub = frtxtHaslo.Text;
                            // Rights come from the list table row, not from pd_Uzytkownik.
                            Cl_Wspolna.uzytkownikUprawnienia = wiersz.uz_prawa;
                            DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            Cl_Wspolna.Blad("Hasło jest nieprawidłowe");
                            proba++;
                        }
                        if (proba == 3)
                        {
                            Application.Exit();
                        }
                    }
                    catch (Exception exc)
                    {
                        Cl_Wspolna.Blad(exc.Message);
                    }
                }
                else
                {
                    Cl_Wspolna.Ostrzezenie("Wybierz użytkownika z listy");
                }
            }
        }

        private void frbitOperator_CheckedChanged(object sender, EventArgs e)
        {
            if (frbitOperator.Checked)
            {
                //wszyscy Subiektowi
                zzs_rlh_UzytkownikListaTableAdapter.Fill(subiektDataSet.zzs_rlh_UzytkownikLista, true);
                frintUzytkownik.Enabled = false;
                frintSposobRozl.Enabled = true;
                // Operator mode lets the method be chosen, starting from the last value saved as
                // pa_rozliczenie.
                frintSposobRozl.EditValue = Convert.ToByte(queriesTableAdapter.ParametrPobierz("pa_rozliczenie"));
            }
            else
            {
                //tylko aktywni Subiektowi
                zzs_rlh_UzytkownikListaTableAdapter.Fill(subiektDataSet.zzs_rlh_UzytkownikLista, false);
                frintUzytkownik.Enabled = true;
                frintSposobRozl.EditValue = null;
                frintSposobRozl.Enabled = false;
            }
            zzsrlhUzytkownikListaBindingSource.MoveFirst();
            // Selects the first row again after the refill; with the box checked the
            // EditValueChanged handler does nothing, and with it unchecked it loads that user's
            // settlement data.
            frintUzytkownik.EditValue = ((SubiektDataSet1.zzs_rlh_UzytkownikListaRow)((DataRowView)zzsrlhUzytkownikListaBindingSource.Current).Row).uz_id;
        }

        private void Kontrola()
        {
            vrcBlad = 0;
            epvError.ClearErrors();
            if (frintSposobRozl.EditValue == null)
            {
                // Returns after the first error, so vrcBlad is never above 1.
                epvError.SetError(frintSposobRozl, "Nie wybrano sposobu rozliczania");
                vrcBlad++;
                return;
            }
            // An empty message removes the error icon from the control.
            epvError.SetError(frintSposobRozl, "");
        }

        private void frintUzytkownik_EditValueChanged(object sender, EventArgs e)
        {
            // Only in sfera mode for non-operators; in the other mode the method is picked by
            // hand.
            if (vrcLogowanieRodzaj && !frbitOperator.Checked)
            {
                DevExpress.XtraEditors.LookUpEdit w = (DevExpress.XtraEditors.LookUpEdit)sender;
                // Casts EditValue to int, so a null value here would throw.
                SubiektDataSet1.zzs_rlh_UzytkownikListaRow r = subiektDataSet.zzs_rlh_UzytkownikLista.FindByuz_id((int)w.EditValue);
                if (!r.Isuz_rozliczanieNull())
                {
                    if (r.Isuz_ha_idNull())
                    {
                        Cl_Wspolna.Komunikat("Wybrany użytkownik nie ma jeszcze przypisanego handlowca.\nNależy się zalogować jako Operator i w Administracja->Użytkownicy przypisać użytkownikowi handlowca.");
                    }
                    else
                    {
                        // Fills the disabled method field so Kontrola passes; if this branch is
                        // not reached, the field stays empty and the button refuses to log in.
                        frintSposobRozl.EditValue = r.uz_rozliczanie;
                        Cl_Wspolna.handlowiecId = r.uz_ha_id;
                    }
                }
                else
                {
                    Cl_Wspolna.Komunikat("Wybrany użytkownik nie ma jeszcze przypisanego sposobu rozliczania ani handlowca.\nNależy się zalogować jako Operator i w Administracja->Użytkownicy przypisać użytkownikowi odpowiednie dane.");
                }
            }
        }

        private void btnZaloguj_Click(object sender, EventArgs e)
        {
            Kontrola();
            if (vrcBlad == 0)
            {
                if (!vrcLogowanieRodzaj)
                {
                    ZalogujBezSfery();
                }
                else
                {
                    ZalogujPrzezSfere();
                }
            }
            // Runs after a successful login through either path, storing the chosen method so the
            // next operator login starts from it at 513.
            if (DialogResult == DialogResult.OK && frintSposobRozl.EditValue != null)
            {
                queriesTableAdapter.zzs_rlh_ParametrZapisz("pa_rozliczenie", frintSposobRozl.EditValue.ToString());
            }
        }
    }
}
