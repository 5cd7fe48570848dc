// A stand-in for SQL Server for this project's tests and local runs: one client connection (PRELOGIN, LOGIN7,
// SQL batch, RPC, transaction manager requests, attention), served on its own thread.
using System.Net.Sockets;
using System.Text;

namespace SqlServerStub
{
    public sealed class Connection
    {
        readonly TcpClient client;
        readonly Engine eng;
        readonly TdsStream io;
        readonly Session ses;
        readonly System.Collections.Concurrent.BlockingCollection<(byte type, byte[] data, bool reset)> inbox = new();
        readonly object attnLock = new object();
        bool busy, attn;

        public Connection(TcpClient c, Engine e)
        {
            client = c; eng = e;
            io = new TdsStream(c.GetStream());
            ses = new Session(e);
        }

        // Reads client messages on its own thread, so that an ATTENTION arriving while a request runs can stop it.
        void ReadLoop()
        {
            try
            {
                while (true)
                {
                    var m = io.ReadMessage();
                    if (m.type == TdsConst.PktAttention)
                    {
                        if (Engine.Verbose) Console.Error.WriteLine("[attention] busy=" + busy);
                        lock (attnLock)
                        {
                            if (busy) { attn = true; try { SQLitePCL.raw.sqlite3_interrupt(eng.Schema.Db.Handle); } catch { } continue; }
                        }
                    }
                    inbox.Add((m.type, m.data, io.ResetRequested));
                }
            }
            catch (Exception)
            {
                // the client went away: stop whatever it was running
                lock (attnLock) if (busy) { attn = true; try { SQLitePCL.raw.sqlite3_interrupt(eng.Schema.Db.Handle); } catch { } }
                inbox.CompleteAdding();
            }
        }

        public void Run()
        {
            new Thread(ReadLoop) { IsBackground = true }.Start();
            try
            {
                foreach (var m in inbox.GetConsumingEnumerable())
                {
                    var msg = (m.type, m.data);
                    if (m.reset) { ses.Out = new TdsOut(); ses.Reset(); }
                    switch (msg.type)
                    {
                        case TdsConst.PktPrelogin: Prelogin(); break;
                        case TdsConst.PktLogin7: Login(msg.data); break;
                        case TdsConst.PktSqlBatch: Request(msg.data, false); break;
                        case TdsConst.PktRpc: Request(msg.data, true); break;
                        case TdsConst.PktTransMgr: TransMgr(msg.data); break;
                        case TdsConst.PktAttention:
                            {
                                var o = new TdsOut(); o.Done(0xFD, TdsConst.DoneAttn, 0, 0);
                                io.WriteMessage(TdsConst.PktReply, o.ToArray());
                                break;
                            }
                        default: return;
                    }
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception ex) { Console.Error.WriteLine("[sqlstub] connection error: " + ex); }
            finally
            {
                if (ses.TranCount > 0)
                {
                    try { ses.Out = null; ses.RollbackTran(); } catch { }
                }
                client.Close();
            }
        }

        void Prelogin()
        {
            // options: VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS, terminator
            var opts = new (byte token, byte[] data)[]
            {
                (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 })
            };
            var ms = new MemoryStream();
            int off = opts.Length * 5 + 1;
            foreach (var o in opts)
            {
                ms.WriteByte(o.token); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
                ms.WriteByte((byte)(o.data.Length >> 8)); ms.WriteByte((byte)o.data.Length);
                off += o.data.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var o in opts) ms.Write(o.data, 0, o.data.Length);
            io.WriteMessage(TdsConst.PktReply, ms.ToArray());
        }

