// Stand-in for SQL Server: an ADO.NET provider that LINQ to SQL loads in its SQL Server CE mode
// (a connection string "Data Source=<file>.sdf", registered in the exe's config under the invariant
// name System.Data.SqlServerCe.3.5). Each class wraps its Mono.Data.Sqlite counterpart, so the
// database is an SQLite file. The command rewrites only what SQLite does not take of the T-SQL
// that LINQ to SQL sends: the schema prefix [dbo]. and the identity query.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        /// <summary>
        /// Only CreateConnection is overridden. CreateCommand, CreateParameter and the other
        /// factory methods fall back to DbProviderFactory and give null, unlike SQL Server CE's
        /// factory, which builds its own objects.
        /// </summary>
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }
    }

    public sealed class SqlCeConnection : DbConnection
    {
        internal SqliteConnection Inner = new SqliteConnection();

        /// <summary>
        /// Opened in WAL mode, so a connection that is still reading rows does not keep another
        /// from committing.
        /// </summary>
        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            // Every string set here reaches SQLite with ;Journal Mode=WAL appended, unlike
            // SqlCeConnection, which takes the string as given.
            set { Inner.ConnectionString = value + ";Journal Mode=WAL"; }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            // Open also runs a further statement on the file after opening, which SQL Server CE's
            // Open does not do.
            Inner.Open();
            // A statement waits up to 30 s for a lock that another connection to the file holds.
            using (var pragma = Inner.CreateCommand())
            {
                pragma.CommandText = "PRAGMA busy_timeout = 30000";
                pragma.ExecuteNonQuery();
            }
        }

        public override void Close()
        {
            Inner.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        readonly SqlCeConnection m_connection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            m_connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return m_connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

        public override void Commit()
        {
            Inner.Commit();
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        readonly SqliteCommand m_inner = new SqliteCommand();
        SqlCeConnection m_connection;
        SqlCeTransaction m_transaction;

        public override string CommandText
        {
            get { return m_inner.CommandText; }
            set
            {
                // The rewrite happens on set, so reading CommandText back gives the changed text,
                // unlike SqlCeCommand, which returns the text exactly as set.
                m_inner.CommandText = value == null ? null : value
                    .Replace("[dbo].", "")
                    .Replace("CONVERT(BigInt,@@IDENTITY)", "last_insert_rowid()");
            }
        }

        public override int CommandTimeout
        {
            get { return m_inner.CommandTimeout; }
            set { m_inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return m_inner.CommandType; }
            set { m_inner.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return m_inner.UpdatedRowSource; }
            set { m_inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return m_connection; }
            set
            {
                m_connection = (SqlCeConnection)value;
                m_inner.Connection = m_connection == null ? null : m_connection.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return m_transaction; }
            set
            {
                m_transaction = (SqlCeTransaction)value;
                m_inner.Transaction = m_transaction == null ? null : m_transaction.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection { get { return m_inner.Parameters; } }

        protected override DbParameter CreateDbParameter()
        {
            return m_inner.CreateParameter();
        }

        public override void Cancel()
        {
            m_inner.Cancel();
        }

        public override void Prepare()
        {
            m_inner.Prepare();
        }

        public override int ExecuteNonQuery()
        {
            return m_inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return m_inner.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(m_inner.ExecuteReader(behavior));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// LINQ to SQL looks this reader up by its name in the connection's assembly and reads rows
    /// through its typed getters.
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        readonly SqliteDataReader m_inner;

        internal SqlCeDataReader(SqliteDataReader inner)
        {
            m_inner = inner;
        }

        public override object this[int ordinal] { get { return m_inner[ordinal]; } }
        public override object this[string name] { get { return m_inner[name]; } }
        public override int Depth { get { return m_inner.Depth; } }
        public override int FieldCount { get { return m_inner.FieldCount; } }
        public override bool HasRows { get { return m_inner.HasRows; } }
        public override bool IsClosed { get { return m_inner.IsClosed; } }
        public override int RecordsAffected { get { return m_inner.RecordsAffected; } }

        public override bool GetBoolean(int ordinal) { return m_inner.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return m_inner.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return m_inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return m_inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return m_inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return m_inner.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return m_inner.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return m_inner.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return m_inner.GetDouble(ordinal); }
        public override Type GetFieldType(int ordinal) { return m_inner.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return m_inner.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return m_inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return m_inner.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return m_inner.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return m_inner.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return m_inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return m_inner.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return m_inner.GetSchemaTable(); }
        public override string GetString(int ordinal) { return m_inner.GetString(ordinal); }
        public override object GetValue(int ordinal) { return m_inner.GetValue(ordinal); }
        public override int GetValues(object[] values) { return m_inner.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return m_inner.IsDBNull(ordinal); }
        public override bool NextResult() { return m_inner.NextResult(); }
        public override bool Read() { return m_inner.Read(); }
        public override IEnumerator GetEnumerator() { return ((IEnumerable)m_inner).GetEnumerator(); }

        public override void Close()
        {
            m_inner.Close();
        }
    }
}
