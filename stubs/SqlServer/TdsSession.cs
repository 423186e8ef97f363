// Stand-in for SQL Server: one client connection speaking TDS 7.4 (as Mono's SqlClient does) without
// encryption. Any SQL login opens the database it names; SQL batches, sp_executesql and the
// script's procedures run on SQLite and come back as TDS result sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
	class TdsSession
	{
		// Packet types from the client
		const byte SqlBatch = 0x01, Rpc = 0x03, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
		// Tokens
		const byte ColMetadata = 0x81, Row = 0xD1, ReturnStatus = 0x79, Error = 0xAA, LoginAck = 0xAD,
			EnvChange = 0xE3, Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
		// DONE status bits, and the command code of a SELECT
		const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20, Select = 0xC1;
		// Result column types
		const byte IntN = 0x26, FltN = 0x6D, DateTimeN = 0x6F, VarBinary = 0xA5, NVarChar = 0xE7;
		// SQL_Latin1_General_CP1_CI_AS
		static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

		readonly TcpClient client;
		readonly Stream stream;
		readonly Dictionary<string, Database> databases;
		Database db;
		int packetSize = 4096;
		readonly MemoryStream output = new MemoryStream();
		readonly BinaryWriter w;

		public TdsSession(TcpClient client, Dictionary<string, Database> databases, Database first)
		{
			this.client = client;
			stream = client.GetStream();
			this.databases = databases;
			db = first;
			w = new BinaryWriter(output, Encoding.Unicode);
		}

		public void Run()
		{
			try {
				using (client) {
					byte type;
					byte[] message;
					while ((message = ReadMessage(out type)) != null) {
						Handle(type, message);
						Send();
					}
				}
			} catch (Exception) {
				// the client went away or sent what the stand-in cannot read: drop this connection only
			}
		}

		// Reads the packets of one message up to the one marked end of message.
		byte[] ReadMessage(out byte type)
		{
			var message = new MemoryStream();
			var header = new byte[8];
			type = 0;
			do {
				if (!ReadFully(header))
					return null;
				if (message.Length == 0 && (header[1] & 0x18) != 0 && (header[0] == SqlBatch || header[0] == Rpc))
					EnvChangeBytes(18, new byte[0]); // reset connection: there is no session state to clear
				type = header[0];
				var body = new byte[(header[2] << 8 | header[3]) - 8];
				if (!ReadFully(body))
					return null;
				message.Write(body, 0, body.Length);
			} while ((header[1] & 0x01) == 0);
			return message.ToArray();
		}

		bool ReadFully(byte[] buffer)
		{
			for (int read = 0, n; read < buffer.Length; read += n)
				if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0)
					return false;
			return true;
		}

		// Sends what was written as tabular result packets of the negotiated size, in one write:
		// Mono's SqlClient fails when a packet arrives in pieces.
		void Send()
		{
			byte[] data = output.ToArray();
			output.SetLength(0);
			var packets = new MemoryStream();
			int chunk = packetSize - 8, at = 0;
			byte id = 1;
			do {
				int n = Math.Min(chunk, data.Length - at);
				packets.Write(new byte[] { 0x04, (byte)(at + n == data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 }, 0, 8);
				packets.Write(data, at, n);
				at += n;
			} while (at < data.Length);
			packets.WriteTo(stream);
		}

		void Handle(byte type, byte[] m)
		{
			switch (type) {
			case PreLogin: WritePreLogin(); break;
			case Login7: Login(m); break;
			case SqlBatch: {
				int p = SkipAllHeaders(m);
				Execute(Encoding.Unicode.GetString(m, p, m.Length - p), new List<KeyValuePair<string, object>>(), false);
				break;
			}
			case Rpc: RunRpc(m); break;
			case Attention: WriteDone(Done, DoneAttn, 0); break;
			default:
				WriteError(50000, 16, "The SQL Server stand-in does not handle packet type " + type + ".");
				WriteDone(Done, DoneError, 0);
				break;
			}
		}

		// PRELOGIN answer: version 11.0, no encryption, no instance check, no MARS.
		void WritePreLogin()
		{
			byte[][] options = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
			int offset = options.Length * 5 + 1;
			for (int i = 0; i < options.Length; i++) {
				w.Write((byte)i);
				w.Write(new[] { (byte)(offset >> 8), (byte)offset, (byte)(options[i].Length >> 8), (byte)options[i].Length });
				offset += options[i].Length;
			}
			w.Write((byte)0xFF);
			foreach (var option in options)
				w.Write(option);
		}

		// LOGIN7: any SQL login is accepted; the database field picks the database.
		void Login(byte[] m)
		{
			int requested = BitConverter.ToInt32(m, 8);
			if (requested >= 512 && requested <= 32767)
				packetSize = requested;
			string name = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), BitConverter.ToUInt16(m, 70) * 2);
			if (name != "" && !databases.TryGetValue(name, out db)) {
				WriteError(4060, 11, "Cannot open database \"" + name + "\" requested by the login. The login failed.");
				WriteDone(Done, DoneError, 0);
				return;
			}
			EnvChangeText(1, db.Name, "master");
			EnvChangeBytes(7, Collation);
			EnvChangeText(4, packetSize.ToString(), packetSize.ToString());
			var ack = new MemoryStream();
			ack.WriteByte(1); // SQL_TSQL
			ack.Write(new byte[] { 0x74, 0, 0, 4 }, 0, 4); // TDS 7.4
			byte[] prog = Encoding.Unicode.GetBytes("SQL Server stand-in");
			ack.WriteByte((byte)(prog.Length / 2));
			ack.Write(prog, 0, prog.Length);
			ack.Write(new byte[] { 11, 0, 0, 0 }, 0, 4);
			w.Write(LoginAck);
			w.Write((ushort)ack.Length);
			w.Write(ack.ToArray());
			WriteDone(Done, 0, 0);
		}

		// RPC: sp_executesql (statement, declarations, values) or one of the script's procedures.
		void RunRpc(byte[] m)
		{
			int p = SkipAllHeaders(m);
			int nameLength = BitConverter.ToUInt16(m, p);
			p += 2;
			string proc;
			if (nameLength == 0xFFFF) {
				int id = BitConverter.ToUInt16(m, p);
				proc = id == 10 ? "sp_executesql" : "procedure id " + id;
				p += 2;
			} else {
				proc = Database.ObjectName(Encoding.Unicode.GetString(m, p, nameLength * 2));
				p += nameLength * 2;
			}
			p += 2; // option flags
			var parameters = new List<KeyValuePair<string, object>>();
			try {
				while (p < m.Length) {
					string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
					p += 1 + m[p] * 2 + 1; // name, status flags
					parameters.Add(new KeyValuePair<string, object>(name, ReadValue(m, ref p)));
				}
			} catch (NotSupportedException e) {
				WriteError(50000, 16, e.Message);
				WriteDone(DoneProc, DoneError, 0);
				return;
			}
			string body;
			if (proc == "sp_executesql") {
				Execute(Convert.ToString(parameters[0].Value), parameters.Skip(2), true);
			} else if (db.Procedures.TryGetValue(proc, out body)) {
				Execute(body, parameters, true);
			} else {
				WriteError(2812, 16, "Could not find stored procedure '" + proc + "'.");
				WriteDone(DoneProc, DoneError, 0);
			}
		}

		// Runs SQL on the session's database and writes every result set it yields.
		void Execute(string sql, IEnumerable<KeyValuePair<string, object>> parameters, bool inProc)
		{
			lock (db) {
				try {
					using (var command = new Mono.Data.Sqlite.SqliteCommand(sql, db.Connection)) {
						foreach (var parameter in parameters)
							command.Parameters.Add(new Mono.Data.Sqlite.SqliteParameter(parameter.Key, parameter.Value ?? DBNull.Value));
						using (var reader = command.ExecuteReader()) {
							bool selected = false;
							do {
								if (reader.FieldCount > 0) {
									selected = true;
									WriteDone(inProc ? DoneInProc : Done, DoneMore | DoneCount, WriteResultSet(reader), Select);
								}
							} while (reader.NextResult());
							// SQLite counts 0 changes for a SELECT, where SQL Server reports none.
							int changed = reader.RecordsAffected;
							ushort status = changed > 0 || !selected ? DoneCount : (ushort)0;
							if (inProc) {
								w.Write(ReturnStatus);
								w.Write(0);
							}
							WriteDone(inProc ? DoneProc : Done, status, Math.Max(changed, 0), 0);
						}
					}
				} catch (Exception e) {
					WriteError(50000, 16, e.Message);
					WriteDone(inProc ? DoneProc : Done, DoneError, 0);
				}
			}
		}

		// COLMETADATA and ROW tokens; each column's type follows the values SQLite returned.
		long WriteResultSet(System.Data.IDataReader reader)
		{
			var rows = new List<object[]>();
			while (reader.Read()) {
				var row = new object[reader.FieldCount];
				reader.GetValues(row);
				rows.Add(row);
			}
			w.Write(ColMetadata);
			w.Write((ushort)reader.FieldCount);
			var types = new byte[reader.FieldCount];
			var plp = new bool[reader.FieldCount];
			for (int i = 0; i < reader.FieldCount; i++) {
				var values = rows.Select(r => r[i]).Where(v => !(v is DBNull)).ToList();
				types[i] = values.Count == 0 ? NVarChar
					: values.All(v => v is long || v is int || v is short || v is byte || v is bool) ? IntN
					: values.All(v => v is long || v is int || v is double || v is float || v is decimal) ? FltN
					: values.All(v => v is DateTime) ? DateTimeN
					: values.All(v => v is byte[]) ? VarBinary : NVarChar;
				plp[i] = types[i] == VarBinary ? values.Any(v => ((byte[])v).Length > 8000)
					: types[i] == NVarChar && values.Any(v => Text(v).Length > 4000);
				w.Write(0); // user type
				w.Write((ushort)1); // nullable
				w.Write(types[i]);
				if (types[i] == VarBinary || types[i] == NVarChar)
					w.Write((ushort)(plp[i] ? 0xFFFF : 8000));
				else
					w.Write((byte)8);
				if (types[i] == NVarChar)
					w.Write(Collation);
				BVarChar(reader.GetName(i));
			}
			foreach (var row in rows) {
				w.Write(Row);
				for (int i = 0; i < row.Length; i++)
					WriteValue(types[i], plp[i], row[i]);
			}
			return rows.Count;
		}

		void WriteValue(byte type, bool plp, object value)
		{
			if (type == IntN || type == FltN || type == DateTimeN) {
				w.Write((byte)(value is DBNull ? 0 : 8));
				if (value is DBNull) return;
				if (type == IntN) {
					w.Write(Convert.ToInt64(value));
				} else if (type == FltN) {
					w.Write(Convert.ToDouble(value));
				} else {
					var t = (DateTime)value;
					w.Write((t.Date - new DateTime(1900, 1, 1)).Days);
					w.Write((uint)Math.Min(t.TimeOfDay.TotalMilliseconds * 0.3 + 0.5, 25919999));
				}
				return;
			}
			byte[] data = value is DBNull ? null : type == VarBinary ? (byte[])value : Encoding.Unicode.GetBytes(Text(value));
			if (!plp) {
				w.Write((ushort)(data == null ? 0xFFFF : data.Length));
				if (data != null) w.Write(data);
			} else {
				w.Write(data == null ? ulong.MaxValue : (ulong)data.Length);
				if (data == null) return;
				if (data.Length > 0) {
					w.Write(data.Length); // one chunk
					w.Write(data);
				}
				w.Write(0); // terminator
			}
		}

		// A parameter value of an RPC call, of the types SqlClient sends for strings and numbers.
		static object ReadValue(byte[] m, ref int p)
		{
			byte type = m[p++];
			int length;
			switch (type) {
			case 0x26: case 0x68: case 0x6D: // INTN, BITN, FLTN: max length, length, value
				length = m[++p];
				p++;
				break;
			case 0x30: length = 1; break; // TINYINT
			case 0x34: length = 2; break; // SMALLINT
			case 0x38: length = 4; break; // INT
			case 0x7F: length = 8; break; // BIGINT
			case 0x32: length = 1; type = 0x68; break; // BIT
			case 0x3E: length = 8; type = 0x6D; break; // FLOAT
			case 0xE7: case 0xEF: case 0xA7: case 0xAF: { // NVARCHAR, NCHAR, VARCHAR, CHAR
				bool max = BitConverter.ToUInt16(m, p) == 0xFFFF;
				p += 2 + 5; // max length, collation
				byte[] data = max ? ReadPlp(m, ref p) : ReadUShortBytes(m, ref p);
				if (data == null) return null;
				return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data);
			}
			default:
				throw new NotSupportedException("The SQL Server stand-in does not take parameters of type 0x" + type.ToString("X2") + ".");
			}
			int at = p;
			p += length;
			if (length == 0) return null;
			if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(m, at) : BitConverter.ToDouble(m, at);
			long value = length == 1 ? m[at] : length == 2 ? BitConverter.ToInt16(m, at)
				: length == 4 ? BitConverter.ToInt32(m, at) : BitConverter.ToInt64(m, at);
			return type == 0x68 ? (object)(value != 0) : value;
		}

		static byte[] ReadUShortBytes(byte[] m, ref int p)
		{
			int length = BitConverter.ToUInt16(m, p);
			p += 2;
			if (length == 0xFFFF) return null;
			p += length;
			return m.Skip(p - length).Take(length).ToArray();
		}

		// Partially length-prefixed bytes: total length, then chunks up to a zero-length one.
		static byte[] ReadPlp(byte[] m, ref int p)
		{
			ulong total = BitConverter.ToUInt64(m, p);
			p += 8;
			if (total == ulong.MaxValue) return null;
			var data = new MemoryStream();
			for (int n; (n = BitConverter.ToInt32(m, p)) != 0; p += n) {
				p += 4;
				data.Write(m, p, n);
			}
			p += 4;
			return data.ToArray();
		}

		// Batches and RPCs start with ALL_HEADERS, whose first DWORD is its whole length.
		static int SkipAllHeaders(byte[] m)
		{
			return BitConverter.ToInt32(m, 0);
		}

		static string Text(object value)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		void WriteDone(byte token, ushort status, long count, ushort command = 0)
		{
			w.Write(token);
			w.Write(status);
			w.Write(command);
			w.Write(count);
		}

		void WriteError(int number, byte severity, string message)
		{
			var token = new MemoryStream();
			var t = new BinaryWriter(token, Encoding.Unicode);
			t.Write(number);
			t.Write((byte)1); // state
			t.Write(severity);
			t.Write((ushort)message.Length);
			t.Write(Encoding.Unicode.GetBytes(message));
			t.Write((byte)0); // server name
			t.Write((byte)0); // procedure name
			t.Write(1); // line number
			w.Write(Error);
			w.Write((ushort)token.Length);
			w.Write(token.ToArray());
		}

		void EnvChangeText(byte type, string newValue, string oldValue)
		{
			w.Write(EnvChange);
			w.Write((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
			w.Write(type);
			BVarChar(newValue);
			BVarChar(oldValue);
		}

		void EnvChangeBytes(byte type, byte[] newValue)
		{
			w.Write(EnvChange);
			w.Write((ushort)(3 + newValue.Length));
			w.Write(type);
			w.Write((byte)newValue.Length);
			w.Write(newValue);
			w.Write((byte)0);
		}

		void BVarChar(string s)
		{
			w.Write((byte)s.Length);
			w.Write(Encoding.Unicode.GetBytes(s));
		}
	}
}
