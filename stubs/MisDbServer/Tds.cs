// The TDS 7.4 side: packets, PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql, attention, and the
// tokens that carry results back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace MisDbServer
{
    class Tds
    {
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static int nextSpid = 51;

        readonly TcpClient client;
        readonly Stream net;
        readonly int spid = System.Threading.Interlocked.Increment(ref nextSpid);
        BinaryWriter w;
        MemoryStream buf;

        public Tds(TcpClient c) { client = c; c.NoDelay = true; net = c.GetStream(); }

        public void Serve()
        {
            try
            {
                while (true)
                {
                    var (type, data) = ReadMessage();
                    if (data == null) break;
                    buf = new MemoryStream(); w = new BinaryWriter(buf, Encoding.Unicode);
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(); break;
                        case 0x01: Batch(data); break;
                        case 0x03: Rpc(data); break;
                        // Attention is answered only with a DONE carrying the attention bit 0x20.
                        // Requests run to the end before the next message is read, so nothing is
                        // cancelled as a real server would cancel a running request.
                        case 0x06: Done(0xFD, 0x20, 0, 0); break;
                        case 0x0E: Done(0xFD, 0, 0, 0); break; // transaction requests: statements autocommit
                        default: Error("unsupported TDS message type 0x" + type.ToString("X2")); Done(0xFD, 0x02, 0, 0); break;
                    }
                    Send();
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is EndOfStreamException) { }
            catch (Exception e) { Console.Error.WriteLine("MisDbServer: connection failed: " + e); }
            finally { client.Close(); }
        }

        (byte, byte[]) ReadMessage()
        {
            var msg = new MemoryStream();
            byte type = 0;
            var h = new byte[8];
            while (true)
            {
                if (!Fill(h, 8)) return (0, null);
                type = h[0];
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8];
                if (!Fill(body, body.Length)) return (0, null);
                msg.Write(body, 0, body.Length);
                if ((h[1] & 0x01) != 0) return (type, msg.ToArray());
            }
        }

        bool Fill(byte[] b, int n)
        {
            for (int off = 0; off < n;)
            {
                int r = net.Read(b, off, n - off);
                if (r <= 0) return false;
                off += r;
            }
            return true;
        }

        void Send()
        {
            var data = buf.ToArray();
            int max = PacketSize - 8, id = 1;
            for (int off = 0; off == 0 || off < data.Length; off += max, id++)
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var p = new byte[n + 8];
                p[0] = 0x04; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[4] = (byte)(spid >> 8); p[5] = (byte)spid; p[6] = (byte)id;
                Array.Copy(data, off, p, 8, n);
                net.Write(p, 0, p.Length);
                if (last) break;
            }
            net.Flush();
        }

        // ---- writing helpers ----
        void U16(int v) => w.Write((ushort)v);
        void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        void UsVarChar(string s) { U16(s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        /// <summary>Writes a token whose body starts with a 2-byte length, filled in afterwards.</summary>
        void Sized(byte token, Action body)
        {
            w.Write(token);
            long at = buf.Position; U16(0);
            body();
            long end = buf.Position;
            buf.Position = at; U16((int)(end - at - 2)); buf.Position = end;
        }

        void Done(byte token, int status, int curCmd, long count)
        {
            w.Write(token); U16(status); U16(curCmd); w.Write(count);
        }

        void Error(string msg)
        {
            Sized(0xAA, () =>
            {
                // Every error carries number 50000, state 1 and class 16 whatever its cause, while
                // a real server sends the specific number and severity of each error.
                w.Write(50000); w.Write((byte)1); w.Write((byte)16);
                UsVarChar(msg.Length > 4000 ? msg.Substring(0, 4000) : msg);
                BVarChar("MisDbServer"); BVarChar(""); w.Write(1);
            });
        }

        void PreLogin()
        {
            // options: VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS; then the terminator.
            var opts = new (byte id, byte[] val)[]
            {
                (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
                (3, new byte[0]), (4, new byte[] { 0 }),
            };
            int off = opts.Length * 5 + 1;
            foreach (var o in opts)
            {
                w.Write(o.id); w.Write((byte)(off >> 8)); w.Write((byte)off);
                w.Write((byte)(o.val.Length >> 8)); w.Write((byte)o.val.Length);
                off += o.val.Length;
            }
            w.Write((byte)0xFF);
            foreach (var o in opts) w.Write(o.val);
        }

        /// <summary>
        /// The LOGIN7 body is never read, so any user name and password are accepted and the
        /// database named in the request is ignored. The reply always reports MisDB as the current
        /// database, where a real server checks the login and switches to the requested database.
        /// </summary>
        void Login()
        {
            Sized(0xE3, () => { w.Write((byte)1); BVarChar("MisDB"); BVarChar("master"); });
            Sized(0xE3, () => { w.Write((byte)7); w.Write((byte)5); w.Write(Collation); w.Write((byte)0); });
            Sized(0xE3, () => { w.Write((byte)4); BVarChar(PacketSize.ToString()); BVarChar(PacketSize.ToString()); });
            Sized(0xAD, () =>
            {
                w.Write((byte)1); w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                BVarChar("Microsoft SQL Server"); w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            });
            Done(0xFD, 0, 0, 0);
        }

        static int SkipHeaders(byte[] d) => BitConverter.ToInt32(d, 0);

        void Batch(byte[] d)
        {
            int at = SkipHeaders(d);
            string sql = Encoding.Unicode.GetString(d, at, d.Length - at);
            Reply(Program.Run(sql, new Dictionary<string, object>()), false);
        }

        void Rpc(byte[] d)
        {
            var r = new BinaryReader(new MemoryStream(d), Encoding.Unicode);
            r.BaseStream.Position = SkipHeaders(d);
            int nameLen = r.ReadUInt16();
            string proc = nameLen == 0xFFFF ? "#" + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nameLen * 2));
            r.ReadUInt16(); // option flags
            var values = new List<(string name, object value)>();
            try
            {
                while (r.BaseStream.Position < d.Length)
                {
                    byte first = r.ReadByte();
                    if (first == 0x80 || first == 0xFF || first == 0xFE) break; // next batched RPC: not supported
                    string name = Encoding.Unicode.GetString(r.ReadBytes(first * 2));
                    r.ReadByte(); // status flags
                    values.Add((name.ToLowerInvariant(), ReadValue(r)));
                }
            }
            catch (Exception e) { Error("MisDbServer: cannot read RPC parameters: " + e.Message); Done(0xFE, 0x02, 0, 0); return; }
            if (proc != "#10" && !proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                Error("MisDbServer: only sp_executesql is supported, not " + proc); Done(0xFE, 0x02, 0, 0); return;
            }
            if (values.Count == 0 || !(values[0].value is string sql)) { Error("sp_executesql without a statement"); Done(0xFE, 0x02, 0, 0); return; }
            var prms = new Dictionary<string, object>();
            // The statement and its parameter declaration are taken by position, and the
            // declaration is skipped unread. Parameter types come only from each value's
            // TYPE_INFO, and OUTPUT parameters get no RETURNVALUE tokens back, unlike
            // sp_executesql on a real server.
            foreach (var v in values.Skip(2)) prms[v.name] = v.value;
            Reply(Program.Run(sql, prms), true);
        }

        /// <summary>Reads one parameter's TYPE_INFO and value, and returns the value as SQLite
        /// takes it (string, long, double, byte[] or null).</summary>
        static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = r.ReadUInt16();
                        bool text = type != 0xA5 && type != 0xAD, unicode = type == 0xE7 || type == 0xEF;
                        if (text) r.ReadBytes(5);
                        byte[] b;
                        if (max == 0xFFFF)
                        {
                            ulong total = r.ReadUInt64();
                            if (total == ulong.MaxValue) return null;
                            var ms = new MemoryStream();
                            for (uint n; (n = r.ReadUInt32()) != 0;) ms.Write(r.ReadBytes((int)n));
                            b = ms.ToArray();
                        }
                        else
                        {
                            int n = r.ReadUInt16();
                            if (n == 0xFFFF) return null;
                            b = r.ReadBytes(n);
                        }
                        return !text ? b : unicode ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                    }
                case 0x63: case 0x23: case 0x22: // NTEXT, TEXT, IMAGE
                    {
                        r.ReadInt32();
                        if (type != 0x22) r.ReadBytes(5);
                        int n = r.ReadInt32();
                        if (n == -1) return null;
                        var b = r.ReadBytes(n);
                        return type == 0x63 ? Encoding.Unicode.GetString(b) : type == 0x23 ? Encoding.Latin1.GetString(b) : b;
                    }
                case 0x30: return (long)r.ReadByte();
                case 0x34: return (long)r.ReadInt16();
                case 0x38: return (long)r.ReadInt32();
                case 0x7F: return r.ReadInt64();
                case 0x32: return (long)r.ReadByte();
                case 0x3B: return (double)r.ReadSingle();
                case 0x3E: return r.ReadDouble();
                case 0x3D: return DateTimeText(r, 8);
                case 0x28: // DATEN
                    {
                        int n = r.ReadByte();
                        if (n == 0) return null;
                        return DateText(new DateTime(1, 1, 1).AddDays(Int24(r)));
                    }
                case 0x2A: // DATETIME2N
                    {
                        int scale = r.ReadByte(), n = r.ReadByte();
                        if (n == 0) return null;
                        var tb = r.ReadBytes(n - 3); long ticks = 0;
                        for (int i = tb.Length - 1; i >= 0; i--) ticks = (ticks << 8) | tb[i];
                        for (int i = scale; i < 7; i++) ticks *= 10;
                        return DateText(new DateTime(1, 1, 1).AddDays(Int24(r)).AddTicks(ticks));
                    }
            }
            // The remaining types all have a 1-byte max length; most have a 1-byte value length.
            int maxLen = r.ReadByte();
            int prec = 0, scl = 0;
            if (type == 0x6A || type == 0x6C) { prec = r.ReadByte(); scl = r.ReadByte(); }
            int len = r.ReadByte();
            if (len == 0) return null;
            switch (type)
            {
                case 0x26: return len == 1 ? r.ReadByte() : len == 2 ? r.ReadInt16() : len == 4 ? r.ReadInt32() : r.ReadInt64();
                case 0x68: return (long)r.ReadByte();
                case 0x6D: return len == 4 ? r.ReadSingle() : r.ReadDouble();
                case 0x6F: return DateTimeText(r, len);
                case 0x6E: return len == 4 ? r.ReadInt32() / 10000.0 : (((long)r.ReadInt32() << 32) | r.ReadUInt32()) / 10000.0;
                case 0x6A: case 0x6C:
                    {
                        bool positive = r.ReadByte() == 1;
                        var mag = r.ReadBytes(len - 1);
                        decimal v = 0;
                        for (int i = mag.Length - 1; i >= 0; i--) v = v * 256 + mag[i];
                        for (int i = 0; i < scl; i++) v /= 10;
                        return (double)(positive ? v : -v);
                    }
                case 0x24: return new Guid(r.ReadBytes(16)).ToString();
            }
            throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }

        static int Int24(BinaryReader r) { var b = r.ReadBytes(3); return b[0] | (b[1] << 8) | (b[2] << 16); }
        static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        static string DateTimeText(BinaryReader r, int len)
        {
            var epoch = new DateTime(1900, 1, 1);
            if (len == 4) { int days = r.ReadUInt16(), mins = r.ReadUInt16(); return DateText(epoch.AddDays(days).AddMinutes(mins)); }
            int dd = r.ReadInt32(); uint t = r.ReadUInt32();
            return DateText(epoch.AddDays(dd).AddMilliseconds(Math.Round(t * 10 / 3.0)));
        }

        // ---- results ----
        void Reply(List<Result> results, bool rpc)
        {
            byte doneTok = rpc ? (byte)0xFF : (byte)0xFD;
            for (int i = 0; i < results.Count; i++)
            {
                var res = results[i];
                bool more = rpc || i < results.Count - 1;
                if (res.Error != null)
                {
                    Error(res.Error);
                    if (!rpc) { Done(0xFD, 0x02, 0, 0); return; }
                    break;
                }
                if (res.Names != null) { ColMetaData(res); foreach (var row in res.Rows) Row(res, row); }
                Done(doneTok, (more ? 1 : 0) | (res.Count >= 0 ? 0x10 : 0), res.CurCmd, Math.Max(res.Count, 0));
            }
            if (!rpc) { if (results.Count == 0) Done(0xFD, 0, 0, 0); return; }
            bool failed = results.Count > 0 && results[results.Count - 1].Error != null;
            w.Write((byte)0x79); w.Write(failed ? -6 : 0);
            Done(0xFE, failed ? 0x02 : 0, 0, 0);
        }

        void ColMetaData(Result res)
        {
            w.Write((byte)0x81); U16(res.Names.Length);
            for (int i = 0; i < res.Names.Length; i++)
            {
                w.Write(0); U16(0x0001 | 0x0008); // user type; flags: nullable, updatable unknown
                switch (res.Types[i])
                {
                    case Ty.Int4: w.Write((byte)0x26); w.Write((byte)4); break;
                    case Ty.Int8: w.Write((byte)0x26); w.Write((byte)8); break;
                    case Ty.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                    case Ty.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                    case Ty.Decimal: w.Write((byte)0x6A); w.Write((byte)9); w.Write((byte)18); w.Write((byte)2); break; // decimal(18,2), as the schema's decimal columns
                    case Ty.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                    case Ty.NVarChar: w.Write((byte)0xE7); U16(8000); w.Write(Collation); break;
                    case Ty.NVarCharMax: w.Write((byte)0xE7); U16(0xFFFF); w.Write(Collation); break;
                }
                string name = res.Names[i] ?? "";
                BVarChar(name.Length > 128 ? name.Substring(0, 128) : name);
            }
        }

        void Row(Result res, object[] row)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < row.Length; i++)
            {
                object v = row[i];
                switch (res.Types[i])
                {
                    case Ty.Int4: if (v == null) w.Write((byte)0); else { w.Write((byte)4); w.Write((int)(long)v); } break;
                    case Ty.Int8: if (v == null) w.Write((byte)0); else { w.Write((byte)8); w.Write((long)v); } break;
                    case Ty.Bit: if (v == null) w.Write((byte)0); else { w.Write((byte)1); w.Write((byte)((bool)v ? 1 : 0)); } break;
                    case Ty.Float: if (v == null) w.Write((byte)0); else { w.Write((byte)8); w.Write((double)v); } break;
                    case Ty.Decimal:
                        if (v == null) { w.Write((byte)0); break; }
                        // Decimal columns are always sent as decimal(18,2), so any digits beyond
                        // two decimal places are rounded away before the value reaches the client.
                        long units = (long)Math.Round((double)v * 100);
                        w.Write((byte)9); w.Write((byte)(units < 0 ? 0 : 1)); w.Write(Math.Abs(units));
                        break;
                    case Ty.DateTime:
                        if (v == null) { w.Write((byte)0); break; }
                        var d = (DateTime)v;
                        long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                        int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                        if (ticks >= 300L * 86400) { ticks = 0; days++; }
                        w.Write((byte)8); w.Write(days); w.Write((uint)ticks);
                        break;
                    case Ty.NVarChar:
                        if (v == null) { U16(0xFFFF); break; }
                        var s = (string)v; if (s.Length > 4000) s = s.Substring(0, 4000);
                        var b = Encoding.Unicode.GetBytes(s); U16(b.Length); w.Write(b);
                        break;
                    case Ty.NVarCharMax:
                        if (v == null) { w.Write(ulong.MaxValue); break; }
                        var bytes = Encoding.Unicode.GetBytes((string)v);
                        w.Write((ulong)bytes.Length);
                        if (bytes.Length > 0) { w.Write(bytes.Length); w.Write(bytes); }
                        w.Write(0);
                        break;
                }
            }
        }
    }
}
