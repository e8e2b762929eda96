// Stand-in for SQL Server, no part of the library: a TDS listener on 127.0.0.1 (MS-TDS, only what
// Microsoft.Data.SqlClient and the project's SQL use) that runs every statement on one SQLite file.
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves SQL Server's TDS protocol on the loopback address with one thread per connection, and
    /// answers every statement by running it on a single SQLite file after rewriting a few T-SQL
    /// forms. A Session reads each client message, answers pre-login and login, runs plain batches
    /// and sp_executesql calls, and writes result sets back as TDS tokens through Reply. Sessions
    /// share only the database file; each keeps its own SQLite connection, transaction and
    /// negotiated packet size.
    /// </summary>
    public class TdsServer
    {
        private readonly string connectionString;
        private TcpListener listener;

        /// <summary>
        /// Makes the database file anew and runs the schema files on it.
        /// </summary>
        public TdsServer(string dbFile, IEnumerable<string> schemaFiles)
        {
            // The file is deleted on each start, so every run begins from the schema alone,
            // whereas a real SQL Server keeps its databases.
            File.Delete(dbFile);
            connectionString = new SqliteConnectionStringBuilder { DataSource = dbFile, Pooling = false }.ToString();
            using var db = new SqliteConnection(connectionString);
            db.Open();
            using var cmd = db.CreateCommand();
            cmd.CommandText = "PRAGMA journal_mode=WAL;";
            foreach (string file in schemaFiles) cmd.CommandText += Translate(File.ReadAllText(file));
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Listens on 127.0.0.1 (port 0: a free one) and returns the port.
        /// </summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => new Session(client, connectionString).Run()) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// Rewrites the T-SQL forms that the project uses and SQLite doesn't read.
        /// </summary>
        public static string Translate(string sql)
        {
            // Database and dbo qualifiers are dropped and the login's database is never read, so
            // every catalog names the same SQLite tables; SQL Server keeps each database apart.
            sql = Regex.Replace(sql, @"(\[?\w+\]?\.)?\[?dbo\]?\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"offset\s+(\S+)\s+rows\s+fetch\s+next\s+(\S+)\s+rows\s+only", "limit $2 offset $1", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"convert\(\s*n?varchar\(19\)\s*,\s*([\w.]+)\s*,\s*120\s*\)", "strftime('%Y-%m-%d %H:%M:%S', $1)", RegexOptions.IgnoreCase);
        }
    }

    /// <summary>
    /// One client connection: its own SQLite connection and transaction.
    /// </summary>
    public class Session
    {
        private static readonly DateTime Epoch = new DateTime(1900, 1, 1);
        private readonly NetworkStream stream;
        private readonly SqliteConnection db;
        private SqliteTransaction transaction;
        private long transactionId;
        private int packetSize = 4096;
        private byte[] message;
        private int at;

        public Session(TcpClient client, string connectionString)
        {
            stream = client.GetStream();
            db = new SqliteConnection(connectionString);
            db.Open();
        }

        public void Run()
        {
            using (db)
            using (stream)
            {
                try
                {
                    while (ReadMessage(out int type, out int status))
                    {
                        // On the reset-connection flag this only rolls back an open transaction,
                        // while SQL Server also resets the rest of the session's state.
                        if ((status & 0x08) != 0) EndTransaction(false);
                        var reply = new Reply(packetSize);
                        switch (type)
                        {
                            case 0x12: PreLogin(reply); break;
                            case 0x10: Login(reply); break;
                            case 0x01: reply = Execute(Text(SkipHeaders(), message.Length), new List<SqliteParameter>(), false); break;
                            case 0x03: reply = Rpc(); break;
                            case 0x0E: TransactionRequest(reply); break;
                            // Other message types, such as an attention, get no reply here, while
                            // SQL Server answers an attention with a DONE token.
                            default: continue;
                        }
                        reply.Send(stream);
                    }
                }
                catch (Exception)
                {
                    // A closed socket or a request the stand-in can't read ends this connection only.
                }
            }
        }

        /// <summary>
        /// Reads one client message, which may span packets, into message.
        /// </summary>
        private bool ReadMessage(out int type, out int status)
        {
            var payload = new MemoryStream();
            type = status = -1;
            byte[] header = new byte[8];
            do
            {
                if (stream.ReadAtLeast(header, 8, false) < 8) return false;
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                stream.ReadExactly(body);
                payload.Write(body);
                if (type < 0) { type = header[0]; status = header[1]; }
            } while ((header[1] & 0x01) == 0);
            message = payload.ToArray();
            at = 0;
            return true;
        }

        private void PreLogin(Reply reply)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off).
            byte[] options = { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF };
            reply.Bytes(options);
            reply.Bytes(new byte[] { 16, 0, 0x07, 0xD0, 0, 0, 0x02, 0, 0 });
        }

        private void Login(Reply reply)
        {
            // The login's user name, password and database are not checked, so any login succeeds,
            // unlike SQL Server.
            int size = BitConverter.ToInt32(message, 8);
            reply.EnvChange(7, Reply.Collation, new byte[0]);
            int token = reply.Begin(0xAD);
            reply.U8(1);
            reply.Bytes(new byte[] { 0x74, 0, 0, 0x04 });
            reply.BVarChar("SQL Server stand-in");
            reply.Bytes(new byte[] { 16, 0, 0x07, 0xD0 });
            reply.End(token);
            reply.EnvChange(4, Encoding.Unicode.GetBytes(size.ToString()), Encoding.Unicode.GetBytes(packetSize.ToString()), 2);
            reply.Done(0xFD, 0, 0, 0);
            packetSize = size;
        }

        /// <summary>
        /// Skips ALL_HEADERS (TDS 7.2 and later) at the start of a request.
        /// </summary>
        private int SkipHeaders()
        {
            return at = BitConverter.ToInt32(message, 0);
        }

        private string Text(int from, int to)
        {
            return Encoding.Unicode.GetString(message, from, to - from);
        }

        private int U8() => message[at++];

        private int U16()
        {
            at += 2;
            return BitConverter.ToUInt16(message, at - 2);
        }

        private int I32()
        {
            at += 4;
            return BitConverter.ToInt32(message, at - 4);
        }

        private byte[] Take(int n)
        {
            at += n;
            return message[(at - n)..at];
        }

        /// <summary>
        /// An RPC request: sp_executesql with the statement, its declarations and the parameters.
        /// </summary>
        private Reply Rpc()
        {
            SkipHeaders();
            int nameLength = U16();
            at += nameLength == 0xFFFF ? 2 : nameLength * 2;
            U16();
            var values = new List<SqliteParameter>();
            while (at < message.Length)
            {
                int length = U8();
                string name = Text(at, at += length * 2);
                U8();
                values.Add(new SqliteParameter(name, ReadValue() ?? DBNull.Value));
            }
            return Execute((string)values[0].Value, values.Skip(2).ToList(), true);
        }

        /// <summary>
        /// A parameter's TYPE_INFO and value, as the value SQLite is given.
        /// </summary>
        private object ReadValue()
        {
            int type = U8();
            switch (type)
            {
                case 0xE7:
                    int max = U16();
                    at += 5;
                    if (max != 0xFFFF)
                    {
                        int length = U16();
                        return length == 0xFFFF ? null : Text(at, at += length);
                    }
                    if (BitConverter.ToInt64(message, at) == -1) { at += 8; return null; }
                    at += 8;
                    var text = new MemoryStream();
                    for (int chunk = I32(); chunk > 0; chunk = I32()) text.Write(Take(chunk));
                    return Encoding.Unicode.GetString(text.ToArray());
                case 0x63:
                    at += 9;
                    int size = I32();
                    return size == -1 ? null : Text(at, at += size);
                case 0x26:
                case 0x68:
                case 0x6D:
                case 0x6F:
                    U8();
                    byte[] value = Take(U8());
                    if (value.Length == 0) return null;
                    if (type == 0x68) return value[0] != 0;
                    if (type == 0x6D) return value.Length == 4 ? BitConverter.ToSingle(value) : BitConverter.ToDouble(value);
                    if (type == 0x6F) return Epoch.AddDays(BitConverter.ToInt32(value)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(value, 4) / 0.3));
                    return value.Length switch { 1 => value[0], 2 => BitConverter.ToInt16(value), 4 => BitConverter.ToInt32(value), _ => BitConverter.ToInt64(value) };
                case 0x6A:
                case 0x6C:
                    at += 2;
                    int scale = U8();
                    byte[] number = Take(U8());
                    if (number.Length == 0) return null;
                    var magnitude = new BigInteger(number[1..], true);
                    // A decimal or numeric parameter reaches SQLite as a double here, so digits
                    // beyond double precision are lost; SQL Server keeps the exact value.
                    return (double)(number[0] == 1 ? magnitude : -magnitude) / Math.Pow(10, scale);
                default:
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }

        /// <summary>
        /// Runs a batch on SQLite and gives its result sets, row counts or error as tokens.
        /// </summary>
        private Reply Execute(string sql, List<SqliteParameter> parameters, bool rpc)
        {
            int end = rpc ? 0xFE : 0xFD;
            var reply = new Reply(packetSize);
            try
            {
                using var cmd = db.CreateCommand();
                cmd.Transaction = transaction;
                cmd.CommandText = TdsServer.Translate(sql);
                cmd.Parameters.AddRange(parameters);
                using var reader = cmd.ExecuteReader();
                do
                {
                    if (reader.FieldCount > 0) reply.Done(rpc ? 0xFF : 0xFD, 0x11, 0xC1, ResultSet(reply, reader));
                } while (reader.NextResult());
                reply.Done(end, reader.RecordsAffected < 0 ? 0 : 0x10, 0, Math.Max(reader.RecordsAffected, 0));
            }
            catch (Exception ex)
            {
                reply = new Reply(packetSize);
                reply.Error(ex.Message);
                reply.Done(end, 0x02, 0, 0);
            }
            return reply;
        }

        /// <summary>
        /// COLMETADATA and ROWs, typed as SQL Server types the column's declared type; returns the row count.
        /// </summary>
        private int ResultSet(Reply reply, SqliteDataReader reader)
        {
            DataTable schema = reader.GetSchemaTable();
            string[] types = new string[reader.FieldCount];
            reply.U8(0x81);
            reply.U16(types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                types[i] = schema.Rows[i]["BaseTableName"] is string table && table.Length > 0
                    ? Declared(table, (string)schema.Rows[i]["BaseColumnName"])
                    : reader.GetDataTypeName(i) switch { "INTEGER" => "int", "REAL" => "float", _ => "nvarchar" };
                reply.I32(0);
                reply.U16(1);
                switch (Kind(types[i]))
                {
                    case "int": reply.Bytes(new byte[] { 0x26, 4 }); break;
                    case "bit": reply.Bytes(new byte[] { 0x68, 1 }); break;
                    case "real": reply.Bytes(new byte[] { 0x6D, 4 }); break;
                    case "float": reply.Bytes(new byte[] { 0x6D, 8 }); break;
                    case "datetime": reply.Bytes(new byte[] { 0x6F, 8 }); break;
                    case "decimal": reply.Bytes(new byte[] { 0x6A, 17, 38, (byte)Scale(types[i]) }); break;
                    default: reply.Bytes(new byte[] { 0xE7, 0xFF, 0xFF }); reply.Bytes(Reply.Collation); break;
                }
                reply.BVarChar(reader.GetName(i));
            }
            int rows = 0;
            for (; reader.Read(); rows++)
            {
                reply.U8(0xD1);
                for (int i = 0; i < types.Length; i++) Value(reply, types[i], reader.GetValue(i));
            }
            return rows;
        }

        private string Declared(string table, string column)
        {
            using var cmd = db.CreateCommand();
            cmd.Transaction = transaction;
            cmd.CommandText = "select type from pragma_table_info(@table) where name = @column";
            cmd.Parameters.AddWithValue("@table", table);
            cmd.Parameters.AddWithValue("@column", column);
            return cmd.ExecuteScalar() as string ?? "nvarchar";
        }

        private static string Kind(string declared)
        {
            string type = declared.ToLowerInvariant();
            foreach (string kind in new[] { "int", "bit", "real", "float", "datetime", "decimal", "numeric" })
            {
                if (type.StartsWith(kind)) return kind == "numeric" ? "decimal" : kind;
            }
            return "nvarchar";
        }

        private static int Scale(string declared)
        {
            Match match = Regex.Match(declared, @",\s*(\d+)");
            return match.Success ? int.Parse(match.Groups[1].Value) : 0;
        }

        private static void Value(Reply reply, string declared, object value)
        {
            string kind = Kind(declared);
            if (value is DBNull)
            {
                if (kind == "nvarchar") reply.I64(-1);
                else reply.U8(0);
                return;
            }
            var culture = CultureInfo.InvariantCulture;
            switch (kind)
            {
                case "int": reply.U8(4); reply.I32(Convert.ToInt32(value, culture)); break;
                case "bit": reply.U8(1); reply.U8(Convert.ToBoolean(value, culture) ? 1 : 0); break;
                case "real": reply.U8(4); reply.Bytes(BitConverter.GetBytes(Convert.ToSingle(value, culture))); break;
                case "float": reply.U8(8); reply.Bytes(BitConverter.GetBytes(Convert.ToDouble(value, culture))); break;
                case "datetime":
                    DateTime time = Convert.ToDateTime(value, culture);
                    reply.U8(8);
                    reply.I32((time.Date - Epoch).Days);
                    reply.I32((int)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                case "decimal":
                    decimal number = Convert.ToDecimal(value, culture);
                    byte[] magnitude = new byte[16];
                    new BigInteger(Math.Round(Math.Abs(number) * (decimal)Math.Pow(10, Scale(declared)))).ToByteArray(true).CopyTo(magnitude, 0);
                    reply.U8(17);
                    reply.U8(number < 0 ? 0 : 1);
                    reply.Bytes(magnitude);
                    break;
                default:
                    reply.Plp(Encoding.Unicode.GetBytes(Convert.ToString(value, culture)));
                    break;
            }
        }

        /// <summary>
        /// Transaction Manager request: begin (5), commit (7) or rollback (8) of a local transaction.
        /// </summary>
        private void TransactionRequest(Reply reply)
        {
            SkipHeaders();
            int request = U16();
            byte[] descriptor = BitConverter.GetBytes(transactionId);
            if (request == 5)
            {
                transaction = db.BeginTransaction();
                reply.EnvChange(8, BitConverter.GetBytes(++transactionId), new byte[0]);
            }
            else
            {
                EndTransaction(request == 7);
                reply.EnvChange(request == 7 ? 9 : 10, new byte[0], descriptor);
            }
            reply.Done(0xFD, 0, 0, 0);
        }

        private void EndTransaction(bool commit)
        {
            if (transaction == null) return;
            if (commit) transaction.Commit();
            else transaction.Rollback();
            transaction = null;
        }
    }
}
