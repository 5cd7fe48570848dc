// A stand-in for SQL Server for this project's tests and local runs: a TDS 7.4 server on 127.0.0.1 that keeps its
// data in one SQLite file and creates it from the schema scripts (Database/*.sql) when the file is new.
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStub
{
    /// <summary>
    /// Opens one SQLite connection that every client shares, runs the schema scripts only when the
    /// file is new or in memory and a folder was given, then accepts loopback TCP clients forever,
    /// each served on its own background thread by a Connection over the shared Engine.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 14330;
            string dbFile = "equip.sqlite", schemaDir = null, dbName = "Equip";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--db": dbFile = args[i + 1]; break;
                    case "--schema": schemaDir = args[i + 1]; break;
                    case "--name": dbName = args[i + 1]; break;
                    default: Console.Error.WriteLine("usage: SqlServer [--port 14330] [--db file.sqlite] [--schema folder] [--name Equip]"); return 2;
                }
            }
            bool isNew = dbFile == ":memory:" || !File.Exists(dbFile);
            var db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = dbFile, Pooling = false }.ToString());
            db.Open();
            // With synchronous=OFF, committed writes can be lost on a power or operating-system
            // failure, unlike SQL Server, whose commits are durable.
            using (var c = db.CreateCommand()) { c.CommandText = "PRAGMA journal_mode=WAL; PRAGMA synchronous=OFF; PRAGMA foreign_keys=OFF;"; c.ExecuteNonQuery(); }
            var schema = new Schema(db, dbName);
            var eng = new Engine(schema);
            if (isNew && schemaDir != null)
            {
                int failures = LoadScripts(eng, schemaDir);
                if (failures > 0) Console.Error.WriteLine("[sqlstub] " + failures + " schema batch(es) failed");
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("[sqlstub] listening on 127.0.0.1:" + port + " db=" + dbFile);
            Console.Out.Flush();
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var conn = new Connection(client, eng);
                new Thread(conn.Run) { IsBackground = true }.Start();
            }
        }

        // Runs every *.sql in file-name order, batches split on lines holding only GO.
        static int LoadScripts(Engine eng, string dir)
        {
            int failures = 0;
            var ses = new Session(eng) { Out = new TdsOut() };
            foreach (var f in Directory.GetFiles(dir, "*.sql").OrderBy(x => Path.GetFileName(x), StringComparer.Ordinal))
            {
                var text = File.ReadAllText(f);
                var sw = System.Diagnostics.Stopwatch.StartNew();
                var batches = Regex.Split(text, @"^[ \t]*GO[ \t]*(?:--.*)?\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                int n = 0;
                foreach (var b in batches)
                {
                    n++;
                    if (string.IsNullOrWhiteSpace(b)) continue;
                    ses.Out = new TdsOut();
                    ses.HadError = false;
                    lock (eng.Lock)
                    {
                        try { ses.RunBatch(b, new Scope()); }
                        catch (Exception ex) { ses.HadError = true; Console.Error.WriteLine("[sqlstub] " + Path.GetFileName(f) + " batch " + n + ": " + Session.Map(ex).Message); }
                        if (ses.HadError && ses.LastError != null) Console.Error.WriteLine("[sqlstub] " + Path.GetFileName(f) + " batch " + n + ": " + ses.LastError);
                    }
                    if (ses.HadError) failures++;
                }
                if (Engine.Verbose) Console.Error.WriteLine("[sqlstub] " + Path.GetFileName(f) + " " + sw.ElapsedMilliseconds + " ms");
            }
            return failures;
        }
    }
}
