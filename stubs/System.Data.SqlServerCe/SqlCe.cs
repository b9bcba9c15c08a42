// Stand-in for Microsoft SQL Server Compact 4.0 (System.Data.SqlServerCe), which can't be had on Linux: the
// members Ralvorix calls, handing the work on to SQLite through Mono.Data.Sqlite. The file that "Data Source"
// names (|DataDirectory| resolved, its .sdf name kept) is an SQLite database; TSql turns the commands into
// SQLite's. Values go in as SQL Server Compact takes them (DateTime as 'yyyy-MM-dd HH:mm:ss' text, bool as 1/0)
// and come back typed by the declared column type (DATETIME -> DateTime, BIT -> bool, INT/INTEGER -> int).
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        internal SqliteConnection Inner;

        static SqlCeConnection() { SqliteFunction.RegisterFunction(typeof(Add)); }
        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get; set; }
        public override string Database => "";
        public override string DataSource => FilePath();
        public override string ServerVersion => Inner?.ServerVersion ?? "";
        public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;

        // "Data Source=|DataDirectory|\ralvorix.sdf;Password=..": the file's full path; other keywords are ignored.
        string FilePath()
        {
            var b = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? "" };
            if (!b.TryGetValue("Data Source", out object v) && !b.TryGetValue("DataSource", out v)) return "";
            string dir = (AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory).TrimEnd('\\', '/') + "/";
            string path = Regex.Replace(v.ToString(), @"\|DataDirectory\|[\\/]?", _ => dir, RegexOptions.IgnoreCase);
            return Path.GetFullPath(path.Replace('\\', '/'));
        }

        public override void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            string path = FilePath();
            if (!File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]", 25046, null);
            Inner = new SqliteConnection("Data Source=" + path + ";Version=3;Journal Mode=WAL"); // readers and a writer side by side
            SqlCeCommand.Run(() =>
            {
                Inner.Open();
                using (var c = new SqliteCommand("PRAGMA busy_timeout=5000", Inner)) return c.ExecuteNonQuery();
            });
        }

        public override void Close() { Inner?.Dispose(); Inner = null; }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction();
        protected override DbCommand CreateDbCommand() => new SqlCeCommand(null, this);

        // The columns that the database declares DATETIME or DATE in each table holding them, by name (read once a schema version):
        // TSql types an item whose value one of them gives (MAX(..), a CASE branch) a date, as SQL Server carries the column's type.
        static readonly Dictionary<string, HashSet<string>> dateColumns = new Dictionary<string, HashSet<string>>();
        internal bool DateColumn(string name) => SqlCeCommand.Run(() =>
        {
            string key;
            using (var c = new SqliteCommand("PRAGMA schema_version", Inner)) key = FilePath() + "|" + c.ExecuteScalar();
            lock (dateColumns)
            {
                if (!dateColumns.TryGetValue(key, out HashSet<string> names))
                    using (var c = new SqliteCommand("SELECT p.name FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' GROUP BY p.name COLLATE NOCASE"
                        + " HAVING min(upper(p.type) IN ('DATETIME', 'DATE', 'SMALLDATETIME')) = 1", Inner))
                    using (var r = c.ExecuteReader())
                        for (dateColumns[key] = names = new HashSet<string>(StringComparer.OrdinalIgnoreCase); r.Read(); ) names.Add(r.GetString(0));
                return names.Contains(name);
            }
        });

        // T-SQL's + where TSql can't tell the operands' types: joins two strings, else adds.
        [SqliteFunction(Name = "tsql_add", Arguments = 2, FuncType = FunctionType.Scalar)]
        sealed class Add : SqliteFunction
        {
            static object Number(object v) => !(v is string s) ? v
                : long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l) ? l : (object)double.Parse(s, CultureInfo.InvariantCulture);

            public override object Invoke(object[] args)
            {
                if (args[0] is DBNull || args[1] is DBNull) return DBNull.Value;
                if (args[0] is string a && args[1] is string b) return a + b;
                object x = Number(args[0]), y = Number(args[1]);
                if (x is long i && y is long j) return i + j;
                return Convert.ToDouble(x, CultureInfo.InvariantCulture) + Convert.ToDouble(y, CultureInfo.InvariantCulture);
            }
        }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        DbDataReader lastReader;

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText) { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; Connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } // SQL Server Compact takes 0 only; a lock is waited for up to 5 s, its default
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlCeConnection Connection { get; set; }
        public new SqlCeParameterCollection Parameters => parameters;
        protected override DbConnection DbConnection { get => Connection; set => Connection = (SqlCeConnection)value; }
        protected override DbParameterCollection DbParameterCollection => parameters;
        protected override DbTransaction DbTransaction { get; set; }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new SqlCeParameter();

        internal static T Run<T>(Func<T> f)
        {
            try { return f(); }
            catch (SqliteException e) { throw SqlCeException.From(e); }
        }

        SqliteCommand Build(out Dictionary<int, Type> columnTypes)
        {
            if (Connection?.Inner == null)
                throw new InvalidOperationException("The command requires an open and available connection. The connection's current state is closed.");
            var c = new SqliteCommand(TSql.Translate(CommandText, out columnTypes, Connection.DateColumn), Connection.Inner) { CommandTimeout = 0 };
            c.Transaction = DbTransaction as SqliteTransaction;
            foreach (SqlCeParameter p in parameters)
            {
                object v = p.Value ?? DBNull.Value;
                if (v is DateTime d) v = d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                else if (v is bool b) v = b ? 1 : 0;
                else if (v is Enum) v = Convert.ToInt64(v);
                c.Parameters.Add(new SqliteParameter(p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName, v));
            }
            return c;
        }

        public override int ExecuteNonQuery() => Run(() => { using (var c = Build(out _)) return c.ExecuteNonQuery(); });

        public override object ExecuteScalar()
        {
            using (var r = ExecuteDbDataReader(CommandBehavior.Default)) return r.Read() ? r.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(() =>
        {
            var c = Build(out Dictionary<int, Type> typed);
            return lastReader = new SqlCeDataReader(c, Run(() => c.ExecuteReader(behavior)), typed);
        });

        protected override void Dispose(bool disposing) { if (disposing) lastReader?.Close(); base.Dispose(disposing); }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        public SqlCeParameter() { }
        public SqlCeParameter(string name, object value) { ParameterName = name; Value = value; }
        public SqlCeParameter(string name, SqlDbType dataType) { ParameterName = name; } // SQLite takes the type from the value

        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() => DbType = DbType.String;
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        readonly List<SqlCeParameter> items = new List<SqlCeParameter>();

        public override int Count => items.Count;
        public override object SyncRoot => items;
        public override int Add(object value) { items.Add((SqlCeParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains(value as SqlCeParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string name) => items[IndexOf(name)];
        public override int IndexOf(object value) => items.IndexOf(value as SqlCeParameter);
        public override int IndexOf(string name) => items.FindIndex(p => string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => items.Insert(index, (SqlCeParameter)value);
        public override void Remove(object value) => items.Remove(value as SqlCeParameter);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string name) => items.RemoveAt(IndexOf(name));
        protected override void SetParameter(int index, DbParameter value) => items[index] = (SqlCeParameter)value;
        protected override void SetParameter(string name, DbParameter value) => items[IndexOf(name)] = (SqlCeParameter)value;
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter { }

    public enum RepairOption { RecoverAllOrFail = 3 }

    public sealed class SqlCeEngine
    {
        readonly string connectionString;
        public SqlCeEngine(string connectionString) { this.connectionString = connectionString; }

        // Checks the file and, when it is sound, rewrites it compacted (VACUUM); a damaged file fails (25017).
        public void Repair(string connectionString, RepairOption options)
        {
            using (var c = new SqlCeConnection(this.connectionString))
            {
                c.Open();
                string check = SqlCeCommand.Run(() => { using (var q = new SqliteCommand("PRAGMA integrity_check", c.Inner)) return Convert.ToString(q.ExecuteScalar()); });
                if (check != "ok") throw new SqlCeException("The database file has been corrupted. " + check, 25017, null);
                SqlCeCommand.Run(() => { using (var q = new SqliteCommand("VACUUM", c.Inner)) return q.ExecuteNonQuery(); });
            }
        }
    }

    // Reads through SQLite's reader. A column that SQLite gives no declared type (an expression) is typed as TSql types it
    // (bool, long, DateTime: a date expression), else from its first value, read ahead, or where that is NULL from the first
    // that is not (the rows between are kept and served in turn): whole numbers as int (long, as SQL Server's bigint
    // arithmetic, where a value passes int's range: read ahead until one does), text as text (as the database reads a text
    // expression, whatever its values look like); INTEGER (an identity column) as int, as SQL Server Compact's int IDENTITY.
    // A column left typed object (all NULL) is converted value by value.
    sealed class SqlCeDataReader : DbDataReader
    {
        static readonly Regex DateText = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$");
        readonly SqliteCommand cmd;
        readonly SqliteDataReader r;
        readonly Dictionary<int, Type> typed; // result columns that TSql types: bool, long, DateTime
        readonly Queue<object[]> ahead = new Queue<object[]>(); // rows read ahead for a column whose first value is NULL
        Type[] types;
        object[] row; // the current row where it was read ahead, else null: it is r's
        bool peeked, hasRow;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader reader, Dictionary<int, Type> columnTypes)
        {
            cmd = command; r = reader; typed = columnTypes;
            Peek();
        }

        void Peek()
        {
            hasRow = SqlCeCommand.Run(() => r.Read());
            peeked = true;
            types = new Type[r.FieldCount];
            var open = new List<int>(); // computed columns whose first value is NULL
            var whole = new List<int>(); // computed whole-number columns, int until a value passes int's range
            for (int i = 0; i < types.Length; i++)
            {
                Type type = r.GetFieldType(i);
                string decl = r.GetDataTypeName(i) ?? "";
                if (typed.TryGetValue(i, out Type t)) type = t;
                else if (type == typeof(long) && (decl == "" || decl.Equals("INTEGER", StringComparison.OrdinalIgnoreCase))) { type = typeof(int); if (decl == "" && hasRow) whole.Add(i); }
                types[i] = type;
                if (type == typeof(object) && decl == "" && hasRow && r.IsDBNull(i)) open.Add(i);
            }
            row = open.Count + whole.Count > 0 ? Values() : null;
            Widen(row, whole);
            while (open.Count + whole.Count > 0 && SqlCeCommand.Run(() => r.Read()))
            {
                object[] v = Values();
                ahead.Enqueue(v);
                foreach (int i in open.ToArray())
                {
                    if (v[i] is DBNull) continue;
                    types[i] = v[i] is long ? typeof(int) : v[i].GetType();
                    open.Remove(i);
                }
                Widen(v, whole);
            }
        }

        void Widen(object[] v, List<int> whole)
        {
            foreach (int i in whole.ToArray())
                if (v[i] is long l && (l > int.MaxValue || l < int.MinValue)) { types[i] = typeof(long); whole.Remove(i); }
        }

        object[] Values()
        {
            var v = new object[r.FieldCount];
            r.GetValues(v);
            return v;
        }

        public override bool Read()
        {
            if (peeked) { peeked = false; return hasRow; }
            row = ahead.Count > 0 ? ahead.Dequeue() : null;
            return row != null || SqlCeCommand.Run(() => r.Read());
        }

        public override bool NextResult()
        {
            typed.Clear();
            ahead.Clear();
            peeked = false;
            bool more = SqlCeCommand.Run(() => r.NextResult());
            if (more) Peek();
            return more;
        }

        public override object GetValue(int i)
        {
            object v = row != null ? row[i] : r.GetValue(i);
            bool untyped = types[i] == typeof(object); // a computed column whose values were all NULL
            if (v is long l && (types[i] == typeof(int) || untyped) && l >= int.MinValue && l <= int.MaxValue) return (int)l;
            if (v is long b && types[i] == typeof(bool)) return b != 0;
            if (v is string e && e == "" && types[i] == typeof(int)) return 0; // SQL Server turns '' into 0 where the column is int (a UNION)
            if (v is string z && z == "" && types[i] == typeof(DateTime)) return new DateTime(1900, 1, 1); // and into the date 0 where it is a date
            if (v is string s && (types[i] == typeof(DateTime) || untyped) && DateText.IsMatch(s)) return DateTime.Parse(s, CultureInfo.InvariantCulture);
            return v;
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override Type GetFieldType(int i) => types[i];
        public override string GetDataTypeName(int i) => r.GetDataTypeName(i);
        public override int FieldCount => r.FieldCount;
        public override bool HasRows => hasRow;
        public override bool IsClosed => r.IsClosed;
        public override int RecordsAffected => r.RecordsAffected;
        public override int Depth => 0;
        public override object this[int i] => GetValue(i);
        public override object this[string name] => GetValue(GetOrdinal(name));
        // SQLite names a column that stands twice in a parenthesized join "name:1"; SQL Server names it as selected (the
        // DataTable numbers repeated names itself)
        static readonly Regex Repeated = new Regex(@":\d+$");
        public override string GetName(int i) => Repeated.Replace(r.GetName(i), "");
        public override int GetOrdinal(string name) => r.GetOrdinal(name);
        public override bool IsDBNull(int i) => row != null ? row[i] is DBNull : r.IsDBNull(i);
        public override bool GetBoolean(int i) => Convert.ToBoolean(GetValue(i));
        public override byte GetByte(int i) => Convert.ToByte(GetValue(i));
        public override char GetChar(int i) => Convert.ToChar(GetValue(i));
        public override DateTime GetDateTime(int i) => Convert.ToDateTime(GetValue(i), CultureInfo.InvariantCulture);
        public override decimal GetDecimal(int i) => Convert.ToDecimal(GetValue(i), CultureInfo.InvariantCulture);
        public override double GetDouble(int i) => Convert.ToDouble(GetValue(i), CultureInfo.InvariantCulture);
        public override float GetFloat(int i) => Convert.ToSingle(GetValue(i), CultureInfo.InvariantCulture);
        public override Guid GetGuid(int i) => row != null ? (Guid)row[i] : r.GetGuid(i);
        public override short GetInt16(int i) => Convert.ToInt16(GetValue(i));
        public override int GetInt32(int i) => Convert.ToInt32(GetValue(i));
        public override long GetInt64(int i) => Convert.ToInt64(GetValue(i));
        public override string GetString(int i) => row != null ? (string)row[i] : r.GetString(i);
        public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length)
            => row != null ? Copy((byte[])row[i], offset, buffer, bufferOffset, length) : r.GetBytes(i, offset, buffer, bufferOffset, length);
        public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length)
            => row != null ? Copy(((string)row[i]).ToCharArray(), offset, buffer, bufferOffset, length) : r.GetChars(i, offset, buffer, bufferOffset, length);

        static long Copy<T>(T[] data, long offset, T[] buffer, int bufferOffset, int length)
        {
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - offset));
            Array.Copy(data, offset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override DataTable GetSchemaTable() => r.GetSchemaTable();
        public override void Close() { r.Close(); cmd.Dispose(); }
    }

    public class SqlCeException : DbException
    {
        public SqlCeException(string message, int nativeError, Exception inner) : base(message, inner)
        {
            Errors = new SqlCeErrorCollection(new SqlCeError(message, nativeError));
        }

        public SqlCeErrorCollection Errors { get; }
        public int NativeError => Errors[0].NativeError;

        // SQLite's failures under SQL Server Compact's native error numbers, where the code looks for them.
        internal static SqlCeException From(SqliteException e)
        {
            switch (e.ErrorCode)
            {
                case SQLiteErrorCode.Busy: case SQLiteErrorCode.Locked: return new SqlCeLockTimeoutException(e.Message, e);
                case SQLiteErrorCode.Constraint:
                    return new SqlCeException(e.Message, e.Message.Contains("NOT NULL") ? 25005 : e.Message.Contains("UNIQUE") || e.Message.Contains("PRIMARY KEY") ? 25016 : 0, e);
                case SQLiteErrorCode.CantOpen: return new SqlCeException(e.Message, 25046, e);
                case SQLiteErrorCode.Corrupt: case SQLiteErrorCode.NotADatabase: return new SqlCeException(e.Message, 25017, e);
                case SQLiteErrorCode.Full: return new SqlCeException(e.Message, 25104, e);
                case SQLiteErrorCode.Error: return new SqlCeException(e.Message, 25501, e);
                default: return new SqlCeException(e.Message, 0, e);
            }
        }
    }

    public class SqlCeLockTimeoutException : SqlCeException
    {
        public SqlCeLockTimeoutException(string message, Exception inner) : base(message, 25090, inner) { }
    }

    public sealed class SqlCeError
    {
        internal SqlCeError(string message, int nativeError) { Message = message; NativeError = nativeError; }
        public string Message { get; }
        public int NativeError { get; }
    }

    public sealed class SqlCeErrorCollection
    {
        readonly SqlCeError[] errors;
        internal SqlCeErrorCollection(params SqlCeError[] errors) { this.errors = errors; }
        public SqlCeError this[int index] => errors[index];
        public int Count => errors.Length;
    }
}
