// Stand-in for SQL Server: loads one SQLite database per script and serves them over TDS on
// 127.0.0.1. Usage: SqlServer.exe [--port N] <script.sql> ...  (the database is named after the file)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	// One database: an in-memory SQLite connection, shared by all sessions under a lock, and the
	// bodies of the procedures its script declared.
	class Database
	{
		// CREATE PROCEDURE name @param type AS <one statement>; the body runs up to the next ';'.
		static readonly Regex ProcedureRx = new Regex(@"CREATE\s+PROC(?:EDURE)?\s+([\w.\[\]]+)(.*?)\bAS\b(.*?)(?:;|$)",
			RegexOptions.IgnoreCase | RegexOptions.Singleline);

		public string Name;
		public SqliteConnection Connection;
		public Dictionary<string, string> Procedures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public static Database Load(string path)
		{
			var db = new Database { Name = Path.GetFileNameWithoutExtension(path) };
			string script = ProcedureRx.Replace(File.ReadAllText(path), m => {
				db.Procedures[ObjectName(m.Groups[1].Value)] = m.Groups[3].Value.Trim();
				return "";
			});
			db.Connection = new SqliteConnection("Data Source=:memory:");
			db.Connection.Open();
			using (var command = new SqliteCommand(script, db.Connection))
				command.ExecuteNonQuery();
			return db;
		}

		// "[dbo].[name]" or "dbo.name" -> "name"
		public static string ObjectName(string name)
		{
			name = name.Trim();
			return name.Substring(name.LastIndexOf('.') + 1).Trim('[', ']');
		}
	}

	static class Program
	{
		static int Main(string[] args)
		{
			int port = 1433;
			var databases = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);
			Database first = null;
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == "--port" && i + 1 < args.Length) { port = int.Parse(args[++i]); continue; }
				var db = Database.Load(args[i]);
				databases[db.Name] = db;
				first = first ?? db;
			}
			if (first == null) {
				Console.Error.WriteLine("usage: SqlServer.exe [--port N] <script.sql> ...");
				return 2;
			}
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + " with " + string.Join(", ", databases.Keys));
			while (true) {
				TcpClient client = listener.AcceptTcpClient();
				new Thread(() => new TdsSession(client, databases, first).Run()) { IsBackground = true }.Start();
			}
		}
	}
}
