// A stand-in for Microsoft SQL Server (not the real thing): TDS packet framing, token writing and value encoding.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>TDS packet types, token types, flags and type codes used by the stand-in.</summary>
    internal static class TdsConst
    {
        public const byte PktBatch = 1, PktRpc = 3, PktReply = 4, PktAttention = 6, PktTransaction = 14, PktLogin7 = 16, PktPrelogin = 18;
        public const byte StatusEom = 0x01, StatusIgnore = 0x02, StatusReset = 0x08, StatusResetSkipTran = 0x10;
        public const byte TokColMetadata = 0x81, TokError = 0xAA, TokInfo = 0xAB, TokReturnValue = 0xAC, TokLoginAck = 0xAD;
        public const byte TokRow = 0xD1, TokEnvChange = 0xE3, TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF, TokReturnStatus = 0x79;
        public const ushort DoneFinal = 0, DoneMore = 1, DoneError = 2, DoneCount = 0x10, DoneAttn = 0x20;
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
        public const byte Guid = 0x24, IntN = 0x26, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, FltN = 0x6D, MoneyN = 0x6E, DateTimeN = 0x6F;
        public const byte DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A, DateTimeOffsetN = 0x2B;
        public const byte BigVarBinary = 0xA5, BigVarChar = 0xA7, BigBinary = 0xAD, BigChar = 0xAF, NVarChar = 0xE7, NChar = 0xEF;
        public const byte Image = 0x22, Text = 0x23, NText = 0x63, Xml = 0xF1;

        /// <summary>Chinese_PRC_CI_AS: LCID 0x0804, ignore case/kana/width, Windows collation (sort id 0).</summary>
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        public static readonly DateTime BaseDate = new DateTime(1900, 1, 1);
    }

    /// <summary>Reads whole TDS messages (one or more packets up to EOM) from the client.</summary>
    internal sealed class TdsMessageReader
    {
        private readonly Stream stream;
        private readonly byte[] header = new byte[8];

        public TdsMessageReader(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>Reads the next message; returns false at end of stream.</summary>
        public bool Read(out byte type, out byte status, out byte[] payload)
        {
            type = status = 0;
            payload = null;
            var body = new MemoryStream();
            for (bool first = true; ; first = false)
            {
                if (!Fill(header))
                {
                    return false;
                }
                int length = (header[2] << 8) | header[3];
                var data = new byte[Math.Max(0, length - 8)];
                if (length < 8 || !Fill(data))
                {
                    return false;
                }
                type = first ? header[0] : type;
                status = first ? header[1] : status;
                body.Write(data, 0, data.Length);
                if ((header[1] & TdsConst.StatusEom) != 0)
                {
                    payload = body.ToArray();
                    return true;
                }
            }
        }

        private bool Fill(byte[] buffer)
        {
            for (int got = 0, n; got < buffer.Length; got += n)
            {
                if ((n = stream.Read(buffer, got, buffer.Length - got)) <= 0)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>Little-endian cursor over a received message payload.</summary>
    internal sealed class TdsCursor
    {
        public readonly byte[] Data;
        public int Pos;

        public TdsCursor(byte[] data)
        {
            Data = data;
        }

        public bool AtEnd => Pos >= Data.Length;
        public byte U8() => Data[Pos++];
        public ushort U16() => BitConverter.ToUInt16(Data, Take(2));
        public int I32() => BitConverter.ToInt32(Data, Take(4));
        public uint U32() => BitConverter.ToUInt32(Data, Take(4));
        public long I64() => BitConverter.ToInt64(Data, Take(8));
        public string UString(int chars) => Encoding.Unicode.GetString(Data, Take(chars * 2), chars * 2);

        public byte[] Bytes(int n)
        {
            var b = new byte[n];
            Buffer.BlockCopy(Data, Take(n), b, 0, n);
            return b;
        }

        /// <summary>Skips ALL_HEADERS (transaction descriptor, trace activity): the session keeps its own transaction state.</summary>
        public void SkipAllHeaders() => Pos += BitConverter.ToInt32(Data, Pos);

        private int Take(int n)
        {
            Pos += n;
            return Pos - n;
        }
    }

    /// <summary>The type of one result column or returned parameter as sent on the wire.</summary>
    internal sealed class TdsType
    {
        public byte Code;
        public int Length;
        public byte Precision, Scale;
        public bool Plp;

        public static TdsType Int(int len) => new TdsType { Code = TdsConst.IntN, Length = len };
        public static TdsType Bit() => new TdsType { Code = TdsConst.BitN, Length = 1 };
        public static TdsType Float(int len) => new TdsType { Code = TdsConst.FltN, Length = len };
        public static TdsType Money() => new TdsType { Code = TdsConst.MoneyN, Length = 8 };
        public static TdsType DateTime() => new TdsType { Code = TdsConst.DateTimeN, Length = 8 };
        public static TdsType Guid() => new TdsType { Code = TdsConst.Guid, Length = 16 };

        /// <summary>NVARCHAR(n) for up to 4000 characters, NVARCHAR(MAX) (sent as PLP) beyond.</summary>
        public static TdsType NVarChar(long chars) => chars <= 0 || chars > 4000
            ? new TdsType { Code = TdsConst.NVarChar, Length = 0xFFFF, Plp = true }
            : new TdsType { Code = TdsConst.NVarChar, Length = (int)chars * 2 };

        public static TdsType VarBinary(long bytes) => bytes <= 0 || bytes > 8000
            ? new TdsType { Code = TdsConst.BigVarBinary, Length = 0xFFFF, Plp = true }
            : new TdsType { Code = TdsConst.BigVarBinary, Length = (int)bytes };

        public static TdsType Decimal(int precision, int scale)
        {
            precision = Math.Max(1, Math.Min(38, precision));
            scale = Math.Max(0, Math.Min(precision, scale));
            int len = precision <= 9 ? 5 : precision <= 19 ? 9 : precision <= 28 ? 13 : 17;
            return new TdsType { Code = TdsConst.DecimalN, Length = len, Precision = (byte)precision, Scale = (byte)scale };
        }
    }

    /// <summary>Builds a reply message token by token and sends it as TDS packets.</summary>
    internal sealed class TdsWriter
    {
        private readonly Stream stream;
        private readonly MemoryStream buf = new MemoryStream();
        public int PacketSize = 4096;

        public TdsWriter(Stream stream)
        {
            this.stream = stream;
        }

        public void U8(byte v) => buf.WriteByte(v);
        public void U16(int v) => Raw(BitConverter.GetBytes((ushort)v));
        public void I32(int v) => Raw(BitConverter.GetBytes(v));
        public void U32(uint v) => Raw(BitConverter.GetBytes(v));
        public void I64(long v) => Raw(BitConverter.GetBytes(v));
        public void Raw(byte[] b) => buf.Write(b, 0, b.Length);
        public void UStr(string s) => Raw(Encoding.Unicode.GetBytes(s ?? ""));

        public void BVarChar(string s)
        {
            U8((byte)(s ?? "").Length);
            UStr(s);
        }

        /// <summary>Sends what was written as one message, split into packets of the negotiated size.</summary>
        public void Flush()
        {
            if (buf.Length == 0)
            {
                return;
            }
            byte[] data = buf.ToArray();
            buf.SetLength(0);
            if (Program.Dump)
            {
                Program.Log("out " + BitConverter.ToString(data));
            }
            int max = Math.Max(512, PacketSize) - 8;
            var packet = new byte[max + 8];
            for (int off = 0, id = 1; off < data.Length; off += max, id++)
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                packet[0] = TdsConst.PktReply;
                packet[1] = last ? TdsConst.StatusEom : (byte)0;
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                // Bytes 4 and 5 (SPID) and byte 7 (window) of every reply packet stay zero here.
                // SQL Server writes the session's process ID into bytes 4 and 5. Only the packet
                // ID is filled in.
                packet[6] = (byte)id;
                Buffer.BlockCopy(data, off, packet, 8, n);
                stream.Write(packet, 0, n + 8);
            }
            stream.Flush();
        }

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            U8(token);
            U16(status);
            U16(curCmd);
            I64(count);
        }

        /// <summary>ERROR (or INFO) token; class 16 makes the client throw SqlException.</summary>
        public void Message(byte token, int number, byte cls, string text, string server)
        {
            text = text == null ? "" : text.Length > 4000 ? text.Substring(0, 4000) : text;
            server = server ?? "";
            U8(token);
            U16(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            I32(number);
            // The state byte is always 1, the procedure name is always empty and the line number
            // is always 1. SQL Server sends the message's actual state, and the procedure and line
            // where it arose.
            U8(1);
            U8(cls);
            U16(text.Length);
            UStr(text);
            BVarChar(server);
            BVarChar("");
            I32(1);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            U8(TdsConst.TokEnvChange);
            U16(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            U8(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            U8(TdsConst.TokEnvChange);
            U16(1 + 1 + newValue.Length + 1 + oldValue.Length);
            U8(type);
            U8((byte)newValue.Length);
            Raw(newValue);
            U8((byte)oldValue.Length);
            Raw(oldValue);
        }

        public void TypeInfo(TdsType t)
        {
            U8(t.Code);
            if (t.Code == TdsConst.NVarChar || t.Code == TdsConst.BigVarBinary)
            {
                U16(t.Length);
            }
            else
            {
                U8((byte)t.Length);
            }
            if (t.Code == TdsConst.DecimalN)
            {
                U8(t.Precision);
                U8(t.Scale);
            }
            if (t.Code == TdsConst.NVarChar)
            {
                // Every NVARCHAR column and returned parameter carries this one fixed collation.
                // SQL Server sends the collation of each column or parameter.
                Raw(TdsConst.Collation);
            }
        }

        /// <summary>COLMETADATA: every column nullable, updatability unknown.</summary>
        public void ColMetadata(IList<string> names, IList<TdsType> types)
        {
            U8(TdsConst.TokColMetadata);
            U16(names.Count);
            for (int i = 0; i < names.Count; i++)
            {
                I32(0);
                U16(0x0009);
                TypeInfo(types[i]);
                BVarChar(names[i]);
            }
        }

        public void Row(IList<TdsType> types, object[] values)
        {
            U8(TdsConst.TokRow);
            for (int i = 0; i < types.Count; i++)
            {
                Value(types[i], values[i]);
            }
        }

        public void ReturnValue(int ordinal, string name, TdsType type, object value)
        {
            U8(TdsConst.TokReturnValue);
            U16(ordinal);
            BVarChar(name);
            U8(1);
            I32(0);
            U16(0x0001);
            TypeInfo(type);
            Value(type, value);
        }

        /// <summary>Writes one value (or NULL) in the wire form of its type.</summary>
        public void Value(TdsType t, object v)
        {
            var inv = CultureInfo.InvariantCulture;
            if (v == null || v is DBNull)
            {
                if (t.Plp) I64(-1);
                else if (t.Code == TdsConst.NVarChar || t.Code == TdsConst.BigVarBinary) U16(0xFFFF);
                else U8(0);
                return;
            }
            if (t.Code != TdsConst.NVarChar && t.Code != TdsConst.BigVarBinary)
            {
                U8((byte)t.Length);
            }
            switch (t.Code)
            {
                case TdsConst.IntN:
                    long l = Convert.ToInt64(v is bool ? ((bool)v ? 1 : 0) : v, inv);
                    Raw(t.Length == 1 ? new[] { (byte)l } : t.Length == 2 ? BitConverter.GetBytes((short)l) : t.Length == 4 ? BitConverter.GetBytes((int)l) : BitConverter.GetBytes(l));
                    break;
                case TdsConst.BitN:
                    U8(ToBool(v) ? (byte)1 : (byte)0);
                    break;
                case TdsConst.FltN:
                    Raw(t.Length == 4 ? BitConverter.GetBytes(Convert.ToSingle(v, inv)) : BitConverter.GetBytes(Convert.ToDouble(v, inv)));
                    break;
                case TdsConst.MoneyN:
                    long money = (long)decimal.Round(Convert.ToDecimal(v, inv) * 10000m);
                    I32((int)(money >> 32));
                    U32((uint)money);
                    break;
                case TdsConst.DecimalN:
                    var sd = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Convert.ToDecimal(v, inv)), t.Precision, t.Scale);
                    U8(sd.IsPositive ? (byte)1 : (byte)0);
                    for (int i = 0; i < (t.Length - 1) / 4; i++)
                    {
                        I32(sd.Data[i]);
                    }
                    break;
                case TdsConst.DateTimeN:
                    DateTime d = v is DateTimeOffset ? ((DateTimeOffset)v).DateTime : Convert.ToDateTime(v, inv);
                    // Dates before 1753-01-01 are silently moved up to that day. SQL Server raises
                    // an out-of-range error when a value outside the datetime range is converted.
                    d = d < new DateTime(1753, 1, 1) ? new DateTime(1753, 1, 1) : d;
                    long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    I32((int)(d.Date - TdsConst.BaseDate).TotalDays + (ticks >= 300L * 86400 ? 1 : 0));
                    U32(ticks >= 300L * 86400 ? 0 : (uint)ticks);
                    break;
                case TdsConst.Guid:
                    Raw((v is Guid ? (Guid)v : new Guid(v.ToString())).ToByteArray());
                    break;
                default:
                    byte[] b = t.Code == TdsConst.NVarChar ? Encoding.Unicode.GetBytes(ToText(v)) : v as byte[] ?? Encoding.UTF8.GetBytes(ToText(v));
                    if (!t.Plp)
                    {
                        U16(b.Length);
                        Raw(b);
                        break;
                    }
                    I64(b.Length);
                    if (b.Length > 0)
                    {
                        I32(b.Length);
                        Raw(b);
                    }
                    I32(0);
                    break;
            }
        }

        private static bool ToBool(object v)
        {
            string s = v is string ? ((string)v).Trim() : null;
            if (v is bool || s != null || v is byte[])
            {
                return v is bool ? (bool)v : s != null ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : Array.Exists((byte[])v, b => b != 0);
            }
            return Convert.ToDecimal(v, CultureInfo.InvariantCulture) != 0;
        }

        /// <summary>Text form of a value for string columns (dates as SQL Server prints them).</summary>
        public static string ToText(object v)
        {
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (v is TimeSpan) return ((TimeSpan)v).ToString("c", CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "1" : "0";
            if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }
}
