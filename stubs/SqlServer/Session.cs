// A stand-in for Microsoft SQL Server (not the real thing): one client connection, served from one MariaDB connection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>Serves one TDS client: PRELOGIN, LOGIN7, SQL batches, RPC and transaction requests.</summary>
    internal sealed class Session
    {
        private static int nextSpid = 51;
        private static long nextTransaction;
        private readonly TcpClient client;
        private readonly Settings settings;
        private readonly int spid;
        private TdsWriter w;
        private MySqlConnection db;
        private string loginDatabase;
        private bool noCount;
        private long transaction;
        private bool hasPending;
        private byte pendingToken;
        private ushort pendingStatus, pendingCmd;
        private long pendingCount;

        public Session(TcpClient client, Settings settings)
        {
            this.client = client;
            this.settings = settings;
            spid = Interlocked.Increment(ref nextSpid);
        }

        /// <summary>Reads and answers requests until the client goes away.</summary>
        public void Run()
        {
            try
            {
                var reader = new TdsMessageReader(client.GetStream());
                w = new TdsWriter(client.GetStream());
                byte type, status;
                byte[] payload;
                while (reader.Read(out type, out status, out payload))
                {
                    if (Program.Dump)
                    {
                        Program.Log("in type " + type + " status " + status + " " + BitConverter.ToString(payload));
                    }
                    if ((status & TdsConst.StatusIgnore) != 0)
                    {
                        continue;
                    }
                    hasPending = false;
                    if (db != null && type != TdsConst.PktAttention && (db.State != ConnectionState.Open || !db.Ping()))
                    {
                        Program.Log("spid " + spid + ": MariaDB connection lost, reconnecting");
                        db.Dispose();
                        if (!Guard(TdsConst.TokDone, OpenDb))
                        {
                            w.Flush();
                            continue;
                        }
                    }
                    if (db != null && (status & (TdsConst.StatusReset | TdsConst.StatusResetSkipTran)) != 0)
                    {
                        // Only the open transaction, NOCOUNT and the current database are reset;
                        // SQL Server's connection reset also restores the other SET options and
                        // drops temporary tables and open cursors.
                        Reset((status & TdsConst.StatusResetSkipTran) != 0);
                    }
                    switch (type)
                    {
                        case TdsConst.PktPrelogin: Prelogin(); break;
                        case TdsConst.PktLogin7: Login(payload); break;
                        case TdsConst.PktBatch: Batch(payload); break;
                        case TdsConst.PktRpc: Rpc(payload); break;
                        case TdsConst.PktTransaction: TransactionRequest(payload); break;
                        // Each request runs to completion before the next message is read, so an
                        // attention is only acknowledged here and cancels nothing that is already
                        // running, unlike SQL Server.
                        case TdsConst.PktAttention: w.Done(TdsConst.TokDone, TdsConst.DoneAttn, 0, 0); break;
                        // Other message types that SQL Server serves, such as bulk load, get error
                        // 50000.
                        default: Fail(TdsConst.TokDone, 50000, "packet type " + type + " is not supported by the stand-in"); break;
                    }
                    w.Flush();
                }
            }
            catch (Exception e) when (!(e is IOException) && !(e is ObjectDisposedException))
            {
                Program.Log("spid " + spid + ": " + e);
            }
            catch (Exception)
            {
            }
            finally
            {
                db?.Dispose();
                client.Close();
            }
        }

        /// <summary>Answers VERSION, ENCRYPTION=2 (not supported, so the login goes on in clear), INSTOPT, THREADID, MARS.</summary>
        private void Prelogin()
        {
            byte[][] data = { new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = data.Length * 5 + 1;
            for (int i = 0; i < data.Length; i++)
            {
                w.Raw(new[] { (byte)i, (byte)(offset >> 8), (byte)offset, (byte)(data[i].Length >> 8), (byte)data[i].Length });
                offset += data[i].Length;
            }
            w.U8(0xFF);
            foreach (var d in data)
            {
                w.Raw(d);
            }
        }

        /// <summary>Accepts any login; opens MariaDB on the requested database and answers LOGINACK with its ENVCHANGEs.</summary>
        private void Login(byte[] payload)
        {
            int packetSize = BitConverter.ToInt32(payload, 8);
            int dbLength = BitConverter.ToUInt16(payload, 70);
            loginDatabase = dbLength > 0 ? Encoding.Unicode.GetString(payload, BitConverter.ToUInt16(payload, 68), dbLength * 2) : null;
            try
            {
                OpenDb();
            }
            catch (Exception e)
            {
                Program.Log("spid " + spid + ": login failed: " + e.Message);
                w.Message(TdsConst.TokError, 4060, 11, "Cannot open database \"" + loginDatabase + "\" requested by the login: " + e.Message, settings.ServerName);
                w.Done(TdsConst.TokDone, TdsConst.DoneError, 0, 0);
                return;
            }
            packetSize = packetSize <= 0 ? 4096 : Math.Max(512, Math.Min(32767, packetSize));
            w.EnvChange(1, db.Database, "master");
            w.Message(TdsConst.TokInfo, 5701, 0, "Changed database context to '" + db.Database + "'.", settings.ServerName);
            w.EnvChangeBytes(7, TdsConst.Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            string prog = "Microsoft SQL Server";
            w.U8(TdsConst.TokLoginAck);
            w.U16(1 + 4 + 1 + prog.Length * 2 + 4);
            w.Raw(new byte[] { 1, 0x74, 0x00, 0x00, 0x04 });
            w.BVarChar(prog);
            w.Raw(new byte[] { 11, 0, 0x0B, 0xB8 });
            w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            w.Done(TdsConst.TokDone, TdsConst.DoneFinal, 0, 0);
            w.Flush();
            w.PacketSize = packetSize;
            Program.Log("spid " + spid + ": login to " + db.Database);
        }

        /// <summary>Opens this session's MariaDB connection with the configured sql_mode, on the login database.</summary>
        private void OpenDb()
        {
            transaction = 0;
            var csb = new MySqlConnectionStringBuilder(settings.MariaDb) { AllowUserVariables = true, ConvertZeroDateTime = true };
            csb.NoBackslashEscapes = settings.SqlMode.IndexOf("NO_BACKSLASH_ESCAPES", StringComparison.OrdinalIgnoreCase) >= 0;
            db = new MySqlConnection(csb.ConnectionString);
            db.Open();
            Exec("SET SESSION sql_mode = '" + settings.SqlMode.Replace("'", "") + "'");
            if (!string.IsNullOrEmpty(loginDatabase) && !loginDatabase.Equals(db.Database, StringComparison.OrdinalIgnoreCase))
            {
                db.ChangeDatabase(loginDatabase);
            }
        }

        /// <summary>A pooled connection being reused: roll back what was left open, start clean, acknowledge.</summary>
        private void Reset(bool keepTransaction)
        {
            if (transaction != 0 && !keepTransaction)
            {
                try
                {
                    Exec("ROLLBACK");
                }
                catch (MySqlException)
                {
                }
                transaction = 0;
            }
            noCount = false;
            if (!string.IsNullOrEmpty(loginDatabase) && !loginDatabase.Equals(db.Database, StringComparison.OrdinalIgnoreCase))
            {
                db.ChangeDatabase(loginDatabase);
            }
            w.EnvChangeBytes(18, new byte[0], new byte[0]);
        }

        private void Batch(byte[] payload)
        {
            var c = new TdsCursor(payload);
            int headers = payload.Length >= 4 ? BitConverter.ToInt32(payload, 0) : 0;
            if (headers >= 4 && headers <= payload.Length)
            {
                c.SkipAllHeaders();
            }
            string sql = Encoding.Unicode.GetString(payload, c.Pos, payload.Length - c.Pos);
            if (Guard(TdsConst.TokDone, () => Run(Translator.Translate(sql, NewContext()), null, TdsConst.TokDone)))
            {
                FinishDone(TdsConst.TokDone);
            }
        }

        /// <summary>Runs an action; a failure becomes an ERROR token and a DONE with the error flag.</summary>
        private bool Guard(byte doneToken, Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (MySqlException e)
            {
                Program.Log("spid " + spid + ": MariaDB error " + e.Number + ": " + e.Message);
                int[] map = { 1062, 2627, 1146, 208, 1054, 207, 1064, 102, 1451, 547, 1452, 547, 1213, 1205, 1048, 515, 1406, 8152, 1305, 2812 };
                int at = Enumerable.Range(0, map.Length / 2).FirstOrDefault(i => map[i * 2] == e.Number);
                // A MariaDB error with a counterpart in the table gets that SQL Server number; any
                // other goes out as 50000 plus the MariaDB number, and the text is always
                // MariaDB's message, not SQL Server's.
                Fail(doneToken, map[at * 2] == e.Number ? map[at * 2 + 1] : 50000 + e.Number, e.Message);
            }
            catch (Exception e) when (!(e is IOException))
            {
                Program.Log("spid " + spid + ": " + e);
                Fail(doneToken, 50000, e.Message);
            }
            return false;
        }

        private void Fail(byte token, int number, string message)
        {
            FlushPending(true);
            w.Message(TdsConst.TokError, number, 16, message, settings.ServerName);
            w.Done(token, TdsConst.DoneError, 0, 0);
        }

        private TranslateContext NewContext()
        {
            var conn = db;
            return new TranslateContext { IsStringColumn = name => SchemaCache.IsStringColumn(conn, name) };
        }

        /// <summary>Runs translated statements, writing result sets and DONE tokens.</summary>
        private void Run(List<Statement> statements, List<RpcParam> parameters, byte doneToken)
        {
            foreach (var st in statements)
            {
                switch (st.Kind)
                {
                    case StatementKind.NoCount: noCount = st.Flag; break;
                    case StatementKind.Begin: Begin(0); break;
                    case StatementKind.Commit: EndTransaction(true); break;
                    case StatementKind.Rollback: EndTransaction(false); break;
                    case StatementKind.Exec: Query(BuildCall(st.Name, st.Args), parameters, doneToken, "exec"); break;
                    case StatementKind.Use:
                        string old = db.Database;
                        db.ChangeDatabase(st.Name);
                        FlushPending(true);
                        w.EnvChange(1, db.Database, old);
                        break;
                    case StatementKind.Query: Query(st.Sql, parameters, doneToken, st.Verb); break;
                }
            }
        }

        private void Query(string sql, List<RpcParam> parameters, byte doneToken, string verb)
        {
            if (settings.Verbose)
            {
                Program.Log("spid " + spid + ": " + sql);
            }
            // A statement still running after 600 seconds fails; SQL Server sets no server-side
            // limit and leaves timeouts to the client.
            using (var cmd = new MySqlCommand(sql, db) { CommandTimeout = 600 })
            {
                foreach (var p in parameters ?? new List<RpcParam>())
                {
                    cmd.Parameters.AddWithValue(p.Name, p.Value ?? DBNull.Value);
                }
                using (var r = cmd.ExecuteReader())
                {
                    do
                    {
                        if (r.FieldCount > 0)
                        {
                            ResultSet(r, doneToken);
                            continue;
                        }
                        bool dml = verb == "insert" || verb == "update" || verb == "delete" || verb == "merge" || verb == "replace" || verb == "exec";
                        ushort code = verb == "insert" ? TdsConst.CmdInsert : verb == "update" ? TdsConst.CmdUpdate : verb == "delete" ? TdsConst.CmdDelete : (ushort)0;
                        QueueDone(doneToken, dml && !noCount && r.RecordsAffected >= 0 ? TdsConst.DoneCount : (ushort)0, code, Math.Max(0, r.RecordsAffected));
                    }
                    while (r.NextResult());
                }
            }
        }

        /// <summary>Sends one result set: COLMETADATA, ROWs, DONE(COUNT). Rows are read first so the column types can be chosen.</summary>
        private void ResultSet(MySqlDataReader r, byte doneToken)
        {
            int n = r.FieldCount;
            var rows = new List<object[]>();
            // The whole result set is held in memory before anything is sent, where SQL Server
            // streams rows as they are produced.
            while (r.Read())
            {
                var values = new object[n];
                for (int i = 0; i < n; i++)
                {
                    try
                    {
                        values[i] = r.GetValue(i);
                    }
                    catch (Exception e) when (e is InvalidCastException || e is OverflowException || e is FormatException)
                    {
                        values[i] = r.GetString(i);
                    }
                }
                rows.Add(values);
            }
            var schema = r.GetSchemaTable();
            var types = Enumerable.Range(0, n).Select(i => ColumnType(r, i, schema.Rows[i], rows)).ToList();
            FlushPending(true);
            w.ColMetadata(Enumerable.Range(0, n).Select(r.GetName).ToList(), types);
            foreach (var values in rows)
            {
                w.Row(types, values);
            }
            QueueDone(doneToken, noCount ? (ushort)0 : TdsConst.DoneCount, TdsConst.CmdSelect, rows.Count);
        }

        /// <summary>The SQL Server type a column is sent as; computed integers that fit go as int, as SQL Server's COUNT/SUM/max()+1 give.</summary>
        private static TdsType ColumnType(MySqlDataReader r, int i, DataRow schema, List<object[]> rows)
        {
            Type t = r.GetFieldType(i);
            string dbType = (r.GetDataTypeName(i) ?? "").ToUpperInvariant();
            long size = schema["ColumnSize"] is DBNull ? 0 : Convert.ToInt64(schema["ColumnSize"]);
            int precision = schema["NumericPrecision"] is DBNull ? 18 : Convert.ToInt32(schema["NumericPrecision"]);
            int scale = schema["NumericScale"] is DBNull ? 0 : Convert.ToInt32(schema["NumericScale"]);
            bool computed = schema.Table.Columns.Contains("BaseTableName") && string.IsNullOrEmpty(schema["BaseTableName"] as string);
            Func<decimal, decimal, bool> fits = (min, max) => rows.All(v => v[i] is DBNull || v[i] == null || IsIntegral(v[i], min, max));
            if (t == typeof(bool)) return TdsType.Bit();
            if (t == typeof(sbyte) || t == typeof(short)) return TdsType.Int(2);
            if (t == typeof(byte)) return TdsType.Int(1);
            if (t == typeof(ushort) || t == typeof(int)) return TdsType.Int(4);
            if (t == typeof(uint)) return TdsType.Int(8);
            if (t == typeof(long) || t == typeof(ulong))
            {
                if (dbType.StartsWith("BIT") && size <= 1) return TdsType.Bit();
                if (computed && fits(int.MinValue, int.MaxValue)) return TdsType.Int(4);
                return fits(long.MinValue, long.MaxValue) ? TdsType.Int(8) : TdsType.Decimal(20, 0);
            }
            if (t == typeof(decimal))
            {
                if (computed && scale == 0 && precision == 32 && fits(int.MinValue, int.MaxValue)) return TdsType.Int(4);
                if (computed && scale == 0 && precision == 41 && fits(long.MinValue, long.MaxValue)) return TdsType.Int(8);
                return TdsType.Decimal(Math.Min(38, precision), Math.Min(scale, Math.Min(38, precision)));
            }
            if (t == typeof(float)) return TdsType.Float(4);
            if (t == typeof(double)) return TdsType.Float(8);
            // Date, time and datetime columns of every MariaDB kind are sent as datetime, never as
            // date, time or datetime2.
            if (t == typeof(DateTime) || t == typeof(DateTimeOffset)) return TdsType.DateTime();
            if (t == typeof(Guid)) return TdsType.Guid();
            bool binary = t == typeof(byte[]) && (dbType.Contains("BLOB") || dbType.Contains("BINARY") || dbType.Contains("BIT"));
            return binary ? TdsType.VarBinary(size) : TdsType.NVarChar(size);
        }

        private static bool IsIntegral(object v, decimal min, decimal max)
        {
            try
            {
                decimal d = Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                return d == decimal.Truncate(d) && d >= min && d <= max;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Holds back a DONE until it is known whether more tokens follow (DONE_MORE).</summary>
        private void QueueDone(byte token, ushort status, ushort cmd, long count)
        {
            FlushPending(true);
            hasPending = true;
            pendingToken = token;
            pendingStatus = status;
            pendingCmd = cmd;
            pendingCount = count;
        }

        private void FlushPending(bool more)
        {
            if (hasPending)
            {
                w.Done(pendingToken, (ushort)(pendingStatus | (more ? TdsConst.DoneMore : 0) | (transaction != 0 ? 4 : 0)), pendingCmd, pendingCount);
                hasPending = false;
            }
        }

        /// <summary>Ends a request: the last DONE goes out without MORE.</summary>
        private void FinishDone(byte token)
        {
            if (hasPending)
            {
                pendingToken = token;
                FlushPending(false);
            }
            else
            {
                w.Done(token, TdsConst.DoneFinal, 0, 0);
            }
        }

        private void Exec(string sql, RpcParam p = null)
        {
            using (var cmd = new MySqlCommand(sql, db))
            {
                if (p != null)
                {
                    cmd.Parameters.AddWithValue(p.Name, p.Value ?? DBNull.Value);
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Transaction manager request: begin (5), commit (7), rollback (8), save (9).</summary>
        private void TransactionRequest(byte[] payload)
        {
            var c = new TdsCursor(payload);
            c.SkipAllHeaders();
            ushort request = c.U16();
            bool ok = Guard(TdsConst.TokDone, () =>
            {
                if (request == 5)
                {
                    Begin(c.U8());
                    return;
                }
                string name = c.UString(c.U8()).Replace("`", "");
                if (request == 9)
                {
                    Exec("SAVEPOINT `" + name + "`");
                    return;
                }
                if (request != 7 && request != 8)
                {
                    // Transaction manager requests other than begin, commit, rollback and save,
                    // such as those for distributed transactions, fail with error 50000.
                    throw new NotSupportedException("transaction request " + request + " is not supported by the stand-in");
                }
                byte flags = c.AtEnd ? (byte)0 : c.U8();
                if (request == 8 && name.Length > 0 && transaction != 0)
                {
                    Exec("ROLLBACK TO SAVEPOINT `" + name + "`");
                    return;
                }
                EndTransaction(request == 7);
                if ((flags & 1) != 0)
                {
                    Begin(c.AtEnd ? (byte)0 : c.U8());
                }
            });
            if (ok)
            {
                FinishDone(TdsConst.TokDone);
            }
        }

        private void Begin(byte isolation)
        {
            // The fifth level a client can ask for is run as REPEATABLE READ, the same as level 3.
            string[] levels = { null, "READ UNCOMMITTED", "READ COMMITTED", "REPEATABLE READ", "SERIALIZABLE", "REPEATABLE READ" };
            if (isolation > 0 && isolation < levels.Length)
            {
                Exec("SET TRANSACTION ISOLATION LEVEL " + levels[isolation]);
            }
            // A BEGIN while a transaction is open makes MariaDB commit that transaction and start
            // a new one, instead of nesting as SQL Server does with its transaction count.
            Exec("START TRANSACTION");
            transaction = Interlocked.Increment(ref nextTransaction);
            FlushPending(true);
            w.EnvChangeBytes(8, BitConverter.GetBytes(transaction), new byte[0]);
        }

        private void EndTransaction(bool commit)
        {
            Exec(commit ? "COMMIT" : "ROLLBACK");
            long old = transaction;
            transaction = 0;
            FlushPending(true);
            w.EnvChangeBytes((byte)(commit ? 9 : 10), new byte[0], old != 0 ? BitConverter.GetBytes(old) : new byte[0]);
        }

        private void Rpc(byte[] payload)
        {
            var c = new TdsCursor(payload);
            c.SkipAllHeaders();
            while (!c.AtEnd)
            {
                ushort nameLength = c.U16();
                string name = nameLength == 0xFFFF ? null : c.UString(nameLength);
                int procId = nameLength == 0xFFFF ? c.U16() : 0;
                c.U16();
                var parameters = new List<RpcParam>();
                if (!Guard(TdsConst.TokDoneProc, () =>
                {
                    while (!c.AtEnd && c.Data[c.Pos] != 0x80 && c.Data[c.Pos] != 0xFF)
                    {
                        parameters.Add(RpcReader.ReadParam(c));
                    }
                }))
                {
                    return;
                }
                c.Pos++;
                if (!Guard(TdsConst.TokDoneProc, () => OneRpc(name, procId, parameters)))
                {
                    return;
                }
            }
            FinishDone(TdsConst.TokDoneProc);
        }

        /// <summary>sp_executesql or a stored procedure by name; output parameters travel through MariaDB user variables.</summary>
        private void OneRpc(string name, int procId, List<RpcParam> parameters)
        {
            string proc = CleanName(name);
            var outputs = parameters.Where(p => p.IsOutput).ToList();
            Func<RpcParam, string> userVar = p => "@__o_" + p.Name.TrimStart('@');
            foreach (var p in outputs)
            {
                Exec("SET " + userVar(p) + " = " + p.Name, p);
            }
            // Of the procedure ids SQL Server recognizes, only this one is handled; others such as
            // sp_prepare or sp_execute are not served.
            if (procId == 10 || proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var user = parameters.Skip(2).ToList();
                var ctx = NewContext();
                foreach (var p in user)
                {
                    (p.IsString ? ctx.StringVars : ctx.NumericVars).Add(p.Name);
                    if (p.IsOutput) ctx.Renames[p.Name] = userVar(p);
                }
                Run(Translator.Translate(parameters.Count > 0 ? Convert.ToString(parameters[0].Value) : "", ctx), user, TdsConst.TokDoneInProc);
            }
            else if (!proc.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase))
            {
                var args = parameters.Select(p => new KeyValuePair<string, string>(p.Name, p.IsOutput ? userVar(p) : p.Name)).ToList();
                Query(BuildCall(proc, args), parameters, TdsConst.TokDoneInProc, "exec");
            }
            var values = new object[outputs.Count];
            if (outputs.Count > 0)
            {
                using (var cmd = new MySqlCommand("SELECT " + string.Join(", ", outputs.Select(userVar)), db))
                using (var r = cmd.ExecuteReader())
                {
                    r.Read();
                    r.GetValues(values);
                }
            }
            FlushPending(true);
            w.U8(TdsConst.TokReturnStatus);
            // The return status is always 0, not the value the procedure returned, which SQL
            // Server would send.
            w.I32(0);
            for (int i = 0; i < outputs.Count; i++)
            {
                w.ReturnValue(parameters.IndexOf(outputs[i]), outputs[i].Name, RpcReader.TypeOf(outputs[i]), values[i]);
            }
            hasPending = true;
            pendingToken = TdsConst.TokDoneProc;
            pendingStatus = 0;
            pendingCmd = 0xE0;
            pendingCount = 0;
        }

        private static string CleanName(string name)
        {
            string[] parts = (name ?? "").Split('.');
            return parts[parts.Length - 1].Trim().Trim('[', ']', '"', '`');
        }

        /// <summary>CALL proc(...) with the arguments in the order the MariaDB procedure declares its parameters (matched by name).</summary>
        private string BuildCall(string name, List<KeyValuePair<string, string>> args)
        {
            string proc = CleanName(name);
            var declared = new List<string>();
            using (var cmd = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() "
                + "AND SPECIFIC_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", db))
            {
                cmd.Parameters.AddWithValue("@n", proc);
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        declared.Add(r.GetString(0));
                    }
                }
            }
            // A declared parameter that the client did not pass gets NULL, where SQL Server would
            // use the parameter's default or raise an error; names also match loosely, ignoring
            // the prefixes SameName lists.
            var ordered = declared.Count == 0 || args.All(a => a.Key == null)
                ? args.Select(a => a.Value)
                : declared.Select(d => args.Where(a => a.Key != null && SameName(a.Key, d)).Select(a => a.Value).FirstOrDefault() ?? "NULL");
            return "CALL `" + proc.Replace("`", "") + "`(" + string.Join(", ", ordered) + ")";
        }

        private static bool SameName(string clientName, string declared)
        {
            string a = clientName.TrimStart('@'), b = declared.TrimStart('@');
            return new[] { "", "p_", "in_", "out_", "v_", "i_", "o_" }.Any(prefix =>
                b.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && a.Equals(b.Substring(prefix.Length), StringComparison.OrdinalIgnoreCase));
        }
    }
}
