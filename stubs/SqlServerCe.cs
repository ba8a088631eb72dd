// Stand-in for System.Data.SqlServerCe (SQL Server Compact, a Windows-only engine that no registry serves):
// only the members Arsiv.cs calls, handing the work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal SqliteConnection Baglanti;
        public SqlCeConnection(string baglantiDizesi) { Baglanti = new SqliteConnection(baglantiDizesi); }
        public ConnectionState State { get { return Baglanti.State; } }
        public void Open() { Baglanti.Open(); }
        public void Close() { Baglanti.Close(); }
    }

    public class SqlCeCommand : IDisposable
    {
        SqliteCommand komut;
        public SqlCeParameterCollection Parameters;
        public SqlCeCommand(string sorgu, SqlCeConnection baglanti)
        {
            komut = new SqliteCommand(sorgu, baglanti.Baglanti);
            Parameters = new SqlCeParameterCollection { Liste = komut.Parameters };
        }
        public SqlCeDataReader ExecuteReader() { return new SqlCeDataReader { Okuyucu = komut.ExecuteReader() }; }
        public int ExecuteNonQuery() { return komut.ExecuteNonQuery(); }
        public void Dispose() { komut.Dispose(); }
    }

    public class SqlCeParameterCollection
    {
        internal SqliteParameterCollection Liste;
        // Like SQL Server Compact, a date given as text is compared as a date.
        public void AddWithValue(string ad, object deger)
        {
            DateTime tarih;
            Liste.AddWithValue(ad, deger is string && DateTime.TryParse((string)deger, out tarih) ? tarih : deger);
        }
    }

    public class SqlCeDataReader
    {
        internal SqliteDataReader Okuyucu;
        public bool Read() { return Okuyucu.Read(); }
        public object this[string sutun] { get { return Okuyucu[sutun]; } }
    }
}
