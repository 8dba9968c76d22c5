// Stand-in for InsERT's Dodatki library: Subiekt's password cipher, replaced by a cipher of its own
// (each character shifted by its position, XOR-ed and written as four hex digits).
using System.Text;

namespace InsERT
{
    public class Dodatki
    {
        public string Szyfruj(string haslo)
        {
            StringBuilder szyfr = new StringBuilder();
            for (int i = 0; i < haslo.Length; i++)
                szyfr.Append(((haslo[i] + 7 * i) ^ 0x5A3C).ToString("X4"));
            return szyfr.ToString();
        }

        public bool SzyfrySaRowne(string szyfr1, string szyfr2)
        {
            return string.Equals(szyfr1, szyfr2, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