        /// <summary>
        /// Any login name and password are accepted without a check and the requested database is
        /// taken as given, whereas SQL Server rejects a failed login with error 18456 and fails
        /// when the database cannot be opened.
        /// </summary>
        void Login(byte[] d)
        {
            var r = new TdsIn(d);
            int packetSize = BitConverter.ToInt32(d, 8);
            string Field(int at) { int ib = BitConverter.ToUInt16(d, at), cch = BitConverter.ToUInt16(d, at + 2); return cch == 0 ? "" : Encoding.Unicode.GetString(d, ib, cch * 2); }
            var db = Field(68);
            if (db == "") db = eng.Schema.DbName;
            if (packetSize >= 512 && packetSize <= 32767) io.PacketSize = packetSize; else packetSize = io.PacketSize;
            var o = new TdsOut();
            o.EnvChange(1, db, "master");
            o.Message(false, 5701, 2, 0, "Changed database context to '" + db + "'.", "", 1);
            o.EnvChangeBytes(7, TdsConst.Collation, new byte[0]);
            o.EnvChange(2, "us_english", "");
            o.LoginAck("Microsoft SQL Server");
            o.EnvChange(4, packetSize.ToString(), "4096");
            o.Done(0xFD, TdsConst.DoneFinal, 0, 0);
            io.WriteMessage(TdsConst.PktReply, o.ToArray());
        }

        bool CheckAttention() { lock (attnLock) return attn; }

        void Request(byte[] data, bool rpc)
        {
            var o = new TdsOut();
            ses.Out = o;
            ses.RpcMode = rpc;
            ses.HadError = false;
            ses.AttentionPending = CheckAttention;
            bool attn = false;
            bool entered = false;
            try
            {
                // All requests of all connections share one engine lock, so they run one at a
                // time, and a wait longer than 60 seconds ends in error 1222; SQL Server runs
                // requests side by side under finer-grained locks and, with its default
                // LOCK_TIMEOUT of -1, waits without limit.
                if (!Monitor.TryEnter(eng.Lock, TimeSpan.FromSeconds(60))) throw new SqlError(1222, "Lock request time out period exceeded.");
                entered = true;
                lock (attnLock) { busy = true; attn = false; }
                var r = new TdsIn(data);
                r.SkipAllHeaders();
                if (!rpc)
                {
                    var sql = r.RestAsUnicode();
                    if (Engine.Verbose) Console.Error.WriteLine("[batch] " + sql);
                    try { ses.RunBatch(sql, new Scope()); }
                    catch (AttentionSignal) { }
                    catch (Exception ex) when (!(ex is IOException)) { if (!CheckAttention()) ses.Error(Session.Map(ex)); }
                    if (!CheckAttention()) o.Done(0xFD, ses.HadError ? TdsConst.DoneError : TdsConst.DoneFinal, 0, 0);
                }
                else
                {
                    try { Rpc(r, o); }
                    catch (AttentionSignal) { }
                }
            }
            catch (SqlError e) { ses.Error(e); o.Done(0xFD, TdsConst.DoneError, 0, 0); }
            finally
            {
                bool cancelled;
                lock (attnLock) { cancelled = attn; busy = false; attn = false; }
                if (entered) Monitor.Exit(eng.Lock);
                if (cancelled) { o = new TdsOut(); o.Done(0xFD, TdsConst.DoneAttn, 0, 0); }
            }
            io.WriteMessage(TdsConst.PktReply, o.ToArray());
        }

