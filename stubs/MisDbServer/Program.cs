// MisDbServer: a stand-in for SQL Server that speaks TDS 7.4 and runs statements on SQLite, for local runs and tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace MisDbServer
{
    enum Ty { Int4, Int8, Bit, Float, Decimal, DateTime, NVarChar, NVarCharMax }

    /// <summary>The outcome of one statement: a result set (Names != null), a row count, or an error.</summary>
    class Result
    {
        public string[] Names; public Ty[] Types; public List<object[]> Rows;
        public int Count = -1; public ushort CurCmd; public string Error;
    }

    static class Program
    {
        static SqliteConnection db;
        /// <summary>
        /// Statements from every client run one at a time under this lock on a single shared SQLite
        /// connection, unlike SQL Server, which runs sessions concurrently, each with its own
        /// transaction.
        /// </summary>
        static readonly object gate = new object();
        static readonly bool trace = Environment.GetEnvironmentVariable("MISDB_TRACE") == "1";

        static int Main(string[] args)
        {
            if (args.Length != 3) { Console.Error.WriteLine("usage: MisDbServer <port> <database-file> <schema.sql>"); return 2; }
            int port = int.Parse(args[0]);
            bool fresh = !File.Exists(args[1]);
            db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = args[1] }.ToString());
            db.Open();
            if (fresh)
            {
                var script = File.ReadAllText(args[2]);
                Exec("BEGIN", null);
                foreach (var chunk in Regex.Split(script, @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    foreach (var r in Run(chunk, new Dictionary<string, object>()))
                        if (r.Error != null)
                        {
                            Console.Error.WriteLine("MisDbServer: schema script failed: " + r.Error);
                            db.Close(); SqliteConnection.ClearAllPools(); File.Delete(args[1]);
                            return 1;
                        }
                Exec("COMMIT", null);
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("MisDbServer listening on 127.0.0.1:" + port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                Task.Run(() => new Tds(client).Serve());
            }
        }

        static SqliteDataReader Exec(string sql, Dictionary<string, object> prms)
        {
            var cmd = db.CreateCommand();
            cmd.CommandText = sql;
            if (prms != null) foreach (var p in prms) cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            if (prms == null) { cmd.ExecuteNonQuery(); return null; }
            return cmd.ExecuteReader();
        }

        /// <summary>Runs a batch (or the text of sp_executesql) with its parameters, keyed by
        /// lower-case name with '@'. Values are already SQLite-ready (string, long, double, byte[], null).
        /// Stops at the first error, whose Result is the last one.</summary>
        public static List<Result> Run(string sql, Dictionary<string, object> prms)
        {
            var textParams = new HashSet<string>(prms.Where(p => p.Value is string).Select(p => p.Key));
            var results = new List<Result>();
            lock (gate)
            {
                foreach (var stmt in TSql.Split(sql))
                {
                    string text = null;
                    try
                    {
                        text = TSql.Rewrite(stmt, textParams);
                        if (trace) Console.Error.WriteLine("SQL> " + (text ?? "(no-op) " + string.Concat(stmt.Select(t => t.S)).Trim()));
                        if (text == null) { results.Add(new Result()); continue; }
                        results.Add(Query(text, prms));
                    }
                    catch (Exception e)
                    {
                        string msg = e is SqliteException se ? se.Message : e.GetType().Name + ": " + e.Message;
                        Console.Error.WriteLine("MisDbServer: " + msg + "\n  in: " + (text ?? string.Concat(stmt.Select(t => t.S))));
                        results.Add(new Result { Error = msg });
                        break;
                    }
                }
            }
            return results;
        }

        static Result Query(string sql, Dictionary<string, object> prms)
        {
            var res = new Result();
            using (var r = Exec(sql, prms))
            {
                if (r.FieldCount > 0)
                {
                    int n = r.FieldCount;
                    res.Names = Enumerable.Range(0, n).Select(r.GetName).ToArray();
                    var decl = new string[n];
                    res.Rows = new List<object[]>();
                    while (r.Read())
                    {
                        if (res.Rows.Count == 0) for (int i = 0; i < n; i++) decl[i] = r.GetDataTypeName(i);
                        var row = new object[n];
                        for (int i = 0; i < n; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                        res.Rows.Add(row);
                    }
                    if (res.Rows.Count == 0) for (int i = 0; i < n; i++) try { decl[i] = r.GetDataTypeName(i); } catch { }
                    res.Types = new Ty[n];
                    // Each column's type is worked out from SQLite's declared type and the
                    // returned values, so the same column can go out with a different type
                    // depending on its data, unlike SQL Server, which always reports the column's
                    // declared type.
                    for (int i = 0; i < n; i++) res.Types[i] = Decide(decl[i], res.Rows, i);
                    res.Count = res.Rows.Count;
                    res.CurCmd = 0xC1;
                }
                while (r.NextResult()) { }
                string kw = sql.TrimStart().Split(' ', '\n', '\t', '\r')[0].ToUpperInvariant();
                if (res.Names == null && (kw == "INSERT" || kw == "UPDATE" || kw == "DELETE"))
                {
                    res.Count = r.RecordsAffected;
                    res.CurCmd = kw == "INSERT" ? (ushort)0xC3 : kw == "DELETE" ? (ushort)0xC4 : (ushort)0xC5;
                }
            }
            return res;
        }

        /// <summary>The TDS type of column i: from the declared type when SQLite knows one and every
        /// value fits it, else from the values. Converts the values in place. Microsoft.Data.Sqlite
        /// reports an expression's type from its first value (INTEGER, REAL, TEXT; BLOB for NULL),
        /// which the value check then confirms or overrules.</summary>
        static Ty Decide(string decl, List<object[]> rows, int i)
        {
            Ty? t = null;
            string d = (decl ?? "").ToLowerInvariant();
            if (decl != null && decl != "BLOB")
            {
                if (d.Contains("bigint")) t = Ty.Int8;
                else if (d.Contains("int")) t = Ty.Int4;
                else if (d == "bit") t = Ty.Bit;
                else if (d.Contains("date") || d.Contains("time")) t = Ty.DateTime;
                else if (d.Contains("dec") || d.Contains("num")) t = Ty.Decimal;
                else if (d.Contains("float") || d.Contains("real") || d.Contains("money") || d.Contains("doub")) t = Ty.Float;
                else if (d.Contains("char") || d.Contains("text") || d.Contains("clob")) t = Ty.NVarChar;
            }
            if (t == Ty.Int4 && rows.Any(r => r[i] is long l && (l > int.MaxValue || l < int.MinValue))) t = Ty.Int8;
            if (t == null || !rows.All(r => Convert(t.Value, r[i], out _)))
            {
                var vals = rows.Select(r => r[i]).Where(v => v != null).ToList();
                if (vals.Count > 0 && vals.All(v => v is long))
                    t = vals.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? Ty.Int4 : Ty.Int8;
                else if (vals.Count > 0 && vals.All(v => v is long || v is double)) t = Ty.Float;
                else t = Ty.NVarChar;
            }
            if (t == Ty.NVarChar && rows.Any(r => r[i] is string s && s.Length > 4000)) t = Ty.NVarCharMax;
            foreach (var r in rows) { Convert(t.Value, r[i], out var v); r[i] = v; }
            // Decimal values are held as double, so they keep only double precision, and a
            // magnitude of 1e16 or more sends the whole column as float; SQL Server keeps decimals
            // exact.
            if (t == Ty.Decimal && rows.Any(r => r[i] is double x && Math.Abs(x) >= 1e16)) t = Ty.Float;
            return t.Value;
        }

        static readonly string[] DateFormats = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy/M/d H:mm:ss", "yyyy/M/d", "yyyy-M-d H:mm:ss", "yyyy-M-d" };

        /// <summary>Converts a SQLite value to what the TDS writer sends for type t.</summary>
        static bool Convert(Ty t, object v, out object o)
        {
            o = null;
            if (v == null) return true;
            var inv = CultureInfo.InvariantCulture;
            string s = v as string;
            bool blank = s != null && s.Trim().Length == 0;
            switch (t)
            {
                case Ty.Int4:
                case Ty.Int8:
                    if (v is long) { o = v; return true; }
                    if (v is double dd && dd == Math.Floor(dd)) { o = (long)dd; return true; }
                    if (blank) { o = 0L; return true; }
                    if (s != null && long.TryParse(s.Trim(), NumberStyles.Integer, inv, out var l)) { o = l; return true; }
                    return false;
                case Ty.Bit:
                    if (v is long || v is double) { o = System.Convert.ToDouble(v) != 0; return true; }
                    if (blank) { o = false; return true; }
                    if (s != null && bool.TryParse(s.Trim(), out var b)) { o = b; return true; }
                    if (s == "1" || s == "0") { o = s == "1"; return true; }
                    return false;
                case Ty.Decimal:
                case Ty.Float:
                    if (v is long || v is double) { o = System.Convert.ToDouble(v); return true; }
                    if (blank) { o = 0.0; return true; }
                    if (s != null && double.TryParse(s.Trim(), NumberStyles.Float, inv, out var f)) { o = f; return true; }
                    return false;
                case Ty.DateTime:
                    if (blank) { o = new DateTime(1900, 1, 1); return true; }
                    if (s != null && (DateTime.TryParseExact(s.Trim(), DateFormats, inv, DateTimeStyles.None, out var dt) ||
                        DateTime.TryParse(s, inv, DateTimeStyles.None, out dt)) && dt.Year >= 1753) { o = dt; return true; }
                    return false;
                default:
                    // A BLOB value goes out as text, 0x followed by its hex digits, where SQL
                    // Server would send binary data.
                    o = v is double x ? x.ToString("R", inv) : v is byte[] bytes ? "0x" + System.Convert.ToHexString(bytes)
                        : System.Convert.ToString(v, inv);
                    return true;
            }
        }
    }
}
