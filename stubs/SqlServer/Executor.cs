// Stands in for Microsoft SQL Server: runs one request of a session (SQL batch, RPC sp_executesql, attention,
// transaction manager request) on MariaDB and writes the TDS reply.
using System.Collections.Concurrent;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    public class Executor
    {
        private const int DoneMore = 0x01;
        private const int DoneError = 0x02;
        private const int DoneCount = 0x10;

        // table (lower case, with database) -> column (lower case) -> MariaDB column type
        private static readonly ConcurrentDictionary<string, Dictionary<string, string>> Columns = new ConcurrentDictionary<string, Dictionary<string, string>>();

        private readonly TdsConnection c;
        private readonly TdsSession s;
        private readonly TdsWriter w = new TdsWriter();

        public Executor(TdsConnection connection, TdsSession session)
        {
            c = connection;
            s = session;
        }

        public async Task<byte[]> HandleAsync(TdsRequest r)
        {
            if (r.Reset)
            {
                s.FmtOnly = false;
                s.BrowseTable = false;
                // A reset request clears only these two session flags here, while SQL Server's
                // connection reset also rolls back an open transaction and restores the database
                // and SET options, which this stub leaves as they are.
                w.EnvChangeBytes(18, Array.Empty<byte>(), Array.Empty<byte>());
            }
            int pos = r.Data.Length >= 4 && r.Type != 0x06 ? BitConverter.ToInt32(r.Data, 0) : 0;
            switch (r.Type)
            {
                case 0x01:
                    await RunAsync(Encoding.Unicode.GetString(r.Data, pos, r.Data.Length - pos), null, false);
                    break;
                case 0x03:
                    await RpcAsync(new TdsReader(r.Data, pos));
                    break;
                case 0x06:
                    w.Done(0x20, 0, 0);
                    break;
                case 0x0E:
                    await TransactionAsync(new TdsReader(r.Data, pos));
                    break;
                default:
                    w.Error(50000, 1, 16, "The SQL Server stand-in does not take TDS message type " + r.Type + ".");
                    w.Done(DoneError, 0, 0);
                    break;
            }
            return w.ToArray();
        }

        private async Task RpcAsync(TdsReader rd)
        {
            ushort nameLen = rd.U16();
            // Of the well-known procedure IDs, only 10 maps to sp_executesql. Any other ID becomes
            // "#" and is rejected below, whereas SQL Server also runs its other built-in
            // procedures, such as sp_prepare and sp_execute.
            string proc = nameLen == 0xFFFF ? (rd.U16() == 10 ? "sp_executesql" : "#") : rd.Unicode(nameLen);
            // The option flags are read and ignored, unlike SQL Server, which honours flags such
            // as recompile and no-metadata.
            rd.U16();
            var values = new List<(string name, object value)>();
            while (!rd.AtEnd && rd.Peek != 0x80 && rd.Peek != 0xFF)
            {
                string name = rd.Unicode(rd.U8());
                // Each parameter's status flags are skipped, so an output parameter never gets a
                // RETURNVALUE token back, unlike SQL Server.
                rd.U8();
                values.Add((name, rd.Value()));
            }
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
            {
                w.Error(2812, 62, 16, "Could not find stored procedure '" + proc + "'.");
                w.Done(DoneError, 0, 0, 0xFE);
                return;
            }
            var pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // The second parameter, the declaration list, is dropped, so values reach the
            // translator untyped, while SQL Server declares each parameter from that list.
            foreach (var v in values.Skip(2))
            {
                pars[v.name] = v.value;
            }
            await RunAsync((string)values[0].value, pars, true);
        }

        private async Task TransactionAsync(TdsReader rd)
        {
            ushort type = rd.U16();
            await c.DbLock.WaitAsync();
            try
            {
                // Only begin, commit, rollback and the DTC address request are handled. Any other
                // request type, such as a save point, falls through to a plain DONE and does
                // nothing, while SQL Server carries it out.
                switch (type)
                {
                    case 5:
                        c.Transaction = await c.Db.BeginTransactionAsync();
                        w.EnvChangeBytes(8, c.NewTransaction(), Array.Empty<byte>());
                        break;
                    case 7:
                    case 8:
                        if (c.Transaction != null)
                        {
                            if (type == 7)
                            {
                                await c.Transaction.CommitAsync();
                            }
                            else
                            {
                                await c.Transaction.RollbackAsync();
                            }
                            c.Transaction = null;
                        }
                        w.EnvChangeBytes(type == 7 ? 9 : 10, Array.Empty<byte>(), new byte[8]);
                        break;
                    case 0:
                        w.U8(0xD1);
                        break;
                }
                w.Done(0, 0, 0);
            }
            catch (MySqlException ex)
            {
                w.Error(ex.Number, 1, 16, ex.Message);
                w.Done(DoneError, 0, 0);
            }
            finally
            {
                c.DbLock.Release();
            }
        }

        private async Task RunAsync(string text, Dictionary<string, object> pars, bool rpc)
        {
            byte doneToken = rpc ? (byte)0xFF : (byte)0xFD;
            bool failed = false;
            await c.DbLock.WaitAsync();
            try
            {
                foreach (string stmt in Translator.Split(text))
                {
                    try
                    {
                        await StatementAsync(stmt, pars, doneToken);
                    }
                    catch (Exception ex) when (ex is MySqlException || ex is TranslateException || ex is InvalidCastException || ex is FormatException || ex is OverflowException)
                    {
                        var my = ex as MySqlException;
                        WriteError(my, ex.Message);
                        failed = true;
                        break;
                    }
                }
            }
            finally
            {
                c.DbLock.Release();
            }
            if (rpc)
            {
                w.ReturnStatus(failed ? -6 : 0);
                w.Done(failed ? DoneError : 0, 0, 0, 0xFE);
            }
            else
            {
                w.Done(failed ? DoneError : 0, 0, 0);
            }
        }

        private void WriteError(MySqlException my, string message)
        {
            int number = 50000;
            int cls = 16;
            if (my != null)
            {
                switch (my.ErrorCode)
                {
                    case MySqlErrorCode.NoSuchTable:
                        number = 208;
                        break;
                    case MySqlErrorCode.BadFieldError:
                        number = 207;
                        break;
                    case MySqlErrorCode.DuplicateKeyEntry:
                        number = 2627;
                        cls = 14;
                        break;
                    case MySqlErrorCode.ParseError:
                        number = 102;
                        cls = 15;
                        break;
                    case MySqlErrorCode.TableExists:
                        number = 2714;
                        break;
                    case MySqlErrorCode.DatabaseCreateExists:
                        number = 1801;
                        break;
                    case MySqlErrorCode.QueryInterrupted:
                        number = 0;
                        cls = 11;
                        message = "Operation cancelled by user.";
                        break;
                    default:
                        // An unmapped MariaDB error keeps MariaDB's own number, so the client sees
                        // MariaDB's numbering rather than SQL Server's.
                        number = my.Number;
                        break;
                }
            }
            // State is always 1 here, while SQL Server sends a state specific to each error.
            w.Error(number, 1, cls, message);
        }

        private async Task StatementAsync(string stmt, Dictionary<string, object> pars, byte doneToken)
        {
            var t = Translator.Translate(stmt, pars, ColumnType, c.Database);
            switch (t.Special)
            {
                case "FMTONLY ON":
                    s.FmtOnly = true;
                    return;
                case "FMTONLY OFF":
                    s.FmtOnly = false;
                    return;
                case "NO_BROWSETABLE ON":
                    s.BrowseTable = true;
                    return;
                case "NO_BROWSETABLE OFF":
                    s.BrowseTable = false;
                    return;
                case "NOOP":
                    w.Done(DoneMore, 0, 0, doneToken);
                    return;
            }
            if (t.Use != null)
            {
                string old = c.Database;
                if (!Translator.IsMaster(t.Use))
                {
                    using (var use = new MySqlCommand(t.Sql, c.Db))
                    {
                        await use.ExecuteNonQueryAsync();
                    }
                }
                c.Database = t.Use;
                w.EnvChange(1, t.Use, old);
                w.Done(DoneMore, 0, 0, doneToken);
                return;
            }
            if (t.Ddl)
            {
                Columns.Clear();
            }
            string sql = t.Sql;
            if (s.FmtOnly)
            {
                if (t.CurCmd != 0xC1)
                {
                    w.Done(DoneMore, 0, 0, doneToken);
                    return;
                }
                sql = "SELECT * FROM (" + sql + ") AS fmtonly LIMIT 0";
            }
            using (var cmd = new MySqlCommand(sql, c.Db, c.Transaction))
            {
                s.Running = cmd;
                try
                {
                    using (var rd = await cmd.ExecuteReaderAsync())
                    {
                        do
                        {
                            if (rd.FieldCount > 0)
                            {
                                await ResultAsync(rd, t.Names);
                            }
                            else
                            {
                                int n = rd.RecordsAffected;
                                w.Done(DoneMore | (n >= 0 ? DoneCount : 0), t.CurCmd, Math.Max(n, 0), doneToken);
                            }
                        }
                        while (await rd.NextResultAsync());
                    }
                }
                finally
                {
                    s.Running = null;
                }
            }
        }

        private async Task ResultAsync(MySqlDataReader rd, List<string> names)
        {
            var schema = rd.GetColumnSchema();
            var rows = new List<object[]>();
            if (!s.FmtOnly)
            {
                while (await rd.ReadAsync())
                {
                    var row = new object[rd.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        try
                        {
                            row[i] = rd.GetValue(i);
                        }
                        catch (MySqlConversionException)
                        {
                            row[i] = null;
                        }
                    }
                    rows.Add(row);
                }
            }
            var cols = new List<ResultColumn>();
            for (int i = 0; i < schema.Count; i++)
            {
                cols.Add(Column((MySqlDbColumn)schema[i], rows, i, names));
            }
            w.ColMetadata(cols);
            if (s.BrowseTable)
            {
                w.BrowseInfo(cols);
            }
            foreach (var row in rows)
            {
                w.U8(0xD1);
                for (int i = 0; i < cols.Count; i++)
                {
                    w.Value(cols[i], row[i]);
                }
            }
            w.Done(DoneMore | DoneCount, 0xC1, rows.Count, 0xFD);
        }

        private static ResultColumn Column(MySqlDbColumn col, List<object[]> rows, int i, List<string> names)
        {
            string name = col.ColumnName ?? "";
            // A plain column reference comes back with the name the table declares, as SQL Server returns it.
            if (!string.IsNullOrEmpty(col.BaseColumnName) && string.Equals(col.BaseColumnName, name, StringComparison.OrdinalIgnoreCase))
            {
                name = col.BaseColumnName;
            }
            var rc = new ResultColumn
            {
                Name = name,
                // Always nullable: the client reads a NOT NULL column in the fixed-length form of its type.
                Flags = 0x01 | (col.IsAutoIncrement == true ? 0x10 : 0),
                // MariaDB keeps table names in lower case: give the base table the spelling the statement uses.
                BaseTable = names.FirstOrDefault(n => string.Equals(n, col.BaseTableName, StringComparison.OrdinalIgnoreCase)) ?? col.BaseTableName,
                BaseColumn = col.BaseColumnName,
                IsKey = col.IsKey == true,
            };
            switch (col.ProviderType)
            {
                case MySqlDbType.Bool:
                    rc.Type = 0x68;
                    rc.Size = 1;
                    break;
                case MySqlDbType.Bit:
                    rc.Type = col.ColumnSize == 1 ? (byte)0x68 : (byte)0x26;
                    rc.Size = col.ColumnSize == 1 ? 1 : 8;
                    break;
                case MySqlDbType.UByte:
                    rc.Type = 0x26;
                    rc.Size = 1;
                    break;
                case MySqlDbType.Byte:
                case MySqlDbType.Int16:
                case MySqlDbType.Year:
                    rc.Type = 0x26;
                    rc.Size = 2;
                    break;
                case MySqlDbType.UInt16:
                case MySqlDbType.Int24:
                case MySqlDbType.UInt24:
                case MySqlDbType.Int32:
                    rc.Type = 0x26;
                    rc.Size = 4;
                    break;
                case MySqlDbType.UInt32:
                case MySqlDbType.Int64:
                case MySqlDbType.UInt64:
                    // COUNT(*), literals and INFORMATION_SCHEMA numbers are BIGINT in MariaDB and int in SQL Server.
                    rc.Type = 0x26;
                    // The width follows the values returned, so the same query can report int for
                    // one result and bigint for another, whereas SQL Server fixes the type from
                    // the schema.
                    rc.Size = rows.All(r => r[i] == null || r[i] is DBNull || FitsInt(r[i])) ? 4 : 8;
                    break;
                case MySqlDbType.Float:
                    rc.Type = 0x6D;
                    rc.Size = 4;
                    break;
                case MySqlDbType.Double:
                    rc.Type = 0x6D;
                    rc.Size = 8;
                    break;
                case MySqlDbType.Decimal:
                case MySqlDbType.NewDecimal:
                    rc.Type = 0x6A;
                    rc.Precision = Math.Clamp(col.NumericPrecision ?? 18, 1, 38);
                    rc.Scale = Math.Clamp(col.NumericScale ?? 0, 0, rc.Precision);
                    break;
                case MySqlDbType.DateTime:
                case MySqlDbType.Timestamp:
                    rc.Type = 0x6F;
                    rc.Size = 8;
                    break;
                case MySqlDbType.Date:
                case MySqlDbType.Newdate:
                    rc.Type = 0x28;
                    break;
                case MySqlDbType.Time:
                    rc.Type = 0x29;
                    break;
                case MySqlDbType.TinyBlob:
                case MySqlDbType.Blob:
                case MySqlDbType.MediumBlob:
                case MySqlDbType.LongBlob:
                case MySqlDbType.Binary:
                case MySqlDbType.VarBinary:
                    rc.Type = 0xA5;
                    int blen = Math.Max(col.ColumnSize ?? 8000, rows.Select(r => r[i] is byte[] b ? b.Length : 0).DefaultIfEmpty(0).Max());
                    rc.Size = blen > 8000 || blen < 1 ? 0xFFFF : blen;
                    break;
                default:
                    rc.Type = 0xE7;
                    int len = Math.Max(col.ColumnSize ?? 4000, rows.Select(r => r[i] == null || r[i] is DBNull ? 0 : TdsWriter.Text(r[i]).Length).DefaultIfEmpty(0).Max());
                    rc.Size = len > 4000 || len < 1 ? 0xFFFF : len * 2;
                    break;
            }
            return rc;
        }

        private static bool FitsInt(object v)
        {
            if (v is ulong u)
            {
                return u <= int.MaxValue;
            }
            long l = Convert.ToInt64(v);
            return l >= int.MinValue && l <= int.MaxValue;
        }

        /// <summary>The MariaDB type of a column of the current database (lower case), or null.</summary>
        private string ColumnType(string table, string column)
        {
            string key = c.Database.ToLowerInvariant() + "." + table.ToLowerInvariant();
            if (!Columns.TryGetValue(key, out var cols))
            {
                cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                using (var cmd = new MySqlCommand("SELECT COLUMN_NAME, COLUMN_TYPE FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @t", c.Db, c.Transaction))
                {
                    cmd.Parameters.AddWithValue("@t", table);
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            cols[rd.GetString(0)] = rd.GetString(1).ToLowerInvariant();
                        }
                    }
                }
                Columns[key] = cols;
            }
            return cols.TryGetValue(column, out var type) ? type : null;
        }
    }
}
