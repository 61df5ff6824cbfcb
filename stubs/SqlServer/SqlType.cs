// Part of a stand-in for SQL Server used for development and tests (not the real server).
// Maps declared T-SQL types to TDS TYPE_INFO, and converts values between TDS, .NET and SQLite.
using System;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace DormeVan.Stubs.SqlServer
{
	/// <summary>
	/// The families of types the stand-in sends to the client.
	/// </summary>
	internal enum SqlKind { NVarChar, Int, Bit, Float, Decimal, Money, DateTime, Binary }

	/// <summary>
	/// A column or parameter type: kind plus size (bytes, or characters for NVarChar; -1 for max),
	/// precision and scale. Reads parameter values off the wire and writes result values to it.
	/// </summary>
	internal class SqlType
	{
		#region Fields

		public SqlKind Kind;
		public int Size;
		public byte Precision;
		public byte Scale;
		/// <summary>The TDS type byte a parameter arrived with (0 for declared types).</summary>
		public byte Wire;

		public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		public static readonly Encoding Ansi;
		private static readonly DateTime BaseDate = new DateTime(1900, 1, 1);
		private static readonly string[] DateFormats = { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };
		public const string IsoFormat = "yyyy-MM-dd HH:mm:ss.fff";

		static SqlType()
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			// All non-Unicode text is decoded with code page 1252, and the collation bytes the
			// client sends are skipped. SQL Server instead decodes varchar values by the collation
			// of the column or parameter.
			Ansi = Encoding.GetEncoding(1252);
		}

		public SqlType(SqlKind kind, int size)
		{
			Kind = kind;
			Size = size;
		}

		#endregion

		#region Declared types

		/// <summary>The type of a declared T-SQL type such as "decimal(18, 4)"; null when unknown.</summary>
		public static SqlType FromDeclared(string declared)
		{
			if (string.IsNullOrWhiteSpace(declared))
				return null;
			string name = declared, args = "";
			int paren = declared.IndexOf('(');
			if (paren >= 0)
			{
				name = declared.Substring(0, paren);
				args = declared.Substring(paren + 1).TrimEnd(')', ' ');
			}
			name = name.Replace("[", "").Replace("]", "").Trim().ToLowerInvariant();
			string[] parts = args.Split(',');
			int n1 = -2, n2 = 0;
			if (args.Trim().Equals("max", StringComparison.OrdinalIgnoreCase)) n1 = -1;
			else if (args.Length > 0) int.TryParse(parts[0].Trim(), out n1);
			if (parts.Length > 1) int.TryParse(parts[1].Trim(), out n2);
			switch (name)
			{
				// char, varchar, sysname and uniqueidentifier all become NVarChar here, so the
				// client sees nvarchar where SQL Server reports the declared type. A length above
				// 4000 becomes max, whereas SQL Server rejects nvarchar(n) over 4000 and allows
				// varchar up to 8000.
				case "nvarchar": case "nchar": case "varchar": case "char": case "sysname": case "uniqueidentifier":
					return new SqlType(SqlKind.NVarChar, n1 == -2 ? 4000 : (n1 > 4000 ? -1 : n1));
				case "text": case "ntext": case "xml":
					return new SqlType(SqlKind.NVarChar, -1);
				case "int": return new SqlType(SqlKind.Int, 4);
				case "smallint": return new SqlType(SqlKind.Int, 2);
				case "bigint": return new SqlType(SqlKind.Int, 8);
				case "tinyint": return new SqlType(SqlKind.Int, 1);
				case "bit": return new SqlType(SqlKind.Bit, 1);
				case "float": return new SqlType(SqlKind.Float, 8);
				case "real": return new SqlType(SqlKind.Float, 4);
				case "decimal": case "numeric":
					return new SqlType(SqlKind.Decimal, 17) { Precision = (byte)(n1 > 0 ? n1 : 18), Scale = (byte)n2 };
				case "money": return new SqlType(SqlKind.Money, 8);
				case "smallmoney": return new SqlType(SqlKind.Money, 4);
				// date and datetime2 are sent as the 8-byte datetime. In SQL Server, date carries
				// no time part, and datetime2 has its own range and precision.
				case "datetime": case "datetime2": case "date": return new SqlType(SqlKind.DateTime, 8);
				case "smalldatetime": return new SqlType(SqlKind.DateTime, 4);
				case "timestamp": case "rowversion": return new SqlType(SqlKind.Binary, 8);
				case "image": case "varbinary": case "binary":
					return new SqlType(SqlKind.Binary, n1 > 0 && n1 <= 8000 ? n1 : -1);
				// An unknown type name gives null here rather than SQL Server's error. Callers
				// then judge the type from the values or keep the value as it is.
				default: return null;
			}
		}

		#endregion

		#region Reading parameters

		/// <summary>Reads a parameter's TYPE_INFO as the client sends it.</summary>
		public static SqlType ReadTypeInfo(BinaryReader r)
		{
			byte wire = r.ReadByte();
			SqlType t;
			switch (wire)
			{
				case 0xE7: case 0xEF: case 0xA7: case 0xAF:
					{
						int max = r.ReadUInt16();
						r.ReadBytes(5);
						bool unicode = wire == 0xE7 || wire == 0xEF;
						t = new SqlType(SqlKind.NVarChar, max == 0xFFFF ? -1 : (unicode ? max / 2 : Math.Min(max, 4000)));
						break;
					}
				case 0x23: case 0x63:
					r.ReadInt32();
					r.ReadBytes(5);
					t = new SqlType(SqlKind.NVarChar, -1);
					break;
				case 0x22:
					r.ReadInt32();
					t = new SqlType(SqlKind.Binary, -1);
					break;
				case 0xA5: case 0xAD:
					{
						int max = r.ReadUInt16();
						t = new SqlType(SqlKind.Binary, max == 0xFFFF ? -1 : max);
						break;
					}
				case 0x6C: case 0x6A:
					r.ReadByte();
					t = new SqlType(SqlKind.Decimal, 17) { Precision = r.ReadByte(), Scale = r.ReadByte() };
					break;
				case 0x6D: t = new SqlType(SqlKind.Float, r.ReadByte()); break;
				case 0x6F: t = new SqlType(SqlKind.DateTime, r.ReadByte()); break;
				case 0x6E: t = new SqlType(SqlKind.Money, r.ReadByte()); break;
				case 0x68: t = new SqlType(SqlKind.Bit, r.ReadByte()); break;
				case 0x26: t = new SqlType(SqlKind.Int, r.ReadByte()); break;
				case 0x24: r.ReadByte(); t = new SqlType(SqlKind.NVarChar, 36); break;
				default: throw new SqlError(50000, "Parameter type 0x" + wire.ToString("X2") + " is not supported by the SQL Server stand-in.");
			}
			t.Wire = wire;
			return t;
		}

		/// <summary>Reads a parameter value as a .NET value (string, long, double, decimal, DateTime, byte[] or null).</summary>
		public object ReadValue(BinaryReader r)
		{
			switch (Wire)
			{
				case 0xE7: case 0xEF: case 0xA7: case 0xAF:
					{
						byte[] b = Size == -1 ? ReadPlp(r) : ReadShortLen(r);
						if (b == null) return null;
						return Wire == 0xE7 || Wire == 0xEF ? Encoding.Unicode.GetString(b) : Ansi.GetString(b);
					}
				case 0x23: case 0x63: case 0x22:
					{
						int len = r.ReadInt32();
						if (len < 0) return null;
						byte[] b = r.ReadBytes(len);
						if (Wire == 0x22) return b;
						return Wire == 0x63 ? Encoding.Unicode.GetString(b) : Ansi.GetString(b);
					}
				case 0xA5: case 0xAD:
					return Size == -1 ? ReadPlp(r) : ReadShortLen(r);
			}
			int n = r.ReadByte();
			if (n == 0)
				return null;
			switch (Wire)
			{
				case 0x6C: case 0x6A:
					{
						bool positive = r.ReadByte() == 1;
						BigInteger mag = new BigInteger(r.ReadBytes(n - 1), true);
						decimal d = (decimal)mag / (decimal)BigInteger.Pow(10, Scale);
						return positive ? d : -d;
					}
				case 0x6D: return n == 4 ? (double)r.ReadSingle() : r.ReadDouble();
				case 0x6F:
					if (n == 4)
						return BaseDate.AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
					int days = r.ReadInt32();
					uint ticks = r.ReadUInt32();
					return BaseDate.AddDays(days).AddTicks((long)Math.Round(ticks * 10000000.0 / 300.0));
				case 0x6E:
					if (n == 4) return r.ReadInt32() / 10000m;
					long high = r.ReadInt32();
					long money = (high << 32) | r.ReadUInt32();
					return money / 10000m;
				case 0x68: return (long)r.ReadByte();
				case 0x26:
					switch (n)
					{
						case 1: return (long)r.ReadByte();
						case 2: return (long)r.ReadInt16();
						case 4: return (long)r.ReadInt32();
						default: return r.ReadInt64();
					}
				// A uniqueidentifier parameter arrives here as its string form, not as a Guid, in
				// line with its NVarChar(36) type.
				default: return new Guid(r.ReadBytes(n)).ToString();
			}
		}

		private static byte[] ReadShortLen(BinaryReader r)
		{
			int len = r.ReadUInt16();
			return len == 0xFFFF ? null : r.ReadBytes(len);
		}

		private static byte[] ReadPlp(BinaryReader r)
		{
			if (r.ReadUInt64() == ulong.MaxValue)
				return null;
			MemoryStream m = new MemoryStream();
			for (int len = r.ReadInt32(); len > 0; len = r.ReadInt32())
				m.Write(r.ReadBytes(len), 0, len);
			return m.ToArray();
		}

		#endregion

		#region Writing values

		/// <summary>Writes this type's TYPE_INFO for COLMETADATA or RETURNVALUE.</summary>
		public void WriteTypeInfo(BinaryWriter w)
		{
			switch (Kind)
			{
				case SqlKind.NVarChar:
					w.Write((byte)0xE7);
					w.Write((ushort)(Size == -1 ? 0xFFFF : Size * 2));
					w.Write(Collation);
					break;
				case SqlKind.Binary:
					w.Write((byte)0xA5);
					w.Write((ushort)(Size == -1 ? 0xFFFF : Size));
					break;
				case SqlKind.Decimal:
					w.Write(new byte[] { 0x6C, 17, Precision, Scale });
					break;
				default:
					byte token = Kind == SqlKind.Int ? (byte)0x26 : Kind == SqlKind.Bit ? (byte)0x68 : Kind == SqlKind.Float ? (byte)0x6D
						: Kind == SqlKind.Money ? (byte)0x6E : (byte)0x6F;
					w.Write(token);
					w.Write((byte)Size);
					break;
			}
		}

		/// <summary>Writes a value (from SQLite or a variable) in this type's row layout.</summary>
		public void WriteValue(BinaryWriter w, object v)
		{
			if (Kind == SqlKind.NVarChar || Kind == SqlKind.Binary)
			{
				byte[] b = v == null ? null : Kind == SqlKind.Binary ? ToBytes(v) : Encoding.Unicode.GetBytes(ToText(v));
				if (Size != -1)
					w.Write((ushort)(b == null ? 0xFFFF : b.Length));
				else
				{
					w.Write(b == null ? ulong.MaxValue : (ulong)b.Length);
					if (b != null && b.Length > 0) w.Write(b.Length);
				}
				if (b != null) w.Write(b);
				if (b != null && Size == -1) w.Write(0);
				return;
			}
			if (v == null)
			{
				w.Write((byte)0);
				return;
			}
			switch (Kind)
			{
				case SqlKind.Int:
					{
						long l = ToLong(v);
						w.Write((byte)Size);
						if (Size == 1) w.Write((byte)l);
						else if (Size == 2) w.Write((short)l);
						else if (Size == 4) w.Write((int)l);
						else w.Write(l);
						break;
					}
				case SqlKind.Bit:
					w.Write((byte)1);
					w.Write((byte)(ToLong(v) != 0 ? 1 : 0));
					break;
				case SqlKind.Float:
					w.Write((byte)Size);
					if (Size == 4) w.Write((float)ToDouble(v));
					else w.Write(ToDouble(v));
					break;
				case SqlKind.Decimal:
					{
						decimal d = Math.Round(ToDecimal(v), Scale, MidpointRounding.AwayFromZero);
						BigInteger mag = BigInteger.Abs(new BigInteger(d * (decimal)BigInteger.Pow(10, Scale)));
						byte[] bytes = new byte[16];
						mag.ToByteArray(true).CopyTo(bytes, 0);
						w.Write((byte)17);
						w.Write((byte)(d < 0 ? 0 : 1));
						w.Write(bytes);
						break;
					}
				case SqlKind.Money:
					{
						long m = (long)Math.Round(ToDecimal(v) * 10000m, MidpointRounding.AwayFromZero);
						w.Write((byte)Size);
						if (Size == 4) w.Write((int)m);
						else
						{
							w.Write((int)(m >> 32));
							w.Write((uint)m);
						}
						break;
					}
				case SqlKind.DateTime:
					{
						DateTime dt = ToDateTime(v);
						int days = (dt.Date - BaseDate).Days;
						w.Write((byte)Size);
						if (Size == 4)
						{
							int minutes = (int)Math.Round(dt.TimeOfDay.TotalMinutes);
							if (minutes >= 1440) { days++; minutes = 0; }
							w.Write((ushort)days);
							w.Write((ushort)minutes);
						}
						else
						{
							long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / 10000000.0);
							if (ticks >= 300L * 86400) { days++; ticks = 0; }
							w.Write(days);
							w.Write((uint)ticks);
						}
						break;
					}
			}
		}

		#endregion

		#region Conversions

		/// <summary>The value as SQLite should store it for this type (or as it is when no type is known).</summary>
		public static object ToStorage(object v, SqlType t)
		{
			if (v == null)
				return null;
			try
			{
				SqlKind kind = t != null ? t.Kind : v is decimal ? SqlKind.Float : v is DateTime ? SqlKind.DateTime : SqlKind.Binary;
				switch (kind)
				{
					case SqlKind.NVarChar: return ToText(v);
					case SqlKind.Int: case SqlKind.Bit: return ToLong(v);
					// Decimal and money values are stored in SQLite as double, so digits beyond
					// double precision are lost. SQL Server stores these types exactly.
					case SqlKind.Float: case SqlKind.Decimal: case SqlKind.Money: return ToDouble(v);
					case SqlKind.DateTime: return ToDateTime(v).ToString(IsoFormat, CultureInfo.InvariantCulture);
					default: return v;
				}
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
			{
				return v;
			}
		}

		public static string ToText(object v)
		{
			if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
			if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
			if (v is DateTime) return ((DateTime)v).ToString(IsoFormat, CultureInfo.InvariantCulture);
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		public static long ToLong(object v)
		{
			if (v is string)
			{
				string s = ((string)v).Trim();
				if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1;
				if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0;
				return (long)decimal.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
			}
			if (v is double) return (long)Math.Round((double)v);
			if (v is decimal) return (long)Math.Round((decimal)v);
			return Convert.ToInt64(v, CultureInfo.InvariantCulture);
		}

		public static double ToDouble(object v)
		{
			return v is string ? double.Parse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture) : Convert.ToDouble(v, CultureInfo.InvariantCulture);
		}

		public static decimal ToDecimal(object v)
		{
			if (v is string) return decimal.Parse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture);
			if (v is double) return (decimal)(double)v;
			return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
		}

		public static DateTime ToDateTime(object v)
		{
			if (v is DateTime) return (DateTime)v;
			string s = v as string;
			if (s == null)
				throw new FormatException("Conversion failed when converting date and/or time from a number or binary value.");
			DateTime dt;
			if (DateTime.TryParseExact(s.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
				|| DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dt)
				|| DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out dt))
				return dt;
			throw new FormatException("Conversion failed when converting date and/or time from character string.");
		}

		public static byte[] ToBytes(object v)
		{
			if (v is byte[]) return (byte[])v;
			if (v is long)
			{
				byte[] b = BitConverter.GetBytes((long)v);
				Array.Reverse(b);
				return b;
			}
			return Encoding.UTF8.GetBytes(ToText(v));
		}

		#endregion
	}
}
