// Part of a stand-in for SQL Server used for development and tests (not the real server).
// One client connection: reads TDS messages, answers login, batches, RPCs and transaction requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace DormeVan.Stubs.SqlServer
{
	/// <summary>
	/// Serves one TCP client until it disconnects, with its own SQLite connection.
	/// </summary>
	internal class TdsSession
	{
		#region Fields

		private readonly TdsServer server;
		private readonly TcpClient client;
		private readonly NetworkStream stream;
		private readonly TdsWriter writer = new TdsWriter();
		private TSqlRunner runner;

		public TdsSession(TdsServer server, TcpClient client)
		{
			this.server = server;
			this.client = client;
			client.NoDelay = true;
			stream = client.GetStream();
		}

		/// <summary>Closes the socket; the session's thread then ends.</summary>
		public void Close()
		{
			client.Close();
		}

		#endregion

		#region Message loop

		/// <summary>Reads and answers messages until the client goes away.</summary>
		public void Run()
		{
			try
			{
				runner = new TSqlRunner(server);
				byte type, status;
				byte[] message;
				while (ReadMessage(out type, out status, out message))
				{
					if ((status & 0x08) != 0 && runner.InTransaction)
						runner.End(false);
					switch (type)
					{
						case 0x12: Prelogin(); break;
						case 0x10: writer.LoginAck(); break;
						case 0x01: Request(message, false); break;
						case 0x03: Request(message, true); break;
						case 0x0E: TransactionRequest(message); break;
						case 0x06: writer.DoneToken(TdsWriter.Done, TdsWriter.StatusAttention, 0, 0); break;
						default: return;
					}
					writer.Send(stream, 0x04);
				}
			}
			catch (Exception e)
			{
				if (!(e is IOException || e is SocketException || e is ObjectDisposedException))
					Console.Error.WriteLine("SQL Server stand-in: connection dropped: " + e.Message);
			}
			finally
			{
				client.Close();
				if (runner != null) runner.Dispose();
				server.Remove(this);
			}
		}

		/// <summary>Reads packets until the end-of-message bit; false at end of stream.</summary>
		private bool ReadMessage(out byte type, out byte status, out byte[] message)
		{
			MemoryStream data = new MemoryStream();
			byte[] header = new byte[8];
			type = 0;
			status = 0;
			bool first = true;
			while (true)
			{
				if (!ReadFully(header, 8))
				{
					message = null;
					return false;
				}
				if (first)
				{
					type = header[0];
					status = header[1];
					first = false;
				}
				int length = (header[2] << 8) | header[3];
				byte[] body = new byte[length - 8];
				if (!ReadFully(body, body.Length))
				{
					message = null;
					return false;
				}
				data.Write(body, 0, body.Length);
				if ((header[1] & 0x01) != 0)
					break;
			}
			message = data.ToArray();
			return true;
		}

		private bool ReadFully(byte[] buffer, int count)
		{
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(buffer, read, count - read);
				if (n == 0)
					return false;
				read += n;
			}
			return true;
		}

		#endregion

		#region Requests

		/// <summary>PRELOGIN answer: VERSION and ENCRYPTION = not supported.</summary>
		private void Prelogin()
		{
			writer.Raw(new byte[] { 0x00, 0x00, 0x0B, 0x00, 0x06, 0x01, 0x00, 0x11, 0x00, 0x01, 0xFF, 12, 0, 0, 0, 0, 0, 0x02 });
		}

		/// <summary>Runs a SQL batch or an RPC; a failure becomes ERROR plus DONE with the error bit.</summary>
		private void Request(byte[] message, bool rpc)
		{
			string procedure = null;
			try
			{
				BinaryReader r = new BinaryReader(new MemoryStream(message));
				r.BaseStream.Position = r.ReadInt32();
				if (!rpc)
				{
					runner.RunBatch(Encoding.Unicode.GetString(r.ReadBytes(message.Length - (int)r.BaseStream.Position)), writer);
					return;
				}
				int nameLength = r.ReadUInt16();
				int procId = 0;
				if (nameLength == 0xFFFF)
					procId = r.ReadUInt16();
				else
					procedure = NormalizeName(Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2)));
				r.ReadUInt16();
				List<RpcParam> parms = new List<RpcParam>();
				while (r.BaseStream.Position < message.Length)
				{
					RpcParam p = new RpcParam();
					p.Name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
					p.Status = r.ReadByte();
					p.Type = SqlType.ReadTypeInfo(r);
					p.Value = p.Type.ReadValue(r);
					parms.Add(p);
				}
				runner.RunRpc(procedure, procId, parms, writer);
			}
			catch (Exception e)
			{
				SqlError error = e as SqlError;
				writer.Error(error != null ? error.Number : 50000, e.Message, procedure);
				writer.DoneToken(rpc ? TdsWriter.DoneProc : TdsWriter.Done, TdsWriter.StatusError, 0, 0);
			}
		}

		/// <summary>"[dbo].[Name]" or "dbo.Name" becomes "Name".</summary>
		private static string NormalizeName(string name)
		{
			List<Token> tokens = SqlScript.Tokenize(name);
			return tokens.Count > 0 ? tokens[tokens.Count - 1].Value : name;
		}

		/// <summary>Transaction manager request: BEGIN (5), COMMIT (7) or ROLLBACK (8).</summary>
		private void TransactionRequest(byte[] message)
		{
			int headers = BitConverter.ToInt32(message, 0);
			int request = BitConverter.ToUInt16(message, headers);
			try
			{
				if (request == 5)
					writer.TransactionChange(8, runner.Begin());
				else if (request == 7 || request == 8)
					writer.TransactionChange((byte)(request == 7 ? 9 : 10), runner.End(request == 7));
				writer.DoneToken(TdsWriter.Done, 0, 0, 0);
			}
			catch (Exception e)
			{
				writer.Error(50000, e.Message, null);
				writer.DoneToken(TdsWriter.Done, TdsWriter.StatusError, 0, 0);
			}
		}

		#endregion
	}
}
