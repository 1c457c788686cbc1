// SqlServerStandIn: a stand-in for Microsoft SQL Server, used by this project's tests and start scripts.
// It is NOT a real SQL Server. It speaks just enough of the TDS 7.x protocol (MS-TDS) for the managed
// System.Data.SqlClient of Mono 6.8, and runs the project's T-SQL on SQLite after a few rewrites (TSql.cs):
// one SQLite file <dataDir>/<database>.db per database name given at login. No encryption, no auth
// (the password is ignored), no transactions, one request at a time per database.
//
// Start:  dotnet run --project stubs/SqlServer -- <dataDir> [port]
//     or: dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll <dataDir> [port]
//     (also --data DIR --port N). SQLSTANDIN_DEBUG=1 logs each request and the SQLite text to stderr.
// It listens on 127.0.0.1:<port> (default 14330). Client connection string, e.g.:
//     server=127.0.0.1,14330;database=cms;uid=sa;pwd=x
//
// Choices: SELECT @@IDENTITY (rewritten to last_insert_rowid()) comes back as Int32, not numeric(38,0);
// Convert.ToInt32 and (int) both work on it. Result column types follow the declared column type
// (int -> Int32, bigint -> Int64, datetime -> DateTime, bit -> Boolean, float/real/decimal/money -> Double,
// char/text types -> nvarchar(max) string); expressions without a declared type are typed by their values
// (integers -> Int32 when they fit, else Int64).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string dataDir = null; int port = 14330;
            var rest = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length) dataDir = args[++i];
                else if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else rest.Add(args[i]);
            }
            if (rest.Count > 0) dataDir = rest[0];
            if (rest.Count > 1) port = int.Parse(rest[1]);
            if (dataDir == null) { Console.Error.WriteLine("usage: SqlServerStandIn <dataDir> [port]   (or --data DIR --port N)"); return 2; }
            Directory.CreateDirectory(dataDir);
            Database.DataDir = Path.GetFullPath(dataDir);
            // The server binds only to the loopback address, so other machines cannot connect. A
            // SQL Server instance can be reached over the network.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SqlServerStandIn listening on 127.0.0.1:{port}, data in {Database.DataDir}");
            int spid = 50;
            while (true)
            {
                var client = listener.AcceptTcpClient();
                int id = Interlocked.Increment(ref spid);
                new Thread(() => new Session(client, id).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>Builds a TDS token stream (little-endian unless noted).</summary>
    class TokenWriter
    {
        public readonly MemoryStream Buf = new MemoryStream();
        public void B(byte b) => Buf.WriteByte(b);
        public void Bytes(byte[] b) => Buf.Write(b, 0, b.Length);
        public void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
        public void I32(int v) => Bytes(BitConverter.GetBytes(v));
        public void I64(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { s ??= ""; if (s.Length > 255) s = s.Substring(0, 255); B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s ??= ""; if (s.Length > 65535) s = s.Substring(0, 65535); U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        // Tokens with a 2-byte length right after the token byte.
        public void Sized(byte token, Action<TokenWriter> body)
        {
            var inner = new TokenWriter(); body(inner);
            B(token); U16((int)inner.Buf.Length); inner.Buf.WriteTo(Buf);
        }
        public void Done(byte token, int status, int curCmd, long rows) { B(token); U16(status); U16(curCmd); I64(rows); }
        public void EnvChange(byte type, string newV, string oldV) => Sized(0xE3, w => { w.B(type); w.BVarChar(newV); w.BVarChar(oldV); });
        public void Error(int number, string msg, int cls = 16) => Sized(0xAA, w =>
        {
            w.I32(number); w.B(1); w.B((byte)cls); w.UsVarChar(msg); w.BVarChar("SqlServerStandIn"); w.BVarChar(""); w.I32(1);
        });
    }

    /// <summary>One client connection: packet framing, PRELOGIN, LOGIN7, SQL batch, RPC, attention.</summary>
    class Session
    {
        // DONE status bits and CurCmd values (MS-TDS 2.2.7.6)
        public const int DONE_MORE = 0x1, DONE_ERROR = 0x2, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

        readonly TcpClient client; readonly NetworkStream stream; readonly int spid;
        static readonly bool Debug = Environment.GetEnvironmentVariable("SQLSTANDIN_DEBUG") == "1"; // log requests to stderr
        int packetSize = 4096; byte packetId;
        Database db; string loginDb;

        public Session(TcpClient c, int id) { client = c; stream = c.GetStream(); spid = id; client.NoDelay = true; }

        public void Run()
        {
            try
            {
                while (ReadMessage(out byte type, out byte status, out byte[] p))
                {
                    var w = new TokenWriter();
                    if (Debug) Console.Error.WriteLine($"session {spid}: packet type 0x{type:X2} status 0x{status:X2} {p.Length} bytes");
                    if ((status & 0x18) != 0 && loginDb != null) // RESETCONNECTION / RESETCONNECTIONSKIPTRAN
                    {
                        w.Sized(0xE3, x => { x.B(18); x.B(0); x.B(0); }); // ENVCHANGE reset ack
                        if (db == null || db.Name != loginDb) db = Database.Get(loginDb);
                    }
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10: Login(p, w); break;
                        case 0x01: Batch(p, w); break;
                        case 0x03: Rpc(p, w); break;
                        // Each request runs to completion before the next packet is read, so an
                        // attention arrives with nothing left to stop and gets DONE_ATTN at once.
                        // SQL Server would cancel the request that is still running.
                        case 0x06: w.Done(0xFD, DONE_ATTN, 0, 0); break;
                        // Every transaction-manager request (begin, commit, rollback) gets error
                        // 50000 here. SQL Server carries these requests out.
                        case 0x0E: w.Error(50000, "Transactions are not supported by SqlServerStandIn."); w.Done(0xFD, DONE_ERROR, 0, 0); break;
                        default: w.Error(50000, $"Unsupported TDS packet type {type}."); w.Done(0xFD, DONE_ERROR, 0, 0); break;
                    }
                    Send(0x04, w.Buf.ToArray());
                    if (pendingPacketSize > 0) { packetSize = pendingPacketSize; pendingPacketSize = 0; }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception e) { Console.Error.WriteLine($"session {spid}: {e}"); }
            finally { client.Close(); }
        }

        bool ReadExact(byte[] b, int n)
        {
            int got = 0;
            while (got < n) { int r = stream.Read(b, got, n - got); if (r <= 0) return false; got += r; }
            return true;
        }

        // A TDS message may span several packets; the last has status bit EOM (0x01).
        bool ReadMessage(out byte type, out byte status, out byte[] payload)
        {
            type = 0; status = 0; payload = null;
            var ms = new MemoryStream(); var h = new byte[8]; bool first = true;
            while (true)
            {
                if (!ReadExact(h, 8)) return false;
                int len = (h[2] << 8) | h[3];
                if (first) { type = h[0]; status = h[1]; first = false; }
                var body = new byte[Math.Max(0, len - 8)];
                if (!ReadExact(body, body.Length)) return false;
                ms.Write(body, 0, body.Length);
                if ((h[1] & 1) != 0) break;
            }
            payload = ms.ToArray();
            return true;
        }

        void Send(byte type, byte[] data)
        {
            int max = packetSize - 8, off = 0;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var pk = new byte[n + 8];
                pk[0] = type; pk[1] = (byte)(last ? 1 : 0); pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8);
                pk[4] = (byte)(spid >> 8); pk[5] = (byte)spid; pk[6] = ++packetId; pk[7] = 0;
                Buffer.BlockCopy(data, off, pk, 8, n);
                stream.Write(pk, 0, pk.Length);
                off += n;
            } while (off < data.Length);
            stream.Flush();
        }

        void PreLogin(TokenWriter w)
        {
            // options: VERSION(6) ENCRYPTION(1)=NOT_SUP INSTOPT(1)=0 MARS(1)=0; header is 4*5+1 bytes
            byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] ids = { 0, 1, 2, 4 };
            int off = ids.Length * 5 + 1;
            for (int i = 0; i < ids.Length; i++)
            {
                w.B(ids[i]); w.B((byte)(off >> 8)); w.B((byte)off); w.B(0); w.B((byte)data[i].Length);
                off += data[i].Length;
            }
            w.B(0xFF);
            foreach (var d in data) w.Bytes(d);
        }

        void Login(byte[] p, TokenWriter w)
        {
            uint tdsVersion = BitConverter.ToUInt32(p, 4);
            int requested = (int)BitConverter.ToUInt32(p, 8);
            string Str(int at) { int o = BitConverter.ToUInt16(p, at), n = BitConverter.ToUInt16(p, at + 2); return Encoding.Unicode.GetString(p, o, n * 2); }
            // Only the database name is taken from LOGIN7. The user name and password are never
            // read, so any credentials log in, whereas SQL Server rejects wrong ones.
            loginDb = Str(68);
            if (string.IsNullOrWhiteSpace(loginDb)) loginDb = "master";
            try { db = Database.Get(loginDb); }
            catch (Exception e)
            {
                w.Error(4060, $"Cannot open database \"{loginDb}\" requested by the login. {e.Message}", 11);
                w.Done(0xFD, DONE_ERROR, 0, 0); return;
            }
            int newSize = requested >= 512 && requested <= 32767 ? requested : 4096;
            w.Sized(0xAD, x =>
            {
                x.B(1); // SQL_TSQL
                x.B((byte)(tdsVersion >> 24)); x.B((byte)(tdsVersion >> 16)); x.B((byte)(tdsVersion >> 8)); x.B((byte)tdsVersion);
                x.BVarChar("Microsoft SQL Server"); x.B(15); x.B(0); x.B(0x07); x.B(0xD0);
            });
            w.EnvChange(1, db.Name, "master");
            w.Sized(0xE3, x => { x.B(7); x.B((byte)Collation.Length); x.Bytes(Collation); x.B(0); });
            w.EnvChange(2, "us_english", "");
            w.EnvChange(4, newSize.ToString(), "4096");
            w.Done(0xFD, 0, 0, 0);
            pendingPacketSize = newSize; // applies to the packets after this reply
        }
        int pendingPacketSize;

        static int SkipAllHeaders(byte[] p)
        {
            if (p.Length >= 4) { int total = BitConverter.ToInt32(p, 0); if (total >= 4 && total <= p.Length && total < 4096) return total; }
            return 0;
        }

        void Batch(byte[] p, TokenWriter w)
        {
            int at = SkipAllHeaders(p);
            string sql = Encoding.Unicode.GetString(p, at, p.Length - at);
            Execute(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), w, false);
        }

        void Rpc(byte[] p, TokenWriter w)
        {
            var r = new ParamReader(p, SkipAllHeaders(p));
            while (!r.End)
            {
                int nameLen = r.U16();
                string proc = nameLen == 0xFFFF ? ProcName(r.U16()) : r.Str(nameLen);
                r.U16(); // option flags
                var args = new List<KeyValuePair<string, object>>();
                while (!r.End && r.Peek != 0x80 && r.Peek != 0xFF && r.Peek != 0xFE)
                {
                    string name = r.Str(r.U8());
                    r.U8(); // status flags
                    args.Add(new KeyValuePair<string, object>(name, r.Value()));
                }
                bool more = !r.End; if (more) r.U8();
                var ps = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                // Only these two procedure names run a batch. Any other name gets error 2812, even
                // one that SQL Server would find and execute.
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || proc.Equals("sp_prepexec", StringComparison.OrdinalIgnoreCase))
                {
                    string sql = args.Count > 0 ? args[0].Value as string : "";
                    for (int i = 2; i < args.Count; i++) ps[args[i].Key.StartsWith("@") ? args[i].Key : "@" + args[i].Key] = args[i].Value;
                    Execute(sql ?? "", ps, w, true);
                }
                else
                {
                    w.Error(2812, $"Could not find stored procedure '{proc}'.");
                    w.Done(0xFF, DONE_ERROR, 0, 0);
                }
                w.B(0x79); w.I32(0); // RETURNSTATUS
                w.Done(0xFE, more ? DONE_MORE : 0, 0xE0, 0);
            }
        }

        static string ProcName(int id) => id switch { 10 => "sp_executesql", 13 => "sp_prepexec", _ => "#proc" + id };

        /// <summary>Runs a T-SQL batch and writes result sets and DONE tokens (DONEINPROC inside an RPC).</summary>
        void Execute(string sql, Dictionary<string, object> ps, TokenWriter w, bool inProc)
        {
            byte done = inProc ? (byte)0xFF : (byte)0xFD;
            var results = new List<StmtResult>();
            Exception error = null;
            try { db.Run(sql, ps, results); }
            catch (Exception e) { error = e; }
            for (int i = 0; i < results.Count; i++)
            {
                var r = results[i];
                int more = (i < results.Count - 1 || error != null || inProc) ? DONE_MORE : 0;
                if (r.Columns != null)
                {
                    Tds.WriteResult(w, r);
                    w.Done(done, more | DONE_COUNT, 0xC1, r.Rows.Count);
                }
                else w.Done(done, more | (r.Affected >= 0 ? DONE_COUNT : 0), r.CurCmd, Math.Max(0, r.Affected));
            }
            if (error != null)
            {
                var (num, msg) = SqlError.From(error);
                w.Error(num, msg);
                w.Done(done, DONE_ERROR | (inProc ? DONE_MORE : 0), 0, 0);
            }
            else if (results.Count == 0 && !inProc) w.Done(0xFD, 0, 0, 0);
        }

        static class SqlError
        {
            public static (int, string) From(Exception e)
            {
                string m = e.Message;
                // Error numbers are chosen by searching the message text for a few phrases, and
                // anything else becomes 50000. SQL Server sends the specific number for each
                // error.
                if (e is not TSqlException) Console.Error.WriteLine("SQL error: " + m);
                if (m.Contains("no such table")) return (208, m);
                if (m.Contains("no such column")) return (207, m);
                if (m.Contains("syntax error")) return (102, m);
                if (m.Contains("UNIQUE constraint")) return (2627, m);
                if (m.Contains("already exists")) return (2714, m);
                return (50000, m);
            }
        }
    }

    /// <summary>Reads RPC parameter TYPE_INFO + values (MS-TDS 2.2.5).</summary>
    class ParamReader
    {
        readonly byte[] p; int pos;
        public ParamReader(byte[] p, int pos) { this.p = p; this.pos = pos; }
        public bool End => pos >= p.Length;
        public byte Peek => p[pos];
        public byte U8() => p[pos++];
        public int U16() { int v = BitConverter.ToUInt16(p, pos); pos += 2; return v; }
        public uint U32() { uint v = BitConverter.ToUInt32(p, pos); pos += 4; return v; }
        public string Str(int chars) { var s = Encoding.Unicode.GetString(p, pos, chars * 2); pos += chars * 2; return s; }
        byte[] Take(int n) { var b = new byte[n]; Buffer.BlockCopy(p, pos, b, 0, n); pos += n; return b; }

        byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(p, pos); pos += 8;
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true) { int n = (int)U32(); if (n == 0) break; ms.Write(p, pos, n); pos += n; }
            return ms.ToArray();
        }

        static object Text(byte[] b, bool unicode) => b == null ? null : unicode ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);

        public object Value()
        {
            byte t = U8();
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // INTN BITN FLTN MONEYN DATETIMN GUID
                    {
                        U8(); int n = U8(); if (n == 0) return null;
                        var b = Take(n);
                        switch (t)
                        {
                            case 0x26: return n == 1 ? b[0] : n == 2 ? BitConverter.ToInt16(b, 0) : n == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                            case 0x68: return b[0] != 0;
                            case 0x6D: return n == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                            case 0x6E: return n == 4 ? BitConverter.ToInt32(b, 0) / 10000m : ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
                            case 0x24: return new Guid(b);
                            default:
                                if (n == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));
                        }
                    }
                case 0x30: return U8();                                   // INT1
                case 0x34: return (short)U16();                           // INT2
                case 0x38: return (int)U32();                             // INT4
                case 0x7F: { long v = BitConverter.ToInt64(p, pos); pos += 8; return v; } // INT8
                case 0x32: return U8() != 0;                              // BIT
                case 0x3E: { double v = BitConverter.ToDouble(p, pos); pos += 8; return v; } // FLT8
                case 0x6A: case 0x6C: // DECIMALN / NUMERICN
                    {
                        U8(); U8(); int scale = U8(); int n = U8(); if (n == 0) return null;
                        bool pos0 = U8() == 1; var mag = Take(n - 1);
                        var big = new System.Numerics.BigInteger(mag, isUnsigned: true);
                        decimal d = (decimal)big / (decimal)System.Numerics.BigInteger.Pow(10, scale);
                        return pos0 ? d : -d;
                    }
                case 0x28: { int n = U8(); if (n == 0) return null; return Date3(Take(3), 0); } // DATE
                case 0x2A: // DATETIME2
                    {
                        int scale = U8(); int n = U8(); if (n == 0) return null;
                        var b = Take(n); ulong tm = 0;
                        for (int i = n - 4; i >= 0; i--) tm = tm << 8 | b[i];
                        return Date3(b, n - 3).AddTicks((long)(tm * (ulong)Math.Pow(10, 7 - scale)));
                    }
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD: // (N)VARCHAR (N)CHAR VARBINARY BINARY
                    {
                        int max = U16();
                        bool chars = t != 0xA5 && t != 0xAD, unicode = t == 0xE7 || t == 0xEF;
                        if (chars) pos += 5; // collation
                        byte[] b;
                        if (max == 0xFFFF) b = Plp();
                        else { int n = U16(); b = n == 0xFFFF ? null : Take(n); }
                        return chars ? Text(b, unicode) : b;
                    }
                case 0x63: case 0x23: case 0x22: // NTEXT TEXT IMAGE
                    {
                        U32(); if (t != 0x22) pos += 5;
                        uint n = U32(); var b = n == 0xFFFFFFFF ? null : Take((int)n);
                        return t == 0x22 ? b : Text(b, t == 0x63);
                    }
                default: throw new NotSupportedException($"RPC parameter type 0x{t:X2} is not supported by SqlServerStandIn");
            }
        }

        static DateTime Date3(byte[] b, int at) => new DateTime(1, 1, 1).AddDays(b[at] | b[at + 1] << 8 | b[at + 2] << 16);
    }

    /// <summary>COLMETADATA and ROW tokens for a result set.</summary>
    static class Tds
    {
        public static void WriteResult(TokenWriter w, StmtResult r)
        {
            w.B(0x81); w.U16(r.Columns.Length);
            for (int i = 0; i < r.Columns.Length; i++)
            {
                // Every column is described as nullable with user type 0, whatever the table
                // declares. SQL Server reports each column's real nullability and type details.
                w.I32(0); w.U16(0x0001); // UserType, Flags (nullable)
                switch (r.Types[i])
                {
                    case ColType.Int: w.B(0x26); w.B(4); break;
                    case ColType.BigInt: w.B(0x26); w.B(8); break;
                    case ColType.Bit: w.B(0x68); w.B(1); break;
                    case ColType.Float: w.B(0x6D); w.B(8); break;
                    case ColType.DateTime: w.B(0x6F); w.B(8); break;
                    case ColType.Binary: w.B(0xA5); w.U16(0xFFFF); break;
                    // Every text column is announced as nvarchar(max) in this one collation,
                    // whatever length or collation the table declares.
                    default: w.B(0xE7); w.U16(0xFFFF); w.Bytes(Session.Collation); break;
                }
                w.BVarChar(r.Columns[i]);
            }
            foreach (var row in r.Rows)
            {
                w.B(0xD1);
                for (int i = 0; i < row.Length; i++) WriteValue(w, r.Types[i], row[i]);
            }
        }

        static void WriteValue(TokenWriter w, ColType t, object v)
        {
            switch (t)
            {
                case ColType.Int: if (v == null) w.B(0); else { w.B(4); w.I32((int)(long)v); } break;
                case ColType.BigInt: if (v == null) w.B(0); else { w.B(8); w.I64((long)v); } break;
                case ColType.Bit: if (v == null) w.B(0); else { w.B(1); w.B((bool)v ? (byte)1 : (byte)0); } break;
                case ColType.Float: if (v == null) w.B(0); else { w.B(8); w.Bytes(BitConverter.GetBytes((double)v)); } break;
                case ColType.DateTime:
                    {
                        var d = (DateTime?)v;
                        // A date before 1753 goes out as NULL. SQL Server's datetime cannot hold
                        // such a date and rejects it, so it never returns one.
                        if (d == null || d.Value.Year < 1753) { w.B(0); break; }
                        var dt = d.Value;
                        int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                        long ticks = (long)Math.Round(dt.TimeOfDay.Ticks / 10000.0 * 0.3);
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        w.B(8); w.I32(days); w.I32((int)ticks);
                        break;
                    }
                default:
                    {
                        var b = v == null ? null : v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
                        if (b == null) { w.I64(-1); break; } // PLP NULL
                        w.I64(b.Length);
                        if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); }
                        w.I32(0); // PLP terminator
                        break;
                    }
            }
        }
    }
}
