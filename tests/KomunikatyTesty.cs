using System.Windows.Forms;
using elmeTia;
using Xunit;

namespace Testy
{
    public class KomunikatyTesty
    {
        [Fact]
        public void PytanieJestPrawdaTylkoDlaTak()
        {
            bool tak = false, nie = true;
            Assert.Equal(new[] { Cl_Wspolna.vrsProgramNazwa + "|Question|Czy zapisać?" },
                Okna.Obsluz(() => tak = Cl_Wspolna.Pytanie("Czy zapisać?"), DialogResult.Yes));
            Okna.Obsluz(() => nie = Cl_Wspolna.Pytanie("Czy zapisać?"), DialogResult.No);
            Assert.True(tak);
            Assert.False(nie);
        }
    }
}
