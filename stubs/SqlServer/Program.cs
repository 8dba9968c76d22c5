// Stand-in for Microsoft SQL Server: a small TDS 7.4 server on 127.0.0.1 (port from the first
// argument, 1433 if none) that hands every SQL batch and procedure call to PostgreSQL. The login
// and password of the TDS login open a PostgreSQL connection to the database of the login, on the
// host and port of the PGHOST and PGPORT settings (localhost:5432 if unset).
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;

TcpListener nasluch = new(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 1433);
nasluch.Start();
while (true)
{
    TcpClient klient = nasluch.AcceptTcpClient();
    new Thread(() => new Sesja(klient).Obsluz()) { IsBackground = true }.Start();
}

class Sesja(TcpClient klient)
{
    readonly NetworkStream strumien = klient.GetStream();
    readonly MemoryStream wyjscie = new();
    BinaryWriter w => new(wyjscie, Encoding.Unicode, true);
    NpgsqlConnection? pg;

    public void Obsluz()
    {
        try
        {
            while (true)
            {
                (byte typ, byte[] d) = Czytaj();
                try
                {
                    // Only these four message types get a reply; any other message, including an
                    // attention, gets nothing back, whereas SQL Server answers an attention with a
                    // DONE token.
                    switch (typ)
                    {
                        case 0x12: Prelogin(); break;
                        case 0x10: Login(d); break;
                        case 0x01: Wykonaj(Encoding.Unicode.GetString(d, BitConverter.ToInt32(d), d.Length - BitConverter.ToInt32(d)), [], false); break;
                        case 0x03: Rpc(d); break;
                    }
                }
                catch (NotSupportedException e)
                {
                    Blad(50000, 16, e.Message);
                    Done(0xFD, 2, 0);
                }
                Wyslij();
            }
        }
        catch (IOException) { }
        finally { pg?.Dispose(); klient.Dispose(); }
    }

    // One TDS message: the packets up to the one marked end of message.
    (byte, byte[]) Czytaj()
    {
        MemoryStream dane = new();
        byte[] naglowek = new byte[8];
        do
        {
            strumien.ReadExactly(naglowek);
            byte[] tresc = new byte[(naglowek[2] << 8 | naglowek[3]) - 8];
            strumien.ReadExactly(tresc);
            dane.Write(tresc);
        } while ((naglowek[1] & 1) == 0);
        return (naglowek[0], dane.ToArray());
    }

    void Wyslij()
    {
        byte[] dane = wyjscie.ToArray();
        wyjscie.SetLength(0);
        for (int poz = 0, nr = 1; poz < dane.Length; poz += 4088, nr++)
        {
            int dl = Math.Min(4088, dane.Length - poz);
            strumien.Write([4, (byte)(poz + dl == dane.Length ? 1 : 0), (byte)((dl + 8) >> 8), (byte)(dl + 8), 0, 0, (byte)nr, 0]);
            strumien.Write(dane, poz, dl);
        }
    }

    // Encryption not supported (2), so the login comes in the clear.
    void Prelogin()
    {
        byte[][] opcje = [[15, 0, 0x07, 0xD0, 0, 0], [2], [0], [0]];
        byte[] kody = [0, 1, 2, 4];
        int przesuniecie = kody.Length * 5 + 1;
        for (int i = 0; i < kody.Length; i++)
        {
            wyjscie.Write([kody[i], (byte)(przesuniecie >> 8), (byte)przesuniecie, 0, (byte)opcje[i].Length]);
            przesuniecie += opcje[i].Length;
        }
        wyjscie.WriteByte(0xFF);
        foreach (byte[] o in opcje) wyjscie.Write(o);
    }

