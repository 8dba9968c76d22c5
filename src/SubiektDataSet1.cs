/*
 * A hand-built typed data set with its table adapters. Each adapter call goes through
 * Procedura.Wykonaj, which opens a new connection from Cl_Wspolna.vrsCiagPolaczenia and runs the
 * named stored procedure with the given name, value pairs. It hands the open command to a callback
 * that reads the result before the connection is disposed. Fill results land in the two tables
 * declared here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using elmeTia;

namespace RozliczenieHandlowcow
{
    /// <summary>
    /// Data of the login window: the settlement methods and the Subiekt users with the program's
    /// settings, filled by the table adapters below.
    /// </summary>
    public class SubiektDataSet1 : DataSet
    {
        public SubiektDataSet1()
        {
            Tables.Add(SposobRozliczania = new SposobRozliczaniaDataTable());
            Tables.Add(zzs_rlh_UzytkownikLista = new zzs_rlh_UzytkownikListaDataTable());
        }

        public SposobRozliczaniaDataTable SposobRozliczania { get; }
        public zzs_rlh_UzytkownikListaDataTable zzs_rlh_UzytkownikLista { get; }

        public class SposobRozliczaniaDataTable : DataTable
        {
            public SposobRozliczaniaDataTable() : base("SposobRozliczania")
            {
                // With roz_id as the key, a fill that returns an id already in the table refreshes
                // that row instead of adding a second one.
                PrimaryKey = new[] { Columns.Add("roz_id", typeof(byte)) };
                Columns.Add("roz_sposob", typeof(string));
            }
        }

        public class zzs_rlh_UzytkownikListaDataTable : DataTable
        {
            public zzs_rlh_UzytkownikListaDataTable() : base("zzs_rlh_UzytkownikLista")
            {
                PrimaryKey = new[] { Columns.Add("uz_id", typeof(int)) };
                Columns.Add("nazwa", typeof(string));
                Columns.Add("uz_idsub", typeof(int));
                Columns.Add("uz_prawa", typeof(bool));
                Columns.Add("uz_rozliczanie", typeof(byte));
                Columns.Add("uz_ha_id", typeof(int));
            }

            /// <summary>
            /// Gives null when no row has this uz_id; Rows.Find relies on the primary key set in
            /// the constructor.
            /// </summary>
            public zzs_rlh_UzytkownikListaRow FindByuz_id(int uz_id)
            {
                return (zzs_rlh_UzytkownikListaRow)Rows.Find(uz_id);
            }

            protected override Type GetRowType()
            {
                return typeof(zzs_rlh_UzytkownikListaRow);
            }

            /// <summary>
            /// Together with GetRowType, this makes NewRow and Fill create
            /// zzs_rlh_UzytkownikListaRow objects, so rows of this table can be cast to that type.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new zzs_rlh_UzytkownikListaRow(builder);
            }
        }

        public class zzs_rlh_UzytkownikListaRow : DataRow
        {
            internal zzs_rlh_UzytkownikListaRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each getter casts the stored value, so reading a column that holds DBNull throws
            /// InvalidCastException; call the Is...Null methods first where the column may be
            /// empty.
            /// </summary>
            public int uz_id { get { return (int)this["uz_id"]; } }
            public int uz_idsub { get { return (int)this["uz_idsub"]; } }
            public bool uz_prawa { get { return (bool)this["uz_prawa"]; } }
            public byte uz_rozliczanie { get { return (byte)this["uz_rozliczanie"]; } }
            public int uz_ha_id { get { return (int)this["uz_ha_id"]; } }

            public bool Isuz_rozliczanieNull() { return IsNull("uz_rozliczanie"); }
            public bool Isuz_ha_idNull() { return IsNull("uz_ha_id"); }
        }
    }
}

namespace RozliczenieHandlowcow.SubiektDataSet1TableAdapters
{
    /// <summary>
    /// Runs one of the program's stored procedures on the podmiot of Cl_Wspolna.vrsCiagPolaczenia,
    /// with its parameters given as name, value pairs.
    /// </summary>
    static class Procedura
    {
        public static T Wykonaj<T>(string nazwa, Func<SqlCommand, T> akcja, params object[] parametry)
        {
            using (SqlConnection polaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
            {
                SqlCommand polecenie = new SqlCommand(nazwa, polaczenie);
                polecenie.CommandType = CommandType.StoredProcedure;
                for (int i = 0; i < parametry.Length; i += 2)
                    polecenie.Parameters.AddWithValue((string)parametry[i], parametry[i + 1]);
                polaczenie.Open();
                // akcja must read the whole result inside the callback, because the using block
                // closes the connection as soon as the callback returns.
                return akcja(polecenie);
            }
        }

        public static int Wypelnij(DataTable tabela, bool wyczysc, string nazwa, params object[] parametry)
        {
            // Without clearing, old rows stay and keyed rows are refreshed; the result is the
            // number of rows Fill added or refreshed.
            if (wyczysc) tabela.Clear();
            return Wykonaj(nazwa, polecenie => new SqlDataAdapter(polecenie).Fill(tabela), parametry);
        }
    }

    public class SposobRozliczaniaTableAdapter
    {
        public bool ClearBeforeFill { get; set; }

        /// <summary>All settlement methods when wszystkie is true, otherwise the active ones.</summary>
        public int Fill(SubiektDataSet1.SposobRozliczaniaDataTable dataTable, bool wszystkie)
        {
            return Procedura.Wypelnij(dataTable, ClearBeforeFill, "zzs_rlh_SposobRozliczaniaLista", "@wszystkie", wszystkie);
        }
    }

    public class zzs_rlh_UzytkownikListaTableAdapter
    {
        public bool ClearBeforeFill { get; set; }

        /// <summary>All Subiekt users when wszyscy is true, otherwise the active ones.</summary>
        public int Fill(SubiektDataSet1.zzs_rlh_UzytkownikListaDataTable dataTable, bool wszyscy)
        {
            return Procedura.Wypelnij(dataTable, ClearBeforeFill, "zzs_rlh_UzytkownikLista", "@wszyscy", wszyscy);
        }
    }

    public class QueriesTableAdapter
    {
        public string ParametrPobierz(string nazwa)
        {
            // ExecuteScalar gives the first column of the first row; no row, or a null value,
            // becomes an empty string through Convert.ToString.
            return Procedura.Wykonaj("zzs_rlh_ParametrPobierz", polecenie => Convert.ToString(polecenie.ExecuteScalar()), "@nazwa", nazwa);
        }

        public int zzs_rlh_ParametrZapisz(string nazwa, string wartosc)
        {
            // Returns the procedure's rows-affected count, which is -1 when the procedure sets
            // NOCOUNT on.
            return Procedura.Wykonaj("zzs_rlh_ParametrZapisz", polecenie => polecenie.ExecuteNonQuery(), "@nazwa", nazwa, "@wartosc", wartosc);
        }
    }
}
