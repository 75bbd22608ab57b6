// Stand-in for System.Data.OleDb, which Mono does not implement (and SQL Server and
// Access can't be had here). The classes that the library uses, declared internal so
// that the compiler takes them over System.Data's, hand the work on to a MariaDB
// server (stubs/mariadb.sh) through MySqlConnector. SQL Server (SQLOLEDB) and Access
// (Microsoft.Jet / Microsoft.ACE) connection strings are mapped onto that server, and
// what MariaDB reads otherwise in their SQL is translated.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.OleDb
{
    internal class OleDbException : Exception
    {
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    internal class OleDbConnection : IDisposable
    {
        private MySqlConnection _con;
        private ConnectionState _state = ConnectionState.Closed;

        public event StateChangeEventHandler StateChange;
        public string ConnectionString { get; set; }
        public ConnectionState State { get { return _state; } }
        public string Provider { get { return Value("Provider"); } }
        public string Database { get { return IsAccess ? AccessDatabase() : Value("Initial Catalog"); } }

        internal bool IsAccess
        {
            get { return Regex.IsMatch(Provider, @"^Microsoft\.(Jet|ACE)\.", RegexOptions.IgnoreCase); }
        }

        private string Value(string keyword)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            object value;
            return builder.TryGetValue(keyword, out value) ? value.ToString().Trim() : "";
        }

        // An Access file is the database named after the file, without folder or extension.
        private string AccessDatabase()
        {
            string file = Value("Data Source");
            file = file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            int dot = file.LastIndexOf('.');
            return dot > 0 ? file.Substring(0, dot) : file;
        }

        public void Open()
        {
            if (string.IsNullOrEmpty(ConnectionString))
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            bool access = IsAccess;
            MySqlConnectionStringBuilder target = new MySqlConnectionStringBuilder();
            target.SslMode = MySqlSslMode.None;
            target.Database = Database;
            if (access || Value("Integrated Security").Equals("SSPI", StringComparison.OrdinalIgnoreCase))
                target.UserID = Environment.UserName;
            else
            {
                target.UserID = Value("User ID");
                target.Password = Value("Password");
            }
            // Data Source is "host", "host\instance" or "host,port"; Access files are on this machine.
            target.Server = access ? "127.0.0.1" : Value("Data Source").Split('\\', ',')[0].Trim();
            MySqlConnection con = new MySqlConnection(target.ConnectionString);
            try
            {
                con.Open();
            }
            catch (MySqlException ex)
            {
                con.Dispose();
                if (ex.ErrorCode == MySqlErrorCode.UnableToConnectToHost || ex.ErrorCode == MySqlErrorCode.AccessDenied)
                    throw new OleDbException("SQL Server does not exist or access denied.", ex);
                throw new OleDbException(ex.Message, ex);
            }
            _con = con;
            SetState(ConnectionState.Open);
        }

        public void Close()
        {
            if (_con == null) return;
            _con.Dispose();
            _con = null;
            SetState(ConnectionState.Closed);
        }

        public void Dispose()
        {
            Close();
        }

        private void SetState(ConnectionState state)
        {
            ConnectionState old = _state;
            _state = state;
            if (StateChange != null) StateChange(this, new StateChangeEventArgs(old, state));
        }

        internal MySqlConnection OpenConnection()
        {
            if (_con == null) throw new InvalidOperationException("The connection is closed.");
            return _con;
        }

        // Restrictions: TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE.
        public DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            // collectionName is ignored and the tables list is always returned, unlike OleDb,
            // which returns the collection that is named.
            return Schema("select database() as TABLE_CATALOG, 'dbo' as TABLE_SCHEMA, table_name as TABLE_NAME, 'TABLE' as TABLE_TYPE"
                + " from information_schema.tables where table_schema = database() and table_type = 'BASE TABLE'", restrictionValues);
        }

        // The Columns rowset; restrictions: TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // The schema Guid is ignored and the columns are always returned, unlike OleDb, which
            // returns the rowset that the Guid names.
            return Schema("select database() as TABLE_CATALOG, 'dbo' as TABLE_SCHEMA, table_name as TABLE_NAME, column_name as COLUMN_NAME"
                + " from information_schema.columns where table_schema = database() order by table_name, ordinal_position", restrictions);
        }

        private DataTable Schema(string sql, object[] restrictions)
        {
            DataTable table = new DataTable();
            using (MySqlCommand cmd = new MySqlCommand(sql, OpenConnection()))
            using (MySqlDataReader reader = cmd.ExecuteReader())
                table.Load(reader);
            foreach (DataRow row in table.Select())
                for (int i = 0; i < restrictions.Length; i++)
                    if (restrictions[i] != null && !string.Equals(row[i].ToString(), restrictions[i].ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        table.Rows.Remove(row);
                        break;
                    }
            return table;
        }
    }

    internal class OleDbCommand : IDisposable
    {
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand() { }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        /// <summary>
        /// Run never reads this, so the text always runs as SQL, unlike OleDb, which calls a stored
        /// procedure when this is StoredProcedure.
        /// </summary>
        public CommandType CommandType { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get { return _parameters; } }

        public int ExecuteNonQuery()
        {
            return Run(cmd => cmd.ExecuteNonQuery());
        }

        // Count(*) and @@IDENTITY come back as int, as from SQL Server and Access.
        public object ExecuteScalar()
        {
            object value = Run(cmd => cmd.ExecuteScalar());
            if (!(value is long || value is ulong)) return value;
            decimal number = Convert.ToDecimal(value);
            return number >= int.MinValue && number <= int.MaxValue ? (object)(int)number : value;
        }

        public OleDbDataReader ExecuteReader()
        {
            return Run(cmd => new OleDbDataReader(cmd.ExecuteReader()));
        }

        public void Dispose() { }

        private T Run<T>(Func<MySqlCommand, T> run)
        {
            using (MySqlCommand cmd = new MySqlCommand(Translate(CommandText, Connection.IsAccess), Connection.OpenConnection()))
            {
                foreach (OleDbParameter parameter in _parameters.Items)
                    cmd.Parameters.Add(new MySqlParameter { Value = parameter.Converted() });
                try
                {
                    return run(cmd);
                }
                catch (MySqlException ex)
                {
                    throw new OleDbException(ex.Message, ex);
                }
            }
        }

        internal static string Translate(string sql, bool access)
        {
            RegexOptions ic = RegexOptions.IgnoreCase;
            // T-SQL's "IF NOT EXISTS (query) statement" as a MariaDB compound statement.
            sql = Regex.Replace(sql, @"^\s*IF\s+NOT\s+EXISTS\s*\(([^()]*)\)\s*(.+?)[\s;]*$", "BEGIN NOT ATOMIC IF NOT EXISTS ($1) THEN $2; END IF; END", ic | RegexOptions.Singleline);
            sql = Regex.Replace(sql, @"\bsysobjects\b", "(select table_name as name, if(table_type = 'VIEW', 'V', 'U') as xtype"
                + " from information_schema.tables where table_schema = database()) as sysobjects", ic);
            sql = Regex.Replace(sql, @"\[(n?(?:var)?char|(?:var)?binary|decimal|numeric)\]\s*\(", "$1(", ic);
            sql = Regex.Replace(sql, @"\[([^\]]*)\]", "`$1`");
            sql = Regex.Replace(sql, @"\bIDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "AUTO_INCREMENT", ic);
            if (access)
            {
                sql = Regex.Replace(sql, @"\bCounter\b", "INT AUTO_INCREMENT", ic);
                sql = Regex.Replace(sql, @"\bYesNo\b", "BOOLEAN", ic);
            }
            return sql;
        }
    }

    internal class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size)
        {
            // size is dropped here, unlike OleDb, which sets the new parameter's Size from it.
            return Add(parameterName, oleDbType);
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            OleDbParameter parameter = new OleDbParameter(oleDbType);
            Items.Add(parameter);
            return parameter;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter(null);
            parameter.Value = value;
            Items.Add(parameter);
            return parameter;
        }

        public void Clear()
        {
            Items.Clear();
        }
    }

    // Bound in order to the '?' marks; the name is not used, as in OLE DB.
    internal class OleDbParameter
    {
        private readonly OleDbType? _type;

        internal OleDbParameter(OleDbType? type)
        {
            _type = type;
        }

        public object Value { get; set; }

        internal object Converted()
        {
            if (Value == null || Value == DBNull.Value || _type == null) return Value ?? DBNull.Value;
            switch (_type.Value)
            {
                case OleDbType.Integer: return Convert.ToInt32(Value);
                case OleDbType.BigInt: return Convert.ToInt64(Value);
                case OleDbType.Boolean: return Convert.ToBoolean(Value);
                case OleDbType.DBTimeStamp: return Convert.ToDateTime(Value);
                case OleDbType.VarChar:
                case OleDbType.VarWChar: return Convert.ToString(Value);
            }
            return Value;
        }
    }

    // Holds its connection until it is disposed: MariaDB runs one result set at a time on a
    // connection, and another command meanwhile is refused.
    internal class OleDbDataReader : IDisposable
    {
        private readonly MySqlDataReader _reader;

        internal OleDbDataReader(MySqlDataReader reader)
        {
            _reader = reader;
        }

        public bool HasRows { get { return _reader.HasRows; } }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
