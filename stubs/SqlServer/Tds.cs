/*
 * Stand-in for SQL Server's network side: TDS 7.4 as Mono's System.Data.SqlClient speaks it over
 * one TCP connection (PRELOGIN without encryption, LOGIN7, SQL batches, RPC sp_executesql with
 * typed parameters, transaction manager requests, attention, the pooled reset-connection flag), and
 * the tokens of the answer (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE*, RETURNSTATUS, ERROR).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reads the little-endian fields of a request.</summary>
    internal sealed class TdsReader
    {
        public readonly byte[] D;
        public int P;

        public TdsReader(byte[] d, int p = 0)
        {
            D = d; P = p;
        }

        public bool More { get { return P < D.Length; } }
        public byte U8() { return D[P++]; }
        public ushort U16() { P += 2; return BitConverter.ToUInt16(D, P - 2); }
        public int I32() { P += 4; return BitConverter.ToInt32(D, P - 4); }
        public long I64() { P += 8; return BitConverter.ToInt64(D, P - 8); }
        public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(D, P, b, 0, n); P += n; return b; }
        public string Utf16(int chars) { P += chars * 2; return Encoding.Unicode.GetString(D, P - chars * 2, chars * 2); }
        public string BVarChar() { return Utf16(U8()); }

        /// <summary>Skips the ALL_HEADERS block of a batch, RPC or transaction request.</summary>
        public void SkipHeaders()
        {
            int total = BitConverter.ToInt32(D, P);
            P += total;
        }

        /// <summary>Unsigned little-endian integer of n bytes.</summary>
        public ulong UInt(int n)
        {
            ulong v = 0;
            for (int i = 0; i < n; i++) v |= (ulong)D[P + i] << (8 * i);
            P += n;
            return v;
        }

        /// <summary>A PLP value (NVARCHAR(MAX) and the like): null or its bytes.</summary>
        public byte[] Plp()
        {
            ulong total = (ulong)I64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int n = I32(); n != 0; n = I32()) ms.Write(Bytes(n), 0, n);
            return ms.ToArray();
        }
    }

    /// <summary>One client connection: reads requests and writes the answers.</summary>
    internal sealed class TdsConnection
    {
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly Server server;
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private int packetSize = 4096;
        private string database;
        private Session session;
        private long tranId;
        private MemoryStream outBuf;
        private BinaryWriter w;

        public TdsConnection(Server server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
        }

        /// <summary>Serves requests until the client goes away.</summary>
        public void Run()
        {
            try
            {
                byte type, status;
                byte[] data;
                while (Read(out type, out status, out data))
                {
                    outBuf = new MemoryStream();
                    w = new BinaryWriter(outBuf, Encoding.Unicode);
                    if (type == 0x12) PreLogin();
                    else if (type == 0x10) Login(data);
                    else
                    {
                        if ((status & 0x08) != 0) Reset((status & 0x10) != 0);
                        // Attention (0x06) is answered with a DONE carrying the attention flag and
                        // cancels nothing, since each request is fully answered before the next is
                        // read. Other request types, such as bulk load, get error 50000.
                        if (type == 0x01) Batch(data);
                        else if (type == 0x03) Rpc(data);
                        else if (type == 0x0E) TransactionRequest(data);
                        else if (type == 0x06) Done(0xFD, 0x20, 0, 0);
                        else { Error(new SqlError(50000, "Unsupported TDS request " + type + ".")); Done(0xFD, 0x02, 0, 0); }
                    }
                    Send(outBuf.ToArray());
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e)
            {
                server.Log("connection failed", e.ToString(), null);
            }
            finally
            {
                if (session != null) session.Dispose();
                client.Close();
                server.Forget(client);
            }
        }

        private bool Read(out byte type, out byte status, out byte[] data)
        {
            var msg = new MemoryStream();
            var head = new byte[8];
            type = status = 0;
            bool first = true;
            while (true)
            {
                if (!Fill(head, 8)) { data = null; return false; }
                int len = (head[2] << 8) | head[3];
                var body = new byte[len - 8];
                if (!Fill(body, body.Length)) { data = null; return false; }
                msg.Write(body, 0, body.Length);
                if (first) { type = head[0]; status = head[1]; first = false; }
                if ((head[1] & 0x01) != 0) break;
            }
            data = msg.ToArray();
            return true;
        }

        private bool Fill(byte[] buf, int n)
        {
            for (int got = 0; got < n;)
            {
                int k = stream.Read(buf, got, n - got);
                if (k <= 0) return false;
                got += k;
            }
            return true;
        }

        private void Send(byte[] payload)
        {
            int max = packetSize - 8, id = 1;
            for (int off = 0; off < payload.Length || off == 0; off += max)
            {
                int n = Math.Min(max, payload.Length - off);
                bool last = off + n >= payload.Length;
                var p = new byte[n + 8];
                p[0] = 0x04;
                p[1] = (byte)(last ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8);
                p[3] = (byte)(n + 8);
                // Every packet carries SPID 51 in its header on every connection, whereas SQL
                // Server puts each session's own id there.
                p[5] = 51;
                p[6] = (byte)id++;
                Buffer.BlockCopy(payload, off, p, 8, n);
                stream.Write(p, 0, p.Length);
                if (last) break;
            }
        }

        // ------------------------------------------------------------ login

        private void PreLogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then their data.
            byte[][] values = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            // ENCRYPTION is answered with 2 (not supported), so clients stay on unencrypted TDS,
            // whereas SQL Server can negotiate TLS here.
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                w.Write((byte)i);
                w.Write(new[] { (byte)(offset >> 8), (byte)offset, (byte)0, (byte)values[i].Length });
                offset += values[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] v in values) w.Write(v);
        }

        private void Login(byte[] data)
        {
            // The login's user name and password are never read or checked, so any login succeeds
            // for a database that can be opened, whereas SQL Server authenticates here. An empty
            // database name means master rather than the login's default database.
            int requested = BitConverter.ToInt32(data, 8);
            int ib = BitConverter.ToUInt16(data, 68), cch = BitConverter.ToUInt16(data, 70);
            database = cch > 0 ? Encoding.Unicode.GetString(data, ib, cch * 2) : "master";
            try
            {
                session = server.OpenSession(database);
            }
            catch (Exception e)
            {
                Error(new SqlError(4060, "Cannot open database \"" + database + "\" requested by the login. " + e.Message));
                Done(0xFD, 0x02, 0, 0);
                return;
            }
            EnvChange(1, database, "master");
            EnvChange(7, Collation, new byte[0]);
            EnvChange(2, "us_english", "");
            // LOGINACK: interface SQL, TDS 7.4, program name, version 11.0.3128.
            byte[] name = Encoding.Unicode.GetBytes("Microsoft SQL Server");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write((byte)(name.Length / 2));
            w.Write(name);
            w.Write(new byte[] { 11, 0, 0x0C, 0x38 });
            packetSize = requested >= 512 && requested <= 32767 ? requested : 4096;
            EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            Done(0xFD, 0, 0, 0);
        }

        private void Reset(bool keepTransaction)
        {
            // Only the transaction (unless the skip-transaction flag 0x10 is set) and NOCOUNT are
            // reset, whereas SQL Server also drops temporary objects and restores the other SET
            // options.
            if (!keepTransaction && session.InTransaction) session.Rollback();
            session.NoCount = false;
            w.Write((byte)0xE3);
            w.Write((ushort)3);
            w.Write(new byte[] { 18, 0, 0 });
        }

        // ------------------------------------------------------------ requests

        private void Batch(byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipHeaders();
            string sql = r.Utf16((data.Length - r.P) / 2);
            server.Log("batch", sql, null);
            Execute(sql, new Dictionary<string, SqlType>(), new Dictionary<string, object>(), false);
        }

        private void Rpc(byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipHeaders();
            ushort nameLen = r.U16();
            // Only sp_executesql, by name or by procedure id 10, is run. Any other procedure,
            // including the prepared-statement ones, ends with error 2812.
            string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "#proc") : r.Utf16(nameLen);
            r.U16();
            var names = new List<string>();
            var types = new Dictionary<string, SqlType>();
            var values = new Dictionary<string, object>();
            try
            {
                while (r.More)
                {
                    string pname = r.BVarChar().ToLowerInvariant();
                    // The status byte that marks output parameters is skipped, and no RETURNVALUE
                    // tokens are sent, so output parameters get no values back as they would from
                    // SQL Server.
                    r.U8();
                    SqlType type;
                    object value = ReadValue(r, out type);
                    if (pname.Length == 0) pname = "#" + names.Count;
                    names.Add(pname);
                    types[pname] = type;
                    values[pname] = value;
                }
                if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    throw new SqlError(2812, "Could not find stored procedure '" + proc + "'.");
            }
            catch (SqlError e)
            {
                Error(e);
                Done(0xFE, 0x02, 0, 0);
                return;
            }
            string sql = (string)values[names[0]];
            types.Remove(names[0]);
            if (names.Count > 1) types.Remove(names[1]);
            server.Log("rpc", sql, values);
            Execute(sql, types, values, true);
        }

        /// <summary>Runs a batch and writes every statement's tokens, then the closing DONE (or RETURNSTATUS and DONEPROC).</summary>
        private void Execute(string sql, Dictionary<string, SqlType> types, Dictionary<string, object> values, bool rpc)
        {
            var results = new List<Result>();
            SqlError error = null;
            try
            {
                session.Execute(sql, types, values, results.Add);
            }
            catch (SqlError e)
            {
                error = e;
            }
            catch (Exception e)
            {
                error = new SqlError(50000, e.Message);
            }
            for (int i = 0; i < results.Count; i++)
            {
                Result res = results[i];
                if (res.TranChange != 0) TranEnv(res.TranChange);
                if (res.Columns != null)
                {
                    long mark = outBuf.Length;
                    try
                    {
                        Rows(res);
                    }
                    catch (Exception e)
                    {
                        // A stored value that does not fit its declared type fails the statement, not the connection.
                        outBuf.SetLength(mark);
                        error = new SqlError(245, "Conversion failed: " + e.Message);
                        break;
                    }
                }
                int cmd = res.Verb == "SELECT" ? 0xC1 : res.Verb == "INSERT" ? 0xC3 : res.Verb == "DELETE" ? 0xC4 : res.Verb == "UPDATE" ? 0xC5 : 0;
                bool last = i == results.Count - 1 && error == null && !rpc;
                Done(rpc ? 0xFF : 0xFD, (last ? 0 : 1) | (res.HasCount ? 0x10 : 0), cmd, res.Count);
            }
            if (error != null)
            {
                server.Log("error", error.Message, null);
                Error(error);
                if (!rpc) Done(0xFD, 0x02, 0, 0);
            }
            else if (results.Count == 0 && !rpc) Done(0xFD, 0, 0, 0);
            if (rpc)
            {
                w.Write((byte)0x79);
                w.Write(error == null ? 0 : -6);
                Done(0xFE, error == null ? 0 : 0x02, 0xE0, 0);
            }
        }

        private void TransactionRequest(byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipHeaders();
            ushort kind = r.U16();
            server.Log("transaction manager request " + kind, "", null);
            try
            {
                switch (kind)
                {
                    // The isolation level and name that a begin request carries are not read.
                    case 5:
                        if (session.Begin()) TranEnv(8);
                        break;
                    case 7:
                    case 8:
                        // A transaction name is read and dropped, so a rollback to a savepoint
                        // still rolls back everything, where SQL Server rolls back only to that
                        // savepoint. Save-transaction requests and the distributed ones fall to
                        // error 8525.
                        if (r.More) r.BVarChar();
                        bool again = r.More && (r.U8() & 1) != 0;
                        if (kind == 7 && session.Commit()) TranEnv(9);
                        if (kind == 8) { session.Rollback(); TranEnv(10); }
                        if (again && session.Begin()) TranEnv(8);
                        break;
                    default:
                        throw new SqlError(8525, "Distributed transactions are not supported by this server (request " + kind + ").");
                }
                Done(0xFD, 0, 0, 0);
            }
            catch (SqlError e)
            {
                Error(e);
                Done(0xFD, 0x02, 0, 0);
            }
        }

        // ------------------------------------------------------------ parameters

        private static SqlType IntType(int len)
        {
            return len == 1 ? new SqlType(Kind.TinyInt) : len == 2 ? new SqlType(Kind.SmallInt) : len == 8 ? SqlType.BigInt : SqlType.Int;
        }

        private static object ReadInt(TdsReader r, int len)
        {
            return len == 1 ? r.U8() : len == 2 ? (long)BitConverter.ToInt16(r.Bytes(2), 0) : len == 4 ? r.I32() : r.I64();
        }

        private static object Money(TdsReader r, int len)
        {
            if (len == 4) return r.I32() / 10000.0;
            long hi = r.I32(), lo = (uint)r.I32();
            return ((hi << 32) | lo) / 10000.0;
        }

        /// <summary>Reads one parameter's TYPE_INFO and value; the value as SQLite stores it.</summary>
        private static object ReadValue(TdsReader r, out SqlType type)
        {
            byte t = r.U8();
            int len;
            switch (t)
            {
                case 0x30: case 0x34: case 0x38: case 0x7F:
                    len = t == 0x30 ? 1 : t == 0x34 ? 2 : t == 0x38 ? 4 : 8;
                    type = IntType(len);
                    return Convert.ToInt64(ReadInt(r, len));
                case 0x26:
                    type = IntType(r.U8());
                    len = r.U8();
                    return len == 0 ? null : (object)Convert.ToInt64(ReadInt(r, len));
                case 0x32:
                    type = SqlType.Bit;
                    return (long)r.U8();
                case 0x68:
                    type = SqlType.Bit;
                    r.U8();
                    return r.U8() == 0 ? null : (object)(long)(r.U8() != 0 ? 1 : 0);
                case 0x3E: type = SqlType.Float; return BitConverter.ToDouble(r.Bytes(8), 0);
                case 0x3B: type = new SqlType(Kind.Real); return (double)BitConverter.ToSingle(r.Bytes(4), 0);
                case 0x6D:
                    type = r.U8() == 4 ? new SqlType(Kind.Real) : SqlType.Float;
                    len = r.U8();
                    return len == 0 ? null : len == 4 ? (double)BitConverter.ToSingle(r.Bytes(4), 0) : (object)BitConverter.ToDouble(r.Bytes(8), 0);
                case 0x3C: type = new SqlType(Kind.Money, 0, 19, 4); return Money(r, 8);
                case 0x7A: type = new SqlType(Kind.Money, 0, 19, 4); return Money(r, 4);
                case 0x6E:
                    type = new SqlType(Kind.Money, 0, 19, 4);
                    r.U8();
                    len = r.U8();
                    return len == 0 ? null : Money(r, len);
                case 0x6A: case 0x6C:
                    {
                        r.U8();
                        int prec = r.U8(), scale = r.U8();
                        type = new SqlType(Kind.Decimal, 0, prec, scale);
                        len = r.U8();
                        if (len == 0) return null;
                        bool positive = r.U8() == 1;
                        var bits = new int[4];
                        for (int i = 0; i < (len - 1) / 4; i++) bits[i] = r.I32();
                        decimal d = new decimal(bits[0], bits[1], bits[2], false, (byte)Math.Min(scale, 28));
                        // DECIMAL and NUMERIC parameters are kept as double, so digits beyond
                        // double's precision are lost, unlike SQL Server's exact decimal.
                        return (double)(positive ? d : -d);
                    }
                case 0x3D: type = SqlType.DateTime; return Dt.Text(Dt.Join(r.I32(), r.I32()));
                case 0x3A: type = SqlType.DateTime; return Dt.Text(Dt.Base.AddDays(r.U16()).AddMinutes(r.U16()));
                case 0x6F:
                    type = SqlType.DateTime;
                    r.U8();
                    len = r.U8();
                    if (len == 0) return null;
                    return Dt.Text(len == 4 ? Dt.Base.AddDays(r.U16()).AddMinutes(r.U16()) : Dt.Join(r.I32(), r.I32()));
                case 0x28:
                    type = SqlType.DateTime;
                    len = r.U8();
                    return len == 0 ? null : Dt.Text(DateTime.MinValue.AddDays(r.UInt(3)));
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = r.U8();
                        // TIME becomes NVARCHAR text, and DATETIME2 and DATETIMEOFFSET become
                        // DATETIME at 1/300 s. DATETIMEOFFSET keeps the local time and drops its
                        // offset, whereas SQL Server keeps these types and their precision.
                        type = t == 0x29 ? SqlType.NVarChar : SqlType.DateTime;
                        len = r.U8();
                        if (len == 0) return null;
                        int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        long ticks = (long)r.UInt(tlen) * (long)Math.Pow(10, 7 - scale);
                        if (t == 0x29) return new TimeSpan(ticks).ToString();
                        DateTime d = DateTime.MinValue.AddDays(r.UInt(3)).AddTicks(ticks);
                        if (t == 0x2B) d = d.AddMinutes(BitConverter.ToInt16(r.Bytes(2), 0));
                        return Dt.Text(d);
                    }
                case 0x24:
                    // A UNIQUEIDENTIFIER parameter becomes upper-case NVARCHAR(36) text rather
                    // than a GUID type.
                    type = new SqlType(Kind.NVarChar, 36);
                    r.U8();
                    len = r.U8();
                    return len == 0 ? null : new Guid(r.Bytes(16)).ToString().ToUpperInvariant();
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = r.U16();
                        bool text = t != 0xA5 && t != 0xAD, unicode = t == 0xE7 || t == 0xEF;
                        // The collation bytes are skipped, and VARCHAR and TEXT data is always
                        // decoded as Latin-1 (code page 28591), whatever collation the client
                        // sent.
                        if (text) r.Bytes(5);
                        int chars = max == 0xFFFF ? -1 : unicode ? max / 2 : max;
                        type = new SqlType(t == 0xEF ? Kind.NChar : t == 0xAF ? Kind.Char : t == 0xA7 ? Kind.VarChar : t == 0xAD ? Kind.Binary : t == 0xA5 ? Kind.VarBinary : Kind.NVarChar, chars);
                        byte[] b;
                        if (max == 0xFFFF) b = r.Plp();
                        else { len = r.U16(); b = len == 0xFFFF ? null : r.Bytes(len); }
                        if (b == null) return null;
                        if (!text) return b;
                        return unicode ? Encoding.Unicode.GetString(b) : Encoding.GetEncoding(28591).GetString(b);
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        r.I32();
                        if (t != 0x22) r.Bytes(5);
                        type = new SqlType(t == 0x63 ? Kind.NVarChar : t == 0x22 ? Kind.VarBinary : Kind.VarChar, -1);
                        len = r.I32();
                        if (len == -1) return null;
                        byte[] b = r.Bytes(len);
                        if (t == 0x22) return b;
                        return t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.GetEncoding(28591).GetString(b);
                    }
            }
            throw new SqlError(8016, "The incoming RPC parameter type 0x" + t.ToString("X2") + " is not supported by this server.");
        }

        // ------------------------------------------------------------ tokens

        private void Done(int token, int status, int cmd, long count)
        {
            w.Write((byte)token);
            w.Write((ushort)status);
            w.Write((ushort)cmd);
            w.Write(count);
        }

        private void Error(SqlError e)
        {
            var body = new MemoryStream();
            var b = new BinaryWriter(body, Encoding.Unicode);
            b.Write(e.Number);
            b.Write((byte)1);
            b.Write((byte)16);
            b.Write((ushort)e.Message.Length);
            b.Write(Encoding.Unicode.GetBytes(e.Message));
            b.Write((byte)10);
            b.Write(Encoding.Unicode.GetBytes("SQLSTANDIN"));
            b.Write((byte)0);
            b.Write(1);
            w.Write((byte)0xAA);
            w.Write((ushort)body.Length);
            w.Write(body.ToArray());
        }

        private void EnvChange(byte type, string newValue, string oldValue)
        {
            EnvChange(type, Encoding.Unicode.GetBytes(newValue), Encoding.Unicode.GetBytes(oldValue), true);
        }

        private void EnvChange(byte type, byte[] newValue, byte[] oldValue, bool chars = false)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + newValue.Length + oldValue.Length));
            w.Write(type);
            w.Write((byte)(chars ? newValue.Length / 2 : newValue.Length));
            w.Write(newValue);
            w.Write((byte)(chars ? oldValue.Length / 2 : oldValue.Length));
            w.Write(oldValue);
        }

        /// <summary>The ENVCHANGE of a begun (8), committed (9) or rolled back (10) transaction.</summary>
        private void TranEnv(int type)
        {
            if (type == 8) tranId++;
            byte[] id = BitConverter.GetBytes(tranId);
            if (type == 8) EnvChange(8, id, new byte[0]);
            else EnvChange((byte)type, new byte[0], id);
        }

        private void TypeInfo(SqlType t)
        {
            switch (t.Kind)
            {
                case Kind.Bit: w.Write(new byte[] { 0x68, 1 }); return;
                case Kind.TinyInt: w.Write(new byte[] { 0x26, 1 }); return;
                case Kind.SmallInt: w.Write(new byte[] { 0x26, 2 }); return;
                case Kind.Int: case Kind.Null: w.Write(new byte[] { 0x26, 4 }); return;
                case Kind.BigInt: w.Write(new byte[] { 0x26, 8 }); return;
                case Kind.Real: w.Write(new byte[] { 0x6D, 4 }); return;
                case Kind.Float: w.Write(new byte[] { 0x6D, 8 }); return;
                case Kind.Money: w.Write(new byte[] { 0x6E, 8 }); return;
                case Kind.Decimal: w.Write(new byte[] { 0x6A, 17, (byte)Math.Max(1, Math.Min(38, t.Prec)), (byte)t.Scale }); return;
                // DATE columns are sent as DATETIME, unlike SQL Server, which sends the DATE type.
                case Kind.DateTime: w.Write(new byte[] { 0x6F, 8 }); return;
                case Kind.Binary: case Kind.VarBinary:
                    w.Write((byte)(t.Kind == Kind.Binary && t.Len > 0 && t.Len <= 8000 ? 0xAD : 0xA5));
                    w.Write((ushort)(t.Len < 0 || t.Len > 8000 ? 0xFFFF : t.Len));
                    return;
            }
            // Every string column is described as NVARCHAR or NCHAR, even CHAR, VARCHAR and TEXT
            // ones, where SQL Server sends the non-Unicode types.
            bool fixedLen = (t.Kind == Kind.NChar || t.Kind == Kind.Char) && t.Len > 0 && t.Len <= 4000;
            w.Write((byte)(fixedLen ? 0xEF : 0xE7));
            w.Write((ushort)(Plp(t) ? 0xFFFF : t.Len * 2));
            w.Write(Collation);
        }

        private static bool Plp(SqlType t)
        {
            return t.Len < 0 || t.Len > (t.IsBinary ? 8000 : 4000);
        }

        /// <summary>COLMETADATA and one ROW per row, each value in its column's SQL Server type.</summary>
        private void Rows(Result res)
        {
            w.Write((byte)0x81);
            w.Write((ushort)res.Columns.Count);
            foreach (Column c in res.Columns)
            {
                w.Write(0);
                // Each column is flagged nullable (0x0001) with user type 0, whatever its Nullable
                // and Identity fields hold, whereas SQL Server sets these flags per column.
                w.Write((ushort)0x0001);
                TypeInfo(c.Type);
                w.Write((byte)c.Name.Length);
                w.Write(Encoding.Unicode.GetBytes(c.Name));
            }
            foreach (object[] row in res.Rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++) Value(res.Columns[i].Type, row[i]);
            }
        }

        private static double Dbl(object v)
        {
            return v is string ? double.Parse((string)v, CultureInfo.InvariantCulture) : Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }

        private void Value(SqlType t, object v)
        {
            switch (t.Kind)
            {
                case Kind.Bit:
                    if (v == null) { w.Write((byte)0); return; }
                    w.Write((byte)1);
                    w.Write((byte)(Dbl(v) != 0 ? 1 : 0));
                    return;
                case Kind.TinyInt: case Kind.SmallInt: case Kind.Int: case Kind.Null: case Kind.BigInt:
                    {
                        int len = t.Kind == Kind.TinyInt ? 1 : t.Kind == Kind.SmallInt ? 2 : t.Kind == Kind.BigInt ? 8 : 4;
                        if (v == null) { w.Write((byte)0); return; }
                        long n = v is long ? (long)v : (long)Math.Truncate(Dbl(v));
                        w.Write((byte)len);
                        if (len == 1) w.Write((byte)n);
                        else if (len == 2) w.Write((short)n);
                        else if (len == 4) w.Write((int)n);
                        else w.Write(n);
                        return;
                    }
                case Kind.Real:
                case Kind.Float:
                    if (v == null) { w.Write((byte)0); return; }
                    if (t.Kind == Kind.Real) { w.Write((byte)4); w.Write((float)Dbl(v)); }
                    else { w.Write((byte)8); w.Write(Dbl(v)); }
                    return;
                case Kind.Money:
                    {
                        if (v == null) { w.Write((byte)0); return; }
                        long m = (long)Math.Round((decimal)Dbl(v) * 10000m, MidpointRounding.AwayFromZero);
                        w.Write((byte)8);
                        w.Write((int)(m >> 32));
                        w.Write((int)m);
                        return;
                    }
                case Kind.Decimal:
                    {
                        if (v == null) { w.Write((byte)0); return; }
                        decimal d = v is long ? (long)v : (decimal)Dbl(v);
                        d = Math.Round(d, Math.Min(t.Scale, 28), MidpointRounding.AwayFromZero);
                        decimal scaled = Math.Abs(d);
                        for (int i = 0; i < t.Scale; i++) scaled *= 10;
                        int[] bits = decimal.GetBits(decimal.Truncate(scaled));
                        w.Write((byte)17);
                        w.Write((byte)(d >= 0 ? 1 : 0));
                        w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                        return;
                    }
                case Kind.DateTime:
                    {
                        DateTime? d = v == null ? null : v is string ? Dt.Parse((string)v) : Dt.Base.AddDays(Dbl(v));
                        if (d == null) { w.Write((byte)0); return; }
                        int days, ticks;
                        Dt.Split(d.Value, out days, out ticks);
                        w.Write((byte)8);
                        w.Write(days);
                        w.Write(ticks);
                        return;
                    }
            }
            if (t.IsBinary)
            {
                Bytes(t, v == null ? null : v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture)));
                return;
            }
            string s = v == null ? null : v is double ? ((double)v).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
            if (s != null && (t.Kind == Kind.NChar || t.Kind == Kind.Char) && t.Len > 0) s = s.PadRight(t.Len);
            if (Plp(t))
            {
                if (s == null) { w.Write(ulong.MaxValue); return; }
                byte[] b = Encoding.Unicode.GetBytes(s);
                w.Write((long)b.Length);
                if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                w.Write(0);
                return;
            }
            if (s == null) { w.Write((ushort)0xFFFF); return; }
            byte[] bytes = Encoding.Unicode.GetBytes(s);
            w.Write((ushort)bytes.Length);
            w.Write(bytes);
        }

        /// <summary>A binary value (VARBINARY, PLP for MAX); BINARY(n) padded with zero bytes to n.</summary>
        private void Bytes(SqlType t, byte[] b)
        {
            if (b != null && t.Kind == Kind.Binary && t.Len > b.Length) Array.Resize(ref b, t.Len);
            if (Plp(t))
            {
                if (b == null) { w.Write(ulong.MaxValue); return; }
                w.Write((long)b.Length);
                if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                w.Write(0);
                return;
            }
            if (b == null) { w.Write((ushort)0xFFFF); return; }
            w.Write((ushort)b.Length);
            w.Write(b);
        }
    }
}
