// Stands in for Microsoft SQL Server: the TDS tokens the stand-in writes and the RPC parameter values it reads.
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    public class TdsWriter
    {
        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);
        private readonly MemoryStream ms = new MemoryStream();

        public byte[] ToArray()
        {
            return ms.ToArray();
        }

        public void U8(int v)
        {
            ms.WriteByte((byte)v);
        }

        public void U16(int v)
        {
            ms.Write(BitConverter.GetBytes((ushort)v));
        }

        public void I32(int v)
        {
            ms.Write(BitConverter.GetBytes(v));
        }

        public void U64(ulong v)
        {
            ms.Write(BitConverter.GetBytes(v));
        }

        public void Bytes(byte[] b)
        {
            ms.Write(b);
        }

        public void BVarchar(string s)
        {
            U8(s.Length);
            Bytes(Encoding.Unicode.GetBytes(s));
        }

        public void UsVarchar(string s)
        {
            U16(s.Length);
            Bytes(Encoding.Unicode.GetBytes(s));
        }

        private void Message(byte token, int number, int state, int cls, string text)
        {
            if (text.Length > 4000)
            {
                text = text.Substring(0, 4000);
            }
            string server = "SqlServerStandIn";
            U8(token);
            U16(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            I32(number);
            U8(state);
            U8(cls);
            UsVarchar(text);
            BVarchar(server);
            BVarchar("");
            I32(1);
        }

        public void Error(int number, int state, int cls, string text)
        {
            Message(0xAA, number, state, cls, text);
        }

        public void Info(int number, int state, int cls, string text)
        {
            Message(0xAB, number, state, cls, text);
        }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            U8(0xE3);
            U16(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            U8(type);
            BVarchar(newValue);
            BVarchar(oldValue);
        }

        public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue)
        {
            U8(0xE3);
            U16(1 + 1 + newValue.Length + 1 + oldValue.Length);
            U8(type);
            U8(newValue.Length);
            Bytes(newValue);
            U8(oldValue.Length);
            Bytes(oldValue);
        }

        public void LoginAck()
        {
            string name = "Microsoft SQL Server";
            U8(0xAD);
            U16(1 + 4 + 1 + name.Length * 2 + 4);
            U8(1);
            // The acknowledgement always carries the same interface and version bytes, whatever
            // the client asked for. SQL Server answers with the TDS version agreed with the
            // client.
            Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarchar(name);
            Bytes(new byte[] { 11, 0, 0x0B, 0xB8 });
        }

        public void Done(int status, int curCmd, long count, byte token = 0xFD)
        {
            U8(token);
            U16(status);
            U16(curCmd);
            U64((ulong)count);
        }

        public void ReturnStatus(int value)
        {
            U8(0x79);
            I32(value);
        }

        public void ColMetadata(List<ResultColumn> cols)
        {
            U8(0x81);
            U16(cols.Count);
            foreach (var c in cols)
            {
                I32(0);
                U16(c.Flags);
                U8(c.Type);
                switch (c.Type)
                {
                    case 0x26:
                    case 0x68:
                    case 0x6D:
                    case 0x6F:
                        U8(c.Size);
                        break;
                    case 0x6A:
                        // Decimal columns always declare 17 bytes, where SQL Server uses 5, 9, 13
                        // or 17 according to precision. Value also always writes 17-byte decimals.
                        U8(17);
                        U8(c.Precision);
                        U8(c.Scale);
                        break;
                    case 0x29:
                        // Time columns always declare scale 7, unlike SQL Server, which sends the
                        // column's own scale.
                        U8(7);
                        break;
                    case 0xE7:
                        U16(c.Size);
                        // Every text column carries this one collation, while SQL Server sends
                        // each column's own collation.
                        Bytes(Collation);
                        break;
                    case 0xA5:
                        U16(c.Size);
                        break;
                }
                BVarchar(c.Name);
            }
        }

        /// <summary>TABNAME and COLINFO, sent after COLMETADATA in browse mode (SET NO_BROWSETABLE ON).</summary>
        public void BrowseInfo(List<ResultColumn> cols)
        {
            var tables = cols.Select(c => c.BaseTable).Where(t => !string.IsNullOrEmpty(t)).Distinct().ToList();
            var tab = new TdsWriter();
            foreach (var t in tables)
            {
                tab.U8(1);
                tab.UsVarchar(t);
            }
            byte[] tb = tab.ToArray();
            U8(0xA4);
            U16(tb.Length);
            Bytes(tb);
            var info = new TdsWriter();
            for (int i = 0; i < cols.Count; i++)
            {
                var c = cols[i];
                int table = string.IsNullOrEmpty(c.BaseTable) ? 0 : tables.IndexOf(c.BaseTable) + 1;
                bool renamed = table > 0 && !string.IsNullOrEmpty(c.BaseColumn) && c.BaseColumn != c.Name;
                info.U8(i + 1);
                info.U8(table);
                // Only columns in the select list get COLINFO. SQL Server in browse mode also adds
                // hidden key columns that the query did not select.
                info.U8((table == 0 ? 0x04 : 0) | (c.IsKey ? 0x08 : 0) | (renamed ? 0x20 : 0));
                if (renamed)
                {
                    info.BVarchar(c.BaseColumn);
                }
            }
            byte[] ib = info.ToArray();
            U8(0xA5);
            U16(ib.Length);
            Bytes(ib);
        }

        public void Value(ResultColumn c, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (c.Type)
            {
                case 0x26:
                case 0x68:
                case 0x6D:
                    if (isNull)
                    {
                        U8(0);
                        return;
                    }
                    U8(c.Size);
                    if (c.Type == 0x68)
                    {
                        U8(Convert.ToBoolean(v) ? 1 : 0);
                    }
                    else if (c.Type == 0x6D)
                    {
                        Bytes(c.Size == 4 ? BitConverter.GetBytes(Convert.ToSingle(v)) : BitConverter.GetBytes(Convert.ToDouble(v)));
                    }
                    else
                    {
                        long l = v is ulong u ? (long)u : Convert.ToInt64(v);
                        Bytes(BitConverter.GetBytes(l).Take(c.Size).ToArray());
                    }
                    return;
                case 0x6F:
                    if (isNull)
                    {
                        U8(0);
                        return;
                    }
                    DateTime d = Convert.ToDateTime(v);
                    int days = (int)Math.Floor((d.Date - Epoch1900).TotalDays);
                    long ticks = (long)Math.Round(d.TimeOfDay.Ticks / 10000.0 * 0.3);
                    if (ticks >= 25920000)
                    {
                        days++;
                        ticks = 0;
                    }
                    U8(8);
                    I32(days);
                    I32((int)ticks);
                    return;
                case 0x28:
                    if (isNull)
                    {
                        U8(0);
                        return;
                    }
                    int dd = (int)(Convert.ToDateTime(v).Date - DateTime.MinValue).TotalDays;
                    U8(3);
                    Bytes(BitConverter.GetBytes(dd).Take(3).ToArray());
                    return;
                case 0x29:
                    if (isNull)
                    {
                        U8(0);
                        return;
                    }
                    TimeSpan ts = v is TimeSpan t ? t : Convert.ToDateTime(v).TimeOfDay;
                    U8(5);
                    Bytes(BitConverter.GetBytes(ts.Ticks).Take(5).ToArray());
                    return;
                case 0x6A:
                    if (isNull)
                    {
                        U8(0);
                        return;
                    }
                    decimal m = Math.Round(Convert.ToDecimal(v), c.Scale);
                    BigInteger unscaled = new BigInteger(Math.Abs(m) * (decimal)Math.Pow(10, c.Scale));
                    byte[] mag = new byte[16];
                    byte[] raw = unscaled.ToByteArray(isUnsigned: true);
                    Array.Copy(raw, mag, Math.Min(16, raw.Length));
                    U8(17);
                    U8(m < 0 ? 0 : 1);
                    Bytes(mag);
                    return;
                case 0xE7:
                case 0xA5:
                    byte[] data = isNull ? null : (c.Type == 0xA5 ? (byte[])v : Encoding.Unicode.GetBytes(Text(v)));
                    if (c.Size != 0xFFFF)
                    {
                        U16(data == null ? 0xFFFF : data.Length);
                        if (data != null)
                        {
                            Bytes(data);
                        }
                        return;
                    }
                    if (data == null)
                    {
                        U64(ulong.MaxValue);
                        return;
                    }
                    U64((ulong)data.Length);
                    if (data.Length > 0)
                    {
                        I32(data.Length);
                        Bytes(data);
                    }
                    I32(0);
                    return;
            }
        }

        public static string Text(object v)
        {
            switch (v)
            {
                case DateTime dt:
                    return dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
                case IFormattable f:
                    return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                default:
                    return v.ToString();
            }
        }
    }

    /// <summary>A result column as it goes to the client.</summary>
    public class ResultColumn
    {
        public string Name;
        public byte Type;
        public int Size;
        public int Precision;
        public int Scale;
        public int Flags;
        public string BaseTable;
        public string BaseColumn;
        public bool IsKey;
    }

    /// <summary>Reads the values of RPC parameters.</summary>
    public class TdsReader
    {
        private readonly byte[] d;
        public int Pos;

        public TdsReader(byte[] data, int pos)
        {
            d = data;
            Pos = pos;
        }

        public bool AtEnd => Pos >= d.Length;

        public byte Peek => d[Pos];

        public byte U8()
        {
            return d[Pos++];
        }

        public ushort U16()
        {
            ushort v = BitConverter.ToUInt16(d, Pos);
            Pos += 2;
            return v;
        }

        public int I32()
        {
            int v = BitConverter.ToInt32(d, Pos);
            Pos += 4;
            return v;
        }

        public byte[] Take(int n)
        {
            byte[] b = new byte[n];
            Array.Copy(d, Pos, b, 0, n);
            Pos += n;
            return b;
        }

        public string Unicode(int chars)
        {
            return Encoding.Unicode.GetString(Take(chars * 2));
        }

        /// <summary>Reads TYPE_INFO and the value that follows it.</summary>
        public object Value()
        {
            byte type = U8();
            int max = 0;
            int scale = 0;
            bool unicode = type == 0xE7 || type == 0xEF || type == 0x63;
            switch (type)
            {
                case 0x1F:
                    return null;
                case 0x30:
                    return U8();
                case 0x32:
                    return U8() != 0;
                case 0x34:
                    return BitConverter.ToInt16(Take(2));
                case 0x38:
                    return I32();
                case 0x7F:
                    return BitConverter.ToInt64(Take(8));
                case 0x3B:
                    return BitConverter.ToSingle(Take(4));
                case 0x3E:
                    return BitConverter.ToDouble(Take(8));
                case 0x3D:
                    return DateTimeValue(8);
                case 0x3A:
                    return DateTimeValue(4);
                case 0x3C:
                    return Money(8);
                case 0x7A:
                    return Money(4);
                case 0x26:
                case 0x68:
                case 0x6D:
                case 0x6F:
                case 0x6E:
                case 0x24:
                    U8();
                    return NullableFixed(type, U8());
                case 0x6A:
                case 0x6C:
                    U8();
                    U8();
                    scale = U8();
                    int dl = U8();
                    if (dl == 0)
                    {
                        return null;
                    }
                    bool positive = U8() == 1;
                    var mag = new BigInteger(Take(dl - 1), isUnsigned: true);
                    decimal dec = (decimal)mag / (decimal)Math.Pow(10, scale);
                    return positive ? dec : -dec;
                case 0x28:
                    return U8() == 0 ? null : DateTime.MinValue.AddDays(ReadUInt(3));
                case 0x29:
                case 0x2A:
                case 0x2B:
                    scale = U8();
                    int tl = U8();
                    if (tl == 0)
                    {
                        return null;
                    }
                    int timeLen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long t = (long)ReadUInt(timeLen) * (long)Math.Pow(10, 7 - scale);
                    if (type == 0x29)
                    {
                        return new TimeSpan(t);
                    }
                    // The offset is added to the UTC time and then dropped, so a datetimeoffset
                    // arrives as a local DateTime without its offset, while SQL Server keeps the
                    // offset.
                    DateTime dt = DateTime.MinValue.AddDays(ReadUInt(3)).AddTicks(t);
                    if (type == 0x2B)
                    {
                        short offset = BitConverter.ToInt16(Take(2));
                        dt = dt.AddMinutes(offset);
                    }
                    return dt;
                case 0xE7:
                case 0xA7:
                case 0xEF:
                case 0xAF:
                case 0xA5:
                case 0xAD:
                    max = U16();
                    if (type != 0xA5 && type != 0xAD)
                    {
                        // The collation is skipped, and Decode always reads narrow strings as
                        // Latin-1, whereas SQL Server uses the code page of the collation.
                        Take(5);
                    }
                    byte[] data;
                    if (max == 0xFFFF)
                    {
                        data = Plp();
                    }
                    else
                    {
                        int len = U16();
                        data = len == 0xFFFF ? null : Take(len);
                    }
                    return Decode(type, data, unicode);
                case 0x63:
                case 0x23:
                case 0x22:
                    I32();
                    if (type != 0x22)
                    {
                        Take(5);
                    }
                    int ll = I32();
                    return ll < 0 ? null : Decode(type, Take(ll), unicode);
                case 0xF1:
                    U8();
                    return Decode(0xE7, Plp(), true);
                default:
                    // Types not listed here, such as sql_variant, table-valued parameters and CLR
                    // types, are refused, while SQL Server accepts them.
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2") + " is not supported by the stand-in");
            }
        }

        private static object Decode(byte type, byte[] data, bool unicode)
        {
            if (data == null)
            {
                return null;
            }
            if (type == 0xA5 || type == 0xAD || type == 0x22)
            {
                return data;
            }
            return unicode ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
        }

        private byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(Take(8));
            if (total == ulong.MaxValue)
            {
                return null;
            }
            var ms = new MemoryStream();
            while (true)
            {
                int chunk = I32();
                if (chunk == 0)
                {
                    break;
                }
                ms.Write(Take(chunk));
            }
            return ms.ToArray();
        }

        private uint ReadUInt(int n)
        {
            uint v = 0;
            for (int i = 0; i < n; i++)
            {
                v |= (uint)U8() << (8 * i);
            }
            return v;
        }

        private object NullableFixed(byte type, int len)
        {
            if (len == 0)
            {
                return null;
            }
            switch (type)
            {
                case 0x26:
                    return len == 1 ? U8() : len == 2 ? BitConverter.ToInt16(Take(2)) : len == 4 ? I32() : (object)BitConverter.ToInt64(Take(8));
                case 0x68:
                    return U8() != 0;
                case 0x6D:
                    return len == 4 ? BitConverter.ToSingle(Take(4)) : (object)BitConverter.ToDouble(Take(8));
                case 0x6F:
                    return DateTimeValue(len);
                case 0x6E:
                    return Money(len);
                default:
                    return new Guid(Take(16));
            }
        }

        private DateTime DateTimeValue(int len)
        {
            if (len == 4)
            {
                return new DateTime(1900, 1, 1).AddDays(U16()).AddMinutes(U16());
            }
            int days = I32();
            uint ticks = (uint)I32();
            return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
        }

        private decimal Money(int len)
        {
            long v;
            if (len == 4)
            {
                v = I32();
            }
            else
            {
                long hi = I32();
                uint lo = (uint)I32();
                v = (hi << 32) | lo;
            }
            return v / 10000m;
        }
    }
}
