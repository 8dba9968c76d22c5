using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Testy
{
    /// <summary>
    /// Answers the windows that open while an action runs, from a timer on the UI thread, the way a
    /// user would: message boxes with the given button (their caption, icon and text are returned),
    /// other windows through inneOkno.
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
                foreach (Form okno in Application.OpenForms.Cast<Form>().Where(f => f.Visible && obsluzone.Add(f)).ToList())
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
    }
}
