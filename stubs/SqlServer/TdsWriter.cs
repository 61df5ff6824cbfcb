// Part of a stand-in for SQL Server used for development and tests (not the real server).
// Builds TDS reply tokens in memory and sends them to the client in packets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DormeVan.Stubs.SqlServer
{
	/// <summary>
	/// Collects the tokens of one reply and sends them as tabular-result packets (type 0x04).
	/// </summary>
	internal class TdsWriter
	{
		#region Constants

		public const byte Done = 0xFD;
		public const byte DoneProc = 0xFE;
		public const byte DoneInProc = 0xFF;
		public const ushort StatusMore = 0x01;
		public const ushort StatusError = 0x02;
		public const ushort StatusCount = 0x10;
		public const ushort StatusAttention = 0x20;
		private const int PacketSize = 4096;

		#endregion

		#region Buffer

		private MemoryStream buffer = new MemoryStream();
		private BinaryWriter w;

		public TdsWriter()
		{
			w = new BinaryWriter(buffer, Encoding.Unicode);
		}

		/// <summary>Bytes written so far; with Truncate, drops a token sequence that failed half way.</summary>
		public long Length { get { return buffer.Length; } }

		public void Truncate(long length)
		{
			buffer.SetLength(length);
			buffer.Position = length;
		}

		/// <summary>Sends what was collected as packets of at most 4096 bytes and empties the buffer.</summary>
		public void Send(Stream stream, byte packetType)
		{
			byte[] data = buffer.ToArray();
			int offset = 0;
			byte packetId = 1;
			do
			{
				int chunk = Math.Min(PacketSize - 8, data.Length - offset);
				bool last = offset + chunk >= data.Length;
				byte[] packet = new byte[chunk + 8];
				packet[0] = packetType;
				packet[1] = (byte)(last ? 0x01 : 0x00);
				packet[2] = (byte)(packet.Length >> 8);
				packet[3] = (byte)packet.Length;
				packet[6] = packetId++;
				Array.Copy(data, offset, packet, 8, chunk);
				stream.Write(packet, 0, packet.Length);
				offset += chunk;
			}
			while (offset < data.Length);
			stream.Flush();
			Truncate(0);
		}

		/// <summary>Writes raw bytes (used for the PRELOGIN answer).</summary>
		public void Raw(byte[] bytes)
		{
			w.Write(bytes);
		}

		private void BVarChar(string s)
		{
			s = s ?? "";
			if (s.Length > 255) s = s.Substring(0, 255);
			w.Write((byte)s.Length);
			w.Write(Encoding.Unicode.GetBytes(s));
		}

		#endregion

		#region Tokens

		/// <summary>ENVCHANGE collation, LOGINACK and DONE: the reply to LOGIN7.</summary>
		public void LoginAck()
		{
			w.Write(new byte[] { 0xE3, 0x08, 0x00, 0x07, 0x05 });
			w.Write(SqlType.Collation);
			w.Write((byte)0);
			string program = "DormeVan SQL Server stand-in";
			w.Write((byte)0xAD);
			w.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
			w.Write((byte)0x01);
			w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
			BVarChar(program);
			w.Write(new byte[] { 12, 0, 0, 0 });
			DoneToken(Done, 0, 0, 0);
		}

		/// <summary>ENVCHANGE for a transaction begun (type 8), committed (9) or rolled back (10).</summary>
		public void TransactionChange(byte type, long descriptor)
		{
			w.Write((byte)0xE3);
			w.Write((ushort)11);
			w.Write(type);
			if (type == 8)
			{
				w.Write((byte)8);
				w.Write(descriptor);
				w.Write((byte)0);
			}
			else
			{
				w.Write((byte)0);
				w.Write((byte)8);
				w.Write(descriptor);
			}
		}

		/// <summary>DONE, DONEPROC or DONEINPROC with status, current command and row count.</summary>
		public void DoneToken(byte token, ushort status, ushort command, long count)
		{
			w.Write(token);
			w.Write(status);
			w.Write(command);
			w.Write(count);
		}

		/// <summary>COLMETADATA followed by one ROW per row.</summary>
		public void ResultSet(List<string> names, List<SqlType> types, List<object[]> rows)
		{
			w.Write((byte)0x81);
			w.Write((ushort)names.Count);
			for (int i = 0; i < names.Count; i++)
			{
				w.Write(0);
				w.Write((ushort)0x0001);
				types[i].WriteTypeInfo(w);
				BVarChar(names[i]);
			}
			foreach (object[] row in rows)
			{
				w.Write((byte)0xD1);
				for (int i = 0; i < row.Length; i++)
					types[i].WriteValue(w, row[i]);
			}
		}

		/// <summary>RETURNSTATUS with the procedure's RETURN value.</summary>
		public void ReturnStatus(int value)
		{
			w.Write((byte)0x79);
			w.Write(value);
		}

		/// <summary>RETURNVALUE for an output parameter, named exactly as in the request.</summary>
		public void ReturnValue(int ordinal, string name, SqlType type, object value)
		{
			w.Write((byte)0xAC);
			w.Write((ushort)ordinal);
			BVarChar(name);
			w.Write((byte)0x01);
			w.Write(0);
			w.Write((ushort)0);
			type.WriteTypeInfo(w);
			type.WriteValue(w, value);
		}

		/// <summary>ERROR token of class 16.</summary>
		public void Error(int number, string message, string procedure)
		{
			procedure = procedure ?? "";
			w.Write((byte)0xAA);
			w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + 18 + 1 + Math.Min(procedure.Length, 255) * 2 + 4));
			w.Write(number);
			w.Write((byte)1);
			w.Write((byte)16);
			w.Write((ushort)message.Length);
			w.Write(Encoding.Unicode.GetBytes(message));
			BVarChar("localhost");
			BVarChar(procedure);
			w.Write(1);
		}

		#endregion
	}
}
