// A stand-in for Microsoft SQL Server (not the real thing): reading typed RPC parameters, and a cache of string columns.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>A parameter received in an RPC request.</summary>
    internal sealed class RpcParam
    {
        public string Name;
        public byte Status;
        public byte Code;
        public int MaxLen;
        public byte Precision;
        public byte Scale;
        public bool Plp;
        public object Value;

        public bool IsOutput => (Status & 1) != 0;

        public bool IsString => Code == TdsConst.NVarChar || Code == TdsConst.NChar || Code == TdsConst.BigVarChar || Code == TdsConst.BigChar
            || Code == TdsConst.Text || Code == TdsConst.NText || Code == TdsConst.Xml;
    }

    /// <summary>Decodes RPC parameter metadata and values (TYPE_INFO + TYPE_VARBYTE) into .NET values.</summary>
    internal static class RpcReader
    {
        private static readonly Dictionary<int, Encoding> Encodings = new Dictionary<int, Encoding>();

        public static RpcParam ReadParam(TdsCursor c)
        {
            var p = new RpcParam();
            p.Name = c.UString(c.U8());
            p.Status = c.U8();
            p.Code = c.U8();
            byte[] collation = null;
            // Fixed-length types: INT1, BIT, INT2, INT4, DATETIM4, FLT4, MONEY4, MONEY, DATETIME, FLT8, INT8.
            int fixedLength = Array.IndexOf(new byte[] { 0x30, 0x32 }, p.Code) >= 0 ? 1 : p.Code == 0x34 ? 2
                : Array.IndexOf(new byte[] { 0x38, 0x3A, 0x3B, 0x7A }, p.Code) >= 0 ? 4 : Array.IndexOf(new byte[] { 0x3C, 0x3D, 0x3E, 0x7F }, p.Code) >= 0 ? 8 : 0;
            if (fixedLength > 0)
            {
                p.MaxLen = fixedLength;
                p.Value = Fixed(c, p.Code, fixedLength);
                return p;
            }
            switch (p.Code)
            {
                case TdsConst.Guid: case TdsConst.IntN: case TdsConst.BitN: case TdsConst.FltN: case TdsConst.MoneyN: case TdsConst.DateTimeN:
                    p.MaxLen = c.U8();
                    int len = c.U8();
                    p.Value = len == 0 ? null : Fixed(c, p.Code, len);
                    return p;
                case TdsConst.DecimalN:
                case TdsConst.NumericN:
                    p.MaxLen = c.U8();
                    p.Precision = c.U8();
                    p.Scale = c.U8();
                    int dlen = c.U8();
                    if (dlen > 0)
                    {
                        bool positive = c.U8() == 1;
                        var data = new int[4];
                        byte[] mag = c.Bytes(dlen - 1);
                        for (int i = 0; i < mag.Length / 4; i++)
                        {
                            data[i] = BitConverter.ToInt32(mag, i * 4);
                        }
                        var sd = new SqlDecimal(p.Precision, p.Scale, positive, data);
                        // A decimal with precision above 28 is passed on as a double, so digits
                        // beyond what a double holds are lost; SQL Server keeps all 38 digits.
                        p.Value = sd.Precision > 28 ? (object)sd.ToDouble() : sd.Value;
                    }
                    return p;
                case TdsConst.DateN:
                    int dn = c.U8();
                    p.Value = dn == 0 ? null : (object)Date(c);
                    return p;
                case TdsConst.TimeN:
                case TdsConst.DateTime2N:
                case TdsConst.DateTimeOffsetN:
                    p.Scale = c.U8();
                    int tl = c.U8();
                    if (tl > 0)
                    {
                        int timeLen = p.Code == TdsConst.TimeN ? tl : p.Code == TdsConst.DateTime2N ? tl - 3 : tl - 5;
                        byte[] tb = c.Bytes(timeLen);
                        long units = 0;
                        for (int i = tb.Length - 1; i >= 0; i--) units = (units << 8) | tb[i];
                        var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - p.Scale));
                        if (p.Code == TdsConst.TimeN)
                        {
                            p.Value = time;
                            return p;
                        }
                        DateTime dt = Date(c) + time;
                        if (p.Code == TdsConst.DateTimeOffsetN)
                        {
                            // The offset is added to the UTC time and then dropped, so the value
                            // reaches MariaDB as a plain DateTime; SQL Server keeps a
                            // datetimeoffset together with its offset.
                            dt = dt.AddMinutes((short)c.U16());
                        }
                        p.Value = dt;
                    }
                    return p;
                case TdsConst.BigVarBinary: case TdsConst.BigBinary:
                case TdsConst.BigVarChar: case TdsConst.BigChar: case TdsConst.NVarChar: case TdsConst.NChar:
                    p.MaxLen = c.U16();
                    p.Plp = p.MaxLen == 0xFFFF;
                    if (p.Code != TdsConst.BigVarBinary && p.Code != TdsConst.BigBinary)
                    {
                        collation = c.Bytes(5);
                    }
                    byte[] bytes;
                    if (p.Plp)
                    {
                        bytes = Plp(c);
                    }
                    else
                    {
                        int vl = c.U16();
                        bytes = vl == 0xFFFF ? null : c.Bytes(vl);
                    }
                    p.Value = Decode(p.Code, bytes, collation);
                    return p;
                case TdsConst.Image: case TdsConst.Text: case TdsConst.NText:
                    p.MaxLen = c.I32();
                    if (p.Code != TdsConst.Image)
                    {
                        collation = c.Bytes(5);
                    }
                    int ll = c.I32();
                    p.Value = Decode(p.Code, ll < 0 ? null : c.Bytes(ll), collation);
                    return p;
                case TdsConst.Xml:
                    // Any XML schema information is skipped and the value is handed on as plain
                    // text, with none of the well-formedness or schema checks SQL Server makes on
                    // xml parameters.
                    if (c.U8() == 1)
                    {
                        c.Bytes(c.U8() * 2);
                        c.Bytes(c.U8() * 2);
                        c.Bytes(c.U16() * 2);
                    }
                    p.Plp = true;
                    p.Value = Decode(TdsConst.NVarChar, Plp(c), null);
                    return p;
                default:
                    // Types not listed, such as sql_variant, user-defined and table-valued
                    // parameters, which SQL Server accepts, end the request here with error 50000
                    // through Session's Guard.
                    throw new NotSupportedException("parameter type 0x" + p.Code.ToString("X2") + " of " + p.Name);
            }
        }

        private static DateTime Date(TdsCursor c)
        {
            int days = c.U8() | (c.U8() << 8) | (c.U8() << 16);
            return new DateTime(1, 1, 1).AddDays(days);
        }

        private static byte[] Plp(TdsCursor c)
        {
            long total = c.I64();
            if (total == -1)
            {
                return null;
            }
            var ms = new System.IO.MemoryStream();
            while (true)
            {
                int chunk = c.I32();
                if (chunk == 0)
                {
                    break;
                }
                ms.Write(c.Data, c.Pos, chunk);
                c.Pos += chunk;
            }
            return ms.ToArray();
        }

        private static object Fixed(TdsCursor c, byte code, int len)
        {
            switch (code)
            {
                case TdsConst.Guid:
                    return new Guid(c.Bytes(16));
                case 0x32:
                case TdsConst.BitN:
                    return c.U8() != 0;
                case TdsConst.FltN:
                case 0x3B:
                case 0x3E:
                    return len == 4 ? (object)BitConverter.ToSingle(c.Bytes(4), 0) : BitConverter.ToDouble(c.Bytes(8), 0);
                case TdsConst.MoneyN:
                case 0x3C:
                case 0x7A:
                    if (len == 4)
                    {
                        return c.I32() / 10000m;
                    }
                    long hi = c.I32();
                    uint lo = c.U32();
                    return ((hi << 32) | lo) / 10000m;
                case TdsConst.DateTimeN:
                case 0x3D:
                case 0x3A:
                    if (len == 4)
                    {
                        int d = c.U16();
                        return TdsConst.BaseDate.AddDays(d).AddMinutes(c.U16());
                    }
                    int days = c.I32();
                    uint ticks = c.U32();
                    return TdsConst.BaseDate.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
                default:
                    switch (len)
                    {
                        case 1: return c.U8();
                        case 2: return (short)c.U16();
                        case 4: return c.I32();
                        default: return c.I64();
                    }
            }
        }

        private static object Decode(byte code, byte[] bytes, byte[] collation)
        {
            if (bytes == null)
            {
                return null;
            }
            if (code == TdsConst.NVarChar || code == TdsConst.NChar || code == TdsConst.NText)
            {
                return Encoding.Unicode.GetString(bytes);
            }
            if (code == TdsConst.BigVarChar || code == TdsConst.BigChar || code == TdsConst.Text)
            {
                return EncodingOf(collation).GetString(bytes);
            }
            return bytes;
        }

        /// <summary>The code page a varchar value was encoded in, from its collation's LCID.</summary>
        private static Encoding EncodingOf(byte[] collation)
        {
            int lcid = collation == null ? 0x0804 : collation[0] | (collation[1] << 8) | ((collation[2] & 0x0F) << 16);
            int codePage = 1252;
            try
            {
                // Only the LCID's code page is used; a collation with a nonzero sort ID falls back
                // to code page 1252, where SQL Server would use the code page that sort ID names.
                if (collation == null || collation[4] == 0)
                {
                    codePage = CultureInfo.GetCultureInfo(lcid).TextInfo.ANSICodePage;
                }
            }
            catch (ArgumentException)
            {
            }
            lock (Encodings)
            {
                Encoding e;
                if (!Encodings.TryGetValue(codePage, out e))
                {
                    try
                    {
                        e = Encoding.GetEncoding(codePage);
                    }
                    catch (Exception)
                    {
                        e = Encoding.GetEncoding(1252);
                    }
                    Encodings[codePage] = e;
                }
                return e;
            }
        }

        /// <summary>The wire type an output parameter is returned in: the type the client declared.</summary>
        public static TdsType TypeOf(RpcParam p)
        {
            switch (p.Code)
            {
                case TdsConst.IntN: return TdsType.Int(p.MaxLen);
                case 0x30: return TdsType.Int(1);
                case 0x34: return TdsType.Int(2);
                case 0x38: return TdsType.Int(4);
                case 0x7F: return TdsType.Int(8);
                case TdsConst.BitN: case 0x32: return TdsType.Bit();
                case TdsConst.FltN: return TdsType.Float(p.MaxLen);
                case 0x3B: return TdsType.Float(4);
                case 0x3E: return TdsType.Float(8);
                case TdsConst.MoneyN: case 0x3C: case 0x7A: return TdsType.Money();
                case TdsConst.DecimalN: case TdsConst.NumericN: return TdsType.Decimal(p.Precision, p.Scale);
                case TdsConst.Guid: return TdsType.Guid();
                case TdsConst.BigVarBinary: case TdsConst.BigBinary: case TdsConst.Image: return TdsType.VarBinary(p.Plp ? 0 : p.MaxLen);
                case TdsConst.NVarChar: case TdsConst.NChar: return TdsType.NVarChar(p.Plp ? 0 : p.MaxLen / 2);
                // A varchar output parameter comes back as nvarchar, not in the varchar type SQL
                // Server would return.
                case TdsConst.BigVarChar: case TdsConst.BigChar: return TdsType.NVarChar(p.Plp ? 0 : p.MaxLen);
                case TdsConst.Text: case TdsConst.NText: case TdsConst.Xml: return TdsType.NVarChar(0);
                // Every other type, including date, time, datetime2 and datetimeoffset, is
                // returned as datetime.
                default: return TdsType.DateTime();
            }
        }
    }

    /// <summary>Column names that are text in every table of the database, so that name + name concatenates.</summary>
    internal static class SchemaCache
    {
        private static readonly object Gate = new object();
        private static HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private static DateTime loaded = DateTime.MinValue;
        private static string loadedFor;

        public static bool IsStringColumn(MySqlConnection db, string name)
        {
            lock (Gate)
            {
                if (DateTime.UtcNow - loaded > TimeSpan.FromSeconds(30) || loadedFor != db.Database)
                {
                    var fresh = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    try
                    {
                        using (var cmd = new MySqlCommand(
                            "SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() GROUP BY COLUMN_NAME "
                            + "HAVING MIN(DATA_TYPE IN ('char','varchar','tinytext','text','mediumtext','longtext','enum','set')) = 1", db))
                        using (var r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                fresh.Add(r.GetString(0));
                            }
                        }
                    }
                    catch (MySqlException)
                    {
                    }
                    names = fresh;
                    loaded = DateTime.UtcNow;
                    loadedFor = db.Database;
                }
                return names.Contains(name);
            }
        }
    }
}