        void Rpc(TdsIn r, TdsOut o)
        {
            string name;
            ushort nameLen = r.U16();
            int procId = 0;
            // Of the procedure ids only 10 is mapped; any other, such as those of sp_prepare or
            // sp_execute, becomes a "#" name that later fails with error 2812, while SQL Server
            // runs those system procedures.
            if (nameLen == 0xFFFF) { procId = r.U16(); name = procId == 10 ? "sp_executesql" : "#" + procId; }
            else name = r.UStr(nameLen);
            r.U16(); // option flags
            var ps = new List<(string name, byte status, ColType type, object value)>();
            while (!r.Eof)
            {
                byte peek = r.U8();
                if (peek == 0x80 || peek == 0xFF || peek == 0xFE) break; // a further batched RPC: not supported
                r.Pos--;
                var pn = r.BVarChar().Trim();
                byte status = r.U8();
                var (ct, val) = r.TypedValue();
                ps.Add((pn, status, ct, val));
            }
            if (Engine.Verbose) Console.Error.WriteLine("[rpc] " + name + " " + string.Join(", ", ps.Select(p => p.name + "=" + p.value)));
            int ret = 0;
            Scope scope;
            try
            {
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    scope = new Scope();
                    if (ps.Count > 1 && ps[1].value is string decl) Session.DeclareParams(scope, decl);
                    for (int i = 2; i < ps.Count; i++)
                    {
                        var p = ps[i];
                        var key = p.name == "" ? scope.Vars.Keys.ElementAtOrDefault(i - 2) : p.name.ToLowerInvariant();
                        if (key == null) continue;
                        if ((p.status & 2) != 0)
                            throw new SqlError(8178, "The parameterized query '(" + (ps[1].value as string) + ")" + (ps[0].value as string) + "' expects the parameter '" + p.name + "', which was not supplied.");
                        var v = scope.Get(key);
                        if (v == null) scope.Declare(key, p.type, ColType.ToStore(p.value));
                        else v.Value = v.Type.Coerce(ColType.ToStore(p.value));
                    }
                    ses.RunBatch(ps.Count > 0 ? ps[0].value as string ?? "" : "", scope);
                }
                else
                {
                    var proc = name.StartsWith("#") ? null : eng.GetProc(name);
                    if (proc == null) throw new SqlError(2812, "Could not find stored procedure '" + name.Trim() + "'.");
                    var supplied = new Dictionary<string, object>();
                    for (int i = 0; i < ps.Count; i++)
                    {
                        var p = ps[i];
                        var key = p.name == "" ? (i < proc.Params.Count ? proc.Params[i].name : "@" + i) : p.name.ToLowerInvariant();
                        if ((p.status & 2) != 0) continue; // default value
                        supplied[key] = ColType.ToStore(p.value);
                    }
                    (ret, scope) = ses.CallProc(proc, supplied);
                }
            }
            catch (AttentionSignal) { throw; }
            catch (Exception ex)
            {
                if (CheckAttention()) throw new AttentionSignal();
                ses.Error(Session.Map(ex));
                o.ReturnStatus(-6);
                o.Done(0xFE, TdsConst.DoneError, 0, 0);
                return;
            }
            o.ReturnStatus(ret);
            for (int i = 0; i < ps.Count; i++)
            {
                var p = ps[i];
                if ((p.status & 1) == 0) continue;
                var v = scope.Get(p.name);
                o.ReturnValue((ushort)i, p.name, p.type, v == null ? ColType.ToStore(p.value) : v.Value);
            }
            o.Done(0xFE, ses.HadError ? TdsConst.DoneError : TdsConst.DoneFinal, 0, 0);
        }

        void TransMgr(byte[] data)
        {
            var o = new TdsOut();
            ses.Out = o;
            var r = new TdsIn(data);
            r.SkipAllHeaders();
            ushort type = r.U16();
            try
            {
                switch (type)
                {
                    case 5: ses.BeginTran(); break;                    // TM_BEGIN_XACT
                    case 7:                                            // TM_COMMIT_XACT
                    case 8:                                            // TM_ROLLBACK_XACT
                        {
                            r.BVarChar();
                            bool begin = !r.Eof && r.U8() != 0;
                            if (ses.TranCount > 0) { if (type == 7) { while (ses.TranCount > 1) ses.TranCount--; ses.CommitTran(); } else ses.RollbackTran(); }
                            if (begin) ses.BeginTran();
                            break;
                        }
                    // Only begin, commit and rollback requests are handled; save points,
                    // distributed-transaction propagation and the DTC address request end in error
                    // 8509 here, while SQL Server serves them.
                    default: throw new SqlError(8509, "The SQL Server stand-in does not support this transaction request.");
                }
                o.Done(0xFD, TdsConst.DoneFinal, 0, 0);
            }
            catch (Exception ex)
            {
                ses.Error(Session.Map(ex));
                o.Done(0xFD, TdsConst.DoneError, 0, 0);
            }
            io.WriteMessage(TdsConst.PktReply, o.ToArray());
        }
    }
}
