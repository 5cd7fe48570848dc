// A stand-in for SQL Server for this project's tests and local runs: TDS 7.4 packets, tokens and typed values
// (written from the MS-TDS protocol description).
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStub
{
    public static class TdsConst
    {
        public const byte PktSqlBatch = 1, PktRpc = 3, PktReply = 4, PktAttention = 6, PktTransMgr = 14, PktLogin7 = 16, PktPrelogin = 18;
        public const ushort DoneFinal = 0, DoneMore = 1, DoneError = 2, DoneCount = 0x10, DoneAttn = 0x20;
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    }

    // Reads whole messages (one or more packets up to EOM) and writes replies split to the packet size.
    public sealed class TdsStream
    {
        readonly NetworkStream ns;
        public int PacketSize = 4096;
        byte packetId;
        public TdsStream(NetworkStream s) { ns = s; }

        void ReadExact(byte[] b, int off, int n)
        {
            while (n > 0)
            {
                int r = ns.Read(b, off, n);
                if (r <= 0) throw new EndOfStreamException();
                off += r; n -= r;
            }
        }

        public bool ResetRequested;

        public (byte type, byte[] data) ReadMessage()
        {
            var ms = new MemoryStream();
            byte type = 0;
            bool first = true;
            var hdr = new byte[8];
            while (true)
            {
                ReadExact(hdr, 0, 8);
                type = hdr[0];
                // 0x08 (reset connection) and 0x10 (reset connection but keep the transaction)
                // both set the same flag here, while SQL Server keeps the open transaction only
                // for 0x10.
                if (first) { ResetRequested = (hdr[1] & 0x18) != 0; first = false; }
                int len = (hdr[2] << 8) | hdr[3];
                var body = new byte[len - 8];
                ReadExact(body, 0, body.Length);
                ms.Write(body, 0, body.Length);
                if ((hdr[1] & 1) != 0) break;
            }
            return (type, ms.ToArray());
        }

        public void WriteMessage(byte type, byte[] data)
        {
            int max = PacketSize - 8, off = 0;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var pkt = new byte[n + 8];
                pkt[0] = type; pkt[1] = (byte)(last ? 1 : 0);
                pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
                // Every reply header carries session id 51, whereas SQL Server puts each session's
                // own id there.
                pkt[4] = 0; pkt[5] = 51; pkt[6] = ++packetId; pkt[7] = 0;
                Buffer.BlockCopy(data, off, pkt, 8, n);
                ns.Write(pkt, 0, pkt.Length);
                off += n;
            } while (off < data.Length);
            ns.Flush();
        }
    }

    public sealed class Column
    {
        public string Name;
        public ColType Type;
    }

    // Builds a reply token stream.
    public sealed class TdsOut
    {
        readonly MemoryStream ms = new MemoryStream();
        readonly BinaryWriter w;
        public TdsOut() { w = new BinaryWriter(ms); }
        public byte[] ToArray() => ms.ToArray();
        public long Length => ms.Length;

        void BVarChar(string s) { s ??= ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        void USVarChar(string s) { s ??= ""; w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        public void LoginAck(string progName)
        {
            var name = Encoding.Unicode.GetBytes(progName);
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            w.Write((byte)1);
            // TDS 7.4 is announced whatever version the client asked for, while SQL Server answers
            // with the version it agrees on with that client.
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write((byte)progName.Length); w.Write(name);
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 }); // 15.0.2000
        }

        public void EnvChange(byte type, string nv, string ov)
        {
            var a = Encoding.Unicode.GetBytes(nv ?? ""); var b = Encoding.Unicode.GetBytes(ov ?? "");
            w.Write((byte)0xE3); w.Write((ushort)(1 + 1 + a.Length + 1 + b.Length));
            w.Write(type); BVarChar(nv); BVarChar(ov);
        }

        public void EnvChangeBytes(byte type, byte[] nv, byte[] ov)
        {
            w.Write((byte)0xE3); w.Write((ushort)(1 + 1 + nv.Length + 1 + ov.Length));
            w.Write(type); w.Write((byte)nv.Length); w.Write(nv); w.Write((byte)ov.Length); w.Write(ov);
        }

        public void Done(byte token, ushort status, ushort cmd, long count)
        {
            w.Write(token); w.Write(status); w.Write(cmd); w.Write(count);
        }

        public void Message(bool error, int number, byte state, byte cls, string msg, string proc, int line)
        {
            // The server name in each message is the fixed text STUB, not the instance name SQL
            // Server sends.
            var m = Encoding.Unicode.GetBytes(msg ?? ""); var srv = Encoding.Unicode.GetBytes("STUB"); var pr = Encoding.Unicode.GetBytes(proc ?? "");
            w.Write(error ? (byte)0xAA : (byte)0xAB);
            w.Write((ushort)(4 + 1 + 1 + 2 + m.Length + 1 + srv.Length + 1 + pr.Length + 4));
            w.Write(number); w.Write(state); w.Write(cls);
            USVarChar(msg); BVarChar("STUB"); BVarChar(proc ?? ""); w.Write(line);
        }

        public void ReturnStatus(int v) { w.Write((byte)0x79); w.Write(v); }

        public void ColMetadata(List<Column> cols)
        {
            w.Write((byte)0x81); w.Write((ushort)cols.Count);
            foreach (var c in cols)
            {
                // Every column is marked nullable, while SQL Server reports each column's real
                // nullability.
                w.Write(0u); w.Write((ushort)0x0009); // nullable, updateable unknown
                TypeInfo(c.Type, true);
                BVarChar(c.Name);
            }
        }

        public void Row(List<Column> cols, object[] vals)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, vals[i], true);
        }

        public void ReturnValue(ushort ordinal, string name, ColType t, object storedValue)
        {
            w.Write((byte)0xAC); w.Write(ordinal); BVarChar(name); w.Write((byte)1);
            w.Write(0u); w.Write((ushort)0x0001);
            TypeInfo(t, false);
            Value(t, storedValue, false);
        }

        void TypeInfo(ColType t, bool plp)
        {
            switch (t.T)
            {
                case SType.TinyInt: w.Write((byte)0x26); w.Write((byte)1); break;
                case SType.SmallInt: w.Write((byte)0x26); w.Write((byte)2); break;
                case SType.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                case SType.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                case SType.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                case SType.Decimal: w.Write((byte)0x6A); w.Write((byte)17); w.Write(t.Prec); w.Write(t.Scale); break;
                case SType.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                case SType.Real: w.Write((byte)0x6D); w.Write((byte)4); break;
                // Every date and time column goes out as 8-byte datetime in 1/300-second steps,
                // whereas SQL Server sends date, datetime2 and the others in their own types.
                case SType.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                case SType.Guid: w.Write((byte)0x24); w.Write((byte)16); break;
                // Text columns, and binary ones on the next line, are always described as
                // max-length types whatever length they were declared with, unlike SQL Server,
                // which sends the declared length.
                case SType.NVarChar: w.Write((byte)0xE7); w.Write(plp ? (ushort)0xFFFF : (ushort)8000); w.Write(TdsConst.Collation); break;
                case SType.VarBinary: w.Write((byte)0xA5); w.Write(plp ? (ushort)0xFFFF : (ushort)8000); break;
            }
        }

        void Value(ColType t, object stored, bool plp)
        {
            object v = stored == null || stored is DBNull ? null : t.ToClr(stored);
            switch (t.T)
            {
                case SType.TinyInt: if (v == null) w.Write((byte)0); else { w.Write((byte)1); w.Write((byte)v); } break;
                case SType.SmallInt: if (v == null) w.Write((byte)0); else { w.Write((byte)2); w.Write((short)v); } break;
                case SType.Int: if (v == null) w.Write((byte)0); else { w.Write((byte)4); w.Write((int)v); } break;
                case SType.BigInt: if (v == null) w.Write((byte)0); else { w.Write((byte)8); w.Write((long)v); } break;
                case SType.Bit: if (v == null) w.Write((byte)0); else { w.Write((byte)1); w.Write((bool)v ? (byte)1 : (byte)0); } break;
                case SType.Decimal:
                    if (v == null) { w.Write((byte)0); break; }
                    {
                        var d = (decimal)v;
                        var txt = Math.Abs(d).ToString("F" + t.Scale, System.Globalization.CultureInfo.InvariantCulture).Replace(".", "");
                        var mag = BigInteger.Parse(txt);
                        var bytes = mag.ToByteArray(isUnsigned: true, isBigEndian: false);
                        var outb = new byte[16];
                        Array.Copy(bytes, outb, Math.Min(16, bytes.Length));
                        w.Write((byte)17); w.Write(d < 0 ? (byte)0 : (byte)1); w.Write(outb);
                    }
                    break;
                case SType.Float: if (v == null) w.Write((byte)0); else { w.Write((byte)8); w.Write((double)v); } break;
                case SType.Real: if (v == null) w.Write((byte)0); else { w.Write((byte)4); w.Write((float)v); } break;
                case SType.DateTime:
                    if (v == null) { w.Write((byte)0); break; }
                    {
                        var dt = (DateTime)v;
                        int days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                        long ticks = (long)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
                        if (ticks >= 25920000) { days++; ticks = 0; }
                        w.Write((byte)8); w.Write(days); w.Write((uint)ticks);
                    }
                    break;
                case SType.Guid: if (v == null) w.Write((byte)0); else { w.Write((byte)16); w.Write(((Guid)v).ToByteArray()); } break;
                case SType.NVarChar:
                    {
                        byte[] b = v == null ? null : Encoding.Unicode.GetBytes((string)v);
                        if (plp) Plp(b);
                        else if (b == null) w.Write((ushort)0xFFFF);
                        else { if (b.Length > 8000) Array.Resize(ref b, 8000); w.Write((ushort)b.Length); w.Write(b); }
                    }
                    break;
                case SType.VarBinary:
                    {
                        var b = (byte[])v;
                        if (plp) Plp(b);
                        else if (b == null) w.Write((ushort)0xFFFF);
                        else { if (b.Length > 8000) Array.Resize(ref b, 8000); w.Write((ushort)b.Length); w.Write(b); }
                    }
                    break;
            }
        }

        void Plp(byte[] b)
        {
            if (b == null) { w.Write(ulong.MaxValue); return; }
            w.Write((ulong)b.Length);
            if (b.Length > 0) { w.Write((uint)b.Length); w.Write(b); }
            w.Write(0u);
        }
    }

    // Reads request payloads (LOGIN7 fields, ALL_HEADERS, RPC parameters).
    public sealed class TdsIn
    {
        readonly byte[] b;
        public int Pos;
        public TdsIn(byte[] data, int pos = 0) { b = data; Pos = pos; }
        public bool Eof => Pos >= b.Length;
        public byte U8() => b[Pos++];
        public ushort U16() { var v = BitConverter.ToUInt16(b, Pos); Pos += 2; return v; }
        public int I32() { var v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
        public uint U32() { var v = BitConverter.ToUInt32(b, Pos); Pos += 4; return v; }
        public ulong U64() { var v = BitConverter.ToUInt64(b, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(b, Pos, r, 0, n); Pos += n; return r; }
        public string UStr(int chars) { var s = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => UStr(U8());
        public string USVarChar() => UStr(U16());

        public void SkipAllHeaders()
        {
            if (b.Length - Pos < 4) return;
            int total = BitConverter.ToInt32(b, Pos);
            // The transaction descriptor and any other headers are skipped unread, whereas SQL
            // Server uses them to tie a request to its transaction.
            if (total >= 4 && total <= b.Length - Pos) Pos += total;
        }

        public string RestAsUnicode() => Encoding.Unicode.GetString(b, Pos, b.Length - Pos);

        byte[] ReadPlp()
        {
            ulong total = U64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                uint n = U32();
                if (n == 0) break;
                ms.Write(b, Pos, (int)n); Pos += (int)n;
            }
            return ms.ToArray();
        }

        // One TYPE_INFO and its value; returns the column type and the CLR value (null for NULL).
        public (ColType type, object value) TypedValue()
        {
            byte tt = U8();
            switch (tt)
            {
                case 0x30: return (new ColType(SType.TinyInt), U8());
                case 0x32: return (new ColType(SType.Bit), U8() != 0);
                case 0x34: return (new ColType(SType.SmallInt), (short)U16());
                case 0x38: return (new ColType(SType.Int), I32());
                case 0x7F: return (new ColType(SType.BigInt), (long)U64());
                case 0x3B: return (new ColType(SType.Real), BitConverter.ToSingle(Bytes(4), 0));
                case 0x3E: return (new ColType(SType.Float), BitConverter.ToDouble(Bytes(8), 0));
                case 0x3D: return (new ColType(SType.DateTime), DateTimeVal(8));
                case 0x3A: return (new ColType(SType.DateTime), DateTimeVal(4));
                case 0x3C: return (new ColType(SType.Decimal, 19, 4), MoneyVal(8));
                case 0x7A: return (new ColType(SType.Decimal, 10, 4), MoneyVal(4));
                case 0x26:
                    {
                        byte max = U8(); byte len = U8();
                        var t = new ColType(max == 1 ? SType.TinyInt : max == 2 ? SType.SmallInt : max == 8 ? SType.BigInt : SType.Int);
                        if (len == 0) return (t, null);
                        object v = len switch { 1 => (object)U8(), 2 => (short)U16(), 4 => I32(), _ => (long)U64() };
                        return (t, v);
                    }
                case 0x68: { U8(); byte len = U8(); return (new ColType(SType.Bit), len == 0 ? null : (object)(U8() != 0)); }
                case 0x6D:
                    {
                        byte max = U8(); byte len = U8();
                        var t = new ColType(max == 4 ? SType.Real : SType.Float);
                        if (len == 0) return (t, null);
                        return (t, len == 4 ? (object)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0));
                    }
                case 0x6E: { U8(); byte len = U8(); return (new ColType(SType.Decimal, 19, 4), len == 0 ? null : (object)MoneyVal(len)); }
                case 0x6F: { U8(); byte len = U8(); return (new ColType(SType.DateTime), len == 0 ? null : (object)DateTimeVal(len)); }
                case 0x6A: case 0x6C:
                    {
                        U8(); byte prec = U8(); byte scale = U8(); byte len = U8();
                        var t = new ColType(SType.Decimal, prec, scale);
                        if (len == 0) return (t, null);
                        byte sign = U8();
                        var mag = new BigInteger(Bytes(len - 1), isUnsigned: true, isBigEndian: false);
                        var d = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                        return (t, sign == 0 ? -d : d);
                    }
                case 0x24: { U8(); byte len = U8(); return (new ColType(SType.Guid), len == 0 ? null : (object)new Guid(Bytes(16))); }
                case 0x28: { byte len = U8(); return (new ColType(SType.DateTime), len == 0 ? null : (object)DateVal()); }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        byte scale = U8(); byte len = U8();
                        var t = new ColType(tt == 0x29 ? SType.NVarChar : SType.DateTime);
                        if (len == 0) return (t, null);
                        int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        var tb = Bytes(tlen); var tb8 = new byte[8]; Array.Copy(tb, tb8, tlen);
                        long units = BitConverter.ToInt64(tb8, 0);
                        var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                        if (tt == 0x29) return (t, time.ToString());
                        var date = DateVal();
                        // The two offset bytes are skipped, so the result is the UTC date and time
                        // the value holds, without its offset, while SQL Server keeps the offset.
                        if (tt == 0x2B) Bytes(2);
                        return (t, date + time);
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    {
                        ushort max = U16(); Bytes(5);
                        bool unicode = tt == 0xE7 || tt == 0xEF;
                        byte[] raw;
                        if (max == 0xFFFF) raw = ReadPlp();
                        else { ushort len = U16(); raw = len == 0xFFFF ? null : Bytes(len); }
                        var t = new ColType(SType.NVarChar);
                        if (raw == null) return (t, null);
                        // Non-Unicode text is decoded as Latin-1 whatever collation the five
                        // skipped bytes name, whereas SQL Server uses that collation's code page.
                        return (t, unicode ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw));
                    }
                case 0xA5: case 0xAD:
                    {
                        ushort max = U16();
                        byte[] raw;
                        if (max == 0xFFFF) raw = ReadPlp();
                        else { ushort len = U16(); raw = len == 0xFFFF ? null : Bytes(len); }
                        return (new ColType(SType.VarBinary), raw);
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        // In an RPC parameter: max length, collation (text types), then length + data, no text pointer.
                        I32(); if (tt != 0x22) Bytes(5);
                        int len = I32();
                        if (len == -1) return (new ColType(tt == 0x22 ? SType.VarBinary : SType.NVarChar), null);
                        var raw = Bytes(len);
                        if (tt == 0x22) return (new ColType(SType.VarBinary), raw);
                        return (new ColType(SType.NVarChar), tt == 0x63 ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw));
                    }
                case 0xF1:
                    {
                        byte schema = U8();
                        if (schema != 0) { BVarChar(); BVarChar(); USVarChar(); }
                        var raw = ReadPlp();
                        return (new ColType(SType.NVarChar), raw == null ? null : Encoding.Unicode.GetString(raw));
                    }
            }
            // Types not listed, such as sql_variant, user-defined types and table-valued
            // parameters, are refused here, while SQL Server accepts them.
            throw new SqlError(8009, "The stand-in does not accept parameters of TDS type 0x" + tt.ToString("X2") + ".");
        }

        decimal MoneyVal(int len)
        {
            long v = len == 4 ? I32() : ((long)I32() << 32) | U32();
            return v / 10000m;
        }

        DateTime DateTimeVal(int len)
        {
            if (len == 4) { ushort days = U16(); ushort mins = U16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
            int d = I32(); uint ticks = U32();
            return new DateTime(1900, 1, 1).AddDays(d).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerSecond / 300.0)));
        }

        DateTime DateVal()
        {
            var db = Bytes(3);
            int days = db[0] | (db[1] << 8) | (db[2] << 16);
            return new DateTime(1, 1, 1).AddDays(days);
        }
    }
}