    void Login(byte[] d)
    {
        string Pole(int poz) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, poz), BitConverter.ToUInt16(d, poz + 2) * 2);
        byte[] haslo = d.AsSpan(BitConverter.ToUInt16(d, 44), BitConverter.ToUInt16(d, 46) * 2).ToArray();
        for (int i = 0; i < haslo.Length; i++)
        {
            int b = haslo[i] ^ 0xA5;
            haslo[i] = (byte)(b << 4 | b >> 4);
        }
        string login = Pole(40), baza = Pole(68);
        try
        {
            pg = new NpgsqlConnection(new NpgsqlConnectionStringBuilder
            {
                Host = Environment.GetEnvironmentVariable("PGHOST") ?? "localhost",
                Port = int.Parse(Environment.GetEnvironmentVariable("PGPORT") ?? "5432"),
                Username = login,
                Password = Encoding.Unicode.GetString(haslo),
                Database = baza.Length > 0 ? baza : login,
            }.ConnectionString);
            pg.Open();
        }
        catch (Exception e)
        {
            // Any failure to open the PostgreSQL connection, such as an unreachable host, is
            // reported as login error 18456 with the PostgreSQL message appended.
            Blad(18456, 14, $"Login failed for user '{login}'. {e.Message}");
            Done(0xFD, 2, 0);
            return;
        }
        Token(0xE3, t => { t.Write((byte)1); Tekst8(t, pg.Database); Tekst8(t, "master"); });
        Token(0xE3, t => { t.Write((byte)7); t.Write((byte)5); t.Write(Sortowanie); t.Write((byte)0); });
        Token(0xAD, t => { t.Write((byte)1); t.Write([0x74, 0, 0, 4]); Tekst8(t, "Microsoft SQL Server"); t.Write([15, 0, 7, 208]); });
        Done(0xFD, 0, 0);
    }

    static readonly byte[] Sortowanie = [0x09, 0x04, 0xD0, 0x00, 0x34];

    // A procedure call: sp_executesql (id 10) runs its statement, any other name is run as a function.
    void Rpc(byte[] d)
    {
        int p = BitConverter.ToInt32(d), dl = BitConverter.ToUInt16(d, p);
        string nazwa = dl == 0xFFFF ? (BitConverter.ToUInt16(d, p + 2) == 10 ? "sp_executesql" : "") : Encoding.Unicode.GetString(d, p + 2, dl * 2);
        p += 2 + (dl == 0xFFFF ? 2 : dl * 2) + 2;
        List<NpgsqlParameter> parametry = [];
        while (p < d.Length)
        {
            string nazwaParametru = Encoding.Unicode.GetString(d, p + 1, d[p] * 2).TrimStart('@');
            p += 1 + d[p] * 2 + 1;
            parametry.Add(new NpgsqlParameter(nazwaParametru, Wartosc(d, ref p) ?? DBNull.Value));
        }
        // The second sp_executesql argument is skipped, so the declared parameter types are not
        // used and each parameter's type comes from its value alone.
        if (nazwa == "sp_executesql")
            Wykonaj((string)parametry[0].Value!, parametry.Skip(2).ToList(), true);
        else
            Wykonaj($"select * from {nazwa}({string.Join(", ", parametry.Select(x => "@" + x.ParameterName))})", parametry, true);
    }

    static object? Wartosc(byte[] d, ref int p)
    {
        byte typ = d[p++];
        if (typ is 0x26 or 0x68)
        {
            int dl = d[p + 1];
            p += 2 + dl;
            return dl == 0 ? null : typ == 0x68 ? d[p - 1] != 0 : dl switch
            {
                1 => (short)d[p - 1],
                2 => BitConverter.ToInt16(d, p - 2),
                4 => BitConverter.ToInt32(d, p - 4),
                _ => BitConverter.ToInt64(d, p - 8),
            };
        }
        // Only integer, bit and length-limited Unicode string parameters are read; any other type
        // fails the whole call with error 50000, where SQL Server would accept it.
        if (typ != 0xE7 || BitConverter.ToUInt16(d, p) == 0xFFFF) throw new NotSupportedException($"Parameter type 0x{typ:X2} is not supported.");
        int dlugosc = BitConverter.ToUInt16(d, p + 7);
        p += 9 + (dlugosc == 0xFFFF ? 0 : dlugosc);
        return dlugosc == 0xFFFF ? null : Encoding.Unicode.GetString(d, p - dlugosc, dlugosc);
    }

    void Wykonaj(string sql, List<NpgsqlParameter> parametry, bool rpc)
    {
        byte koniec = (byte)(rpc ? 0xFE : 0xFD);
        try
        {
            using NpgsqlCommand polecenie = new(sql, pg);
            polecenie.Parameters.AddRange(parametry.ToArray());
            using NpgsqlDataReader czytnik = polecenie.ExecuteReader();
            do
            {
                if (czytnik.FieldCount == 0 || czytnik.GetDataTypeName(0) == "void") continue;
                Type[] typy = Enumerable.Range(0, czytnik.FieldCount).Select(czytnik.GetFieldType).ToArray();
                BinaryWriter t = w;
                t.Write((byte)0x81);
                t.Write((ushort)typy.Length);
                for (int i = 0; i < typy.Length; i++)
                {
                    t.Write(0);
                    t.Write((ushort)1);
                    // Result columns are described only as integers, bit or 8000-length Unicode
                    // text; every other PostgreSQL type, dates and decimals included, is sent as
                    // invariant-culture text, where SQL Server would send the column's own type.
                    int dl = Dlugosc(typy[i]);
                    if (dl > 0) t.Write([(byte)(typy[i] == typeof(bool) ? 0x68 : 0x26), (byte)dl]);
                    else { t.Write((byte)0xE7); t.Write((ushort)8000); t.Write(Sortowanie); }
                    Tekst8(t, czytnik.GetName(i));
                }
                long wiersze = 0;
                for (; czytnik.Read(); wiersze++)
                {
                    t.Write((byte)0xD1);
                    for (int i = 0; i < typy.Length; i++)
                    {
                        object v = czytnik.GetValue(i);
                        int dl = Dlugosc(typy[i]);
                        if (v is DBNull) { if (dl > 0) t.Write((byte)0); else t.Write((ushort)0xFFFF); }
                        else if (dl > 0) { t.Write((byte)dl); t.Write(BitConverter.GetBytes(Convert.ToInt64(v)), 0, dl); }
                        else { byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture)!); t.Write((ushort)b.Length); t.Write(b); }
                    }
                }
                Done((byte)(rpc ? 0xFF : 0xFD), 0x11, wiersze);
            } while (czytnik.NextResult());
            czytnik.Close();
            Done(koniec, (ushort)(czytnik.RecordsAffected >= 0 ? 0x10 : 0), Math.Max(0, czytnik.RecordsAffected));
        }
        catch (Exception e)
        {
            Blad(50000, 16, e is PostgresException pe ? pe.MessageText : e.Message);
            Done(koniec, 2, 0);
        }
    }

    static int Dlugosc(Type typ) => typ == typeof(short) ? 2 : typ == typeof(int) ? 4 : typ == typeof(long) ? 8 : typ == typeof(bool) ? 1 : 0;

    void Blad(int numer, byte klasa, string tekst) => Token(0xAA, t =>
    {
        t.Write(numer);
        t.Write([1, klasa]);
        t.Write((ushort)tekst.Length);
        t.Write(Encoding.Unicode.GetBytes(tekst));
        Tekst8(t, "SqlServer");
        Tekst8(t, "");
        t.Write(1);
    });

    void Done(byte token, ushort status, long wiersze)
    {
        BinaryWriter t = w;
        t.Write(token);
        t.Write(status);
        t.Write((ushort)0);
        t.Write(wiersze);
    }

    void Token(byte typ, Action<BinaryWriter> tresc)
    {
        MemoryStream bufor = new();
        tresc(new BinaryWriter(bufor, Encoding.Unicode));
        BinaryWriter t = w;
        t.Write(typ);
        t.Write((ushort)bufor.Length);
        t.Write(bufor.ToArray());
    }

    static void Tekst8(BinaryWriter t, string tekst)
    {
        t.Write((byte)tekst.Length);
        t.Write(Encoding.Unicode.GetBytes(tekst));
    }
}
