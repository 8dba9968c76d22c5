using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using elmeTia;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Testy
{
    /// <summary>
    /// Answers the windows that open while an action runs, from a timer on the UI thread, the way a
    /// user would: message boxes with the given button (their caption, icon and text are returned),
    /// other windows through inneOkno. Private members of the forms are reached by reflection.
    /// </summary>
    static class Okna
    {
        public static List<string> Obsluz(Action dzialanie, DialogResult odpowiedz = DialogResult.OK, Action<Form> inneOkno = null)
        {
            List<string> komunikaty = new List<string>();
            HashSet<Form> obsluzone = new HashSet<Form>();
            Timer zegar = new Timer { Interval = 50 };
            zegar.Tick += (s, e) =>
            {
                Form okno = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (okno != null && obsluzone.Add(okno))
                {
                    if (okno.Tag is MessageBoxIcon)
                    {
                        komunikaty.Add(okno.Text + "|" + okno.Tag + "|" + okno.Controls.OfType<Label>().First().Text);
                        okno.BeginInvoke((Action)(() => okno.Controls.OfType<Button>().First(b => b.DialogResult == odpowiedz).PerformClick()));
                    }
                    else if (inneOkno != null)
                    {
                        okno.BeginInvoke((Action)(() => inneOkno(okno)));
                    }
                }
            };
            zegar.Start();
            try
            {
                dzialanie();
            }
            finally
            {
                zegar.Dispose();
            }
            return komunikaty;
        }

        public static T Pole<T>(object obiekt, string nazwa)
        {
            return (T)obiekt.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obiekt);
        }

        public static void Wywolaj(object obiekt, string nazwa, params object[] argumenty)
        {
            obiekt.GetType().GetMethod(nazwa, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(obiekt, argumenty);
        }

        public static string Podmiot { get { return ConfigurationManager.ConnectionStrings["Podmiot"].ConnectionString; } }

        /// <summary>Runs the program's scripts and SQL on the sample podmiot and makes it the current one.</summary>
        public static void Baza(params string[] polecenia)
        {
            Cl_Wspolna.vrsCiagPolaczenia = Podmiot;
            using (SqlConnection polaczenie = new SqlConnection(Podmiot))
            {
                polaczenie.Open();
                foreach (string sql in Cl_Wspolna.vrsPliki.Select(p => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, p))).Concat(polecenia))
                {
                    new SqlCommand(sql, polaczenie).ExecuteNonQuery();
                }
            }
        }
    }
}
