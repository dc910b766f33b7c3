// TDS token writer and parameter reader for the SQL Server stand-in (Program.cs).
using System.Text;

class Tds
{
    readonly MemoryStream buffer = new MemoryStream();
    public byte[] ToArray() => buffer.ToArray();
    public void Bytes(byte[] b) => buffer.Write(b);
    public void Short(int v) => Bytes(BitConverter.GetBytes((ushort)v));
    public void Int(int v) => Bytes(BitConverter.GetBytes(v));
    public static byte[] BVarChar(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();

    public void Token(byte token, byte[] body) { buffer.WriteByte(token); Short(body.Length); Bytes(body); }

    public void EnvChange(byte type, byte[] newValue, byte[] oldValue) => Token(0xE3, new[] { type }.Concat(newValue).Concat(oldValue).ToArray());

    /// <summary>DONE, DONEPROC or DONEINPROC; SqlClient counts rows affected only when the command is not a SELECT (0xC1).</summary>
    public void Done(byte token, ushort status, long count, bool select = true)
    {
        buffer.WriteByte(token); Short(status); Short(select ? 0xC1 : 0xC5); Bytes(BitConverter.GetBytes(count));
    }

    static readonly DateTime Epoch = new DateTime(1900, 1, 1);

    public void Rows(Sql.Result result)
    {
        buffer.WriteByte(0x81); Short(result.Types.Length);
        var scales = new byte[result.Types.Length];
        for (int c = 0; c < result.Types.Length; c++)
        {
            // Every column is declared nullable with user type 0. SQL Server marks NOT NULL
            // columns as such.
            Int(0); Short(1);
            var t = result.Types[c];
            if (t == typeof(int) || t == typeof(short)) Bytes(new byte[] { 0x26, 4 });
            else if (t == typeof(long)) Bytes(new byte[] { 0x26, 8 });
            else if (t == typeof(bool)) Bytes(new byte[] { 0x68, 1 });
            else if (t == typeof(double) || t == typeof(float)) Bytes(new byte[] { 0x6D, 8 });
            else if (t == typeof(DateTime)) Bytes(new byte[] { 0x6F, 8 });
            else if (t == typeof(decimal))
            {
                // Decimals are declared with precision 38 and the largest scale found in the rows.
                // SQL Server reports the column's declared precision and scale.
                scales[c] = (byte)result.Rows.Select(row => row[c] is decimal d ? d.Scale : 0).DefaultIfEmpty(0).Max();
                Bytes(new byte[] { 0x6C, 17, 38, scales[c] });
            }
            else if (t == typeof(byte[])) Bytes(new byte[] { 0xA5, 0xFF, 0xFF });
            else Bytes(new byte[] { 0xE7, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34 });
            Bytes(BVarChar(result.Names[c]));
        }
        foreach (var row in result.Rows)
        {
            buffer.WriteByte(0xD1);
            for (int c = 0; c < row.Length; c++) Value(result.Types[c], row[c], scales[c]);
        }
    }

    void Value(Type t, object v, byte scale)
    {
        bool plp = t == typeof(byte[]) || !(t.IsPrimitive || t == typeof(decimal) || t == typeof(DateTime));
        if (v is DBNull) { Bytes(plp ? BitConverter.GetBytes(ulong.MaxValue) : new byte[] { 0 }); return; }
        switch (v)
        {
            case short s: buffer.WriteByte(4); Int(s); break;
            case int i: buffer.WriteByte(4); Int(i); break;
            case long l: buffer.WriteByte(8); Bytes(BitConverter.GetBytes(l)); break;
            case bool b: buffer.WriteByte(1); buffer.WriteByte((byte)(b ? 1 : 0)); break;
            case double or float: buffer.WriteByte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); break;
            case DateTime d:
                buffer.WriteByte(8); Int((d.Date - Epoch).Days);
                Bytes(BitConverter.GetBytes((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3))); break;
            case decimal m:
                var whole = decimal.Round(Math.Abs(m), scale);
                for (int i = 0; i < scale; i++) whole *= 10;
                var bits = decimal.GetBits(decimal.Truncate(whole));
                buffer.WriteByte(17); buffer.WriteByte((byte)(m < 0 ? 0 : 1));
                Int(bits[0]); Int(bits[1]); Int(bits[2]); Int(0); break;
            default:
                var data = v as byte[] ?? Encoding.Unicode.GetBytes(v.ToString());
                Bytes(BitConverter.GetBytes((ulong)data.Length));
                if (data.Length > 0) { Int(data.Length); Bytes(data); }
                Int(0); break;
        }
    }

    /// <summary>Reads one RPC parameter: its TYPE_INFO and its value.</summary>
    public static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte(), scale = 0;
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
                r.ReadByte(); break;
            case 0x6A: case 0x6C: r.ReadBytes(2); scale = r.ReadByte(); break;
            case 0x2A: scale = r.ReadByte(); break;
            case 0x28: break;
            case 0xE7: case 0xA7: case 0xEF: case 0xAF:
                if (r.ReadUInt16() == 0xFFFF) { r.ReadBytes(5); return Text(type, Plp(r)); }
                r.ReadBytes(5);
                int length = r.ReadUInt16();
                return length == 0xFFFF ? DBNull.Value : Text(type, r.ReadBytes(length));
            case 0xA5: case 0xAD:
                if (r.ReadUInt16() == 0xFFFF) return (object)Plp(r) ?? DBNull.Value;
                int size = r.ReadUInt16();
                return size == 0xFFFF ? DBNull.Value : r.ReadBytes(size);
            // Parameter types not listed here cause an error. SQL Server accepts them.
            default: throw new NotSupportedException("Parameter type 0x" + type.ToString("X2"));
        }
        int n = r.ReadByte();
        if (n == 0) return DBNull.Value;
        var b = r.ReadBytes(n);
        switch (type)
        {
            case 0x26: return n == 8 ? BitConverter.ToInt64(b) : n == 2 ? BitConverter.ToInt16(b) : n == 1 ? b[0] : BitConverter.ToInt32(b);
            case 0x68: return b[0] != 0;
            case 0x6D: return n == 8 ? BitConverter.ToDouble(b) : BitConverter.ToSingle(b);
            case 0x24: return new Guid(b);
            case 0x6F: return Epoch.AddDays(BitConverter.ToInt32(b)).AddMilliseconds(BitConverter.ToUInt32(b, 4) / 0.3);
            case 0x28: return new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16);
            case 0x2A:
                long ticks = 0;
                for (int i = n - 4; i >= 0; i--) ticks = ticks << 8 | b[i];
                for (int i = scale; i < 7; i++) ticks *= 10;
                return new DateTime(1, 1, 1).AddDays(b[n - 3] | b[n - 2] << 8 | b[n - 1] << 16).AddTicks(ticks);
            default:
                return new decimal(BitConverter.ToInt32(b, 1), n > 5 ? BitConverter.ToInt32(b, 5) : 0, n > 9 ? BitConverter.ToInt32(b, 9) : 0, b[0] == 0, scale);
        }
    }

    static object Text(byte type, byte[] b) => b == null ? DBNull.Value : (type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.Latin1).GetString(b);

    static byte[] Plp(BinaryReader r)
    {
        if (r.ReadUInt64() == ulong.MaxValue) return null;
        var data = new MemoryStream();
        for (int chunk; (chunk = r.ReadInt32()) > 0;) data.Write(r.ReadBytes(chunk));
        return data.ToArray();
    }
}
