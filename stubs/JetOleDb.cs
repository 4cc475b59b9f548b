/*
 * STAND-IN for the Jet 4.0 OLE DB provider (System.Data.OleDb) and JRO's JetEngine, which are
 * Windows-only; Mono's OleDb throws NotImplementedException. Compiled into WordSearcher.exe, these
 * types take precedence over System.Data's (CS0436). They hand on to SQLite through
 * Mono.Data.Sqlite, with only the members that AccessHelper and FuncOperator call. The .mdb file
 * is a SQLite database; the Jet password in the connection string is not used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            // Jet fails on a missing file instead of creating an empty database.
            sqlite = new SqliteConnection("Data Source=" + dataSource(connectionString).Replace('\\', '/') + ";FailIfMissing=True");
        }

        /// <summary>
        /// The Data Source value of a Jet connection string, as written.
        /// </summary>
        internal static string dataSource(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                string[] pair = part.Split(new char[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    return pair[1].Trim();
            }
            throw new ArgumentException("No Data Source in the connection string.");
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            sqlite.Open();
        }

        public void Close()
        {
            sqlite.Close();
        }

        public void Dispose()
        {
            sqlite.Dispose();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(sqlite.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal readonly SqliteTransaction sqlite;

        internal OleDbTransaction(SqliteTransaction sqlite)
        {
            this.sqlite = sqlite;
        }

        public void Commit()
        {
            sqlite.Commit();
        }

        public void Rollback()
        {
            sqlite.Rollback();
        }
    }

    public class OleDbParameter
    {
        /// <summary>
        /// Jet binds by position, so the name is not kept.
        /// </summary>
        public OleDbParameter(string name, object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public void AddRange(Array values)
        {
            foreach (OleDbParameter parameter in values)
                Add(parameter);
        }
    }

    public class OleDbCommand
    {
        private readonly string sql;
        private readonly OleDbConnection connection;

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            this.sql = sql;
            this.connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public OleDbParameterCollection Parameters { get; private set; }
        public OleDbTransaction Transaction { get; set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = toSqlite())
                return command.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(toSqlite().ExecuteReader());
        }

        /// <summary>
        /// Jet binds parameters by position, whatever their names: each @name placeholder outside
        /// quoted text takes the next parameter. A char binds as its text, which Jet converts to
        /// the column's type.
        /// </summary>
        internal SqliteCommand toSqlite()
        {
            SqliteCommand command = new SqliteCommand(connection.sqlite);
            if (Transaction != null)
                command.Transaction = Transaction.sqlite;
            int position = 0;
            command.CommandText = Regex.Replace(sql, @"'[^']*'|@+\w+", match =>
            {
                if (match.Value[0] == '\'')
                    return match.Value;
                object value = Parameters[position].Value;
                string name = "@p" + position++;
                command.Parameters.AddWithValue(name, value is char ? value.ToString() : value);
                return name;
            });
            return command;
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader sqlite;

        internal OleDbDataReader(SqliteDataReader sqlite)
        {
            this.sqlite = sqlite;
        }

        public object this[string name]
        {
            get { return sqlite[name]; }
        }

        public bool Read()
        {
            return sqlite.Read();
        }

        public void Close()
        {
            sqlite.Close();
        }

        public void Dispose()
        {
            sqlite.Dispose();
        }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand command)
        {
            this.command = command;
        }

        public int Fill(DataSet dataSet)
        {
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command.toSqlite()))
                return adapter.Fill(dataSet);
        }
    }
}

namespace JRO
{
    public class JetEngine
    {
        /// <summary>
        /// Writes a compacted copy of the source database to the destination, which must not
        /// exist yet. Its folder resolves as Mono opens files under MONO_IOMAP (C:\temp.mdb lies
        /// in a folder C: of the working folder, standing for the drive) and must exist; the copy
        /// is written under the name that File.Exists and File.Move resolve, so they find it.
        /// </summary>
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            string name = System.Data.OleDb.OleDbConnection.dataSource(Destconnection);
            string destination = Path.GetFullPath(name);
            if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(name.Replace('\\', '/')))))
                throw new DirectoryNotFoundException("Could not find the folder of " + name);
            if (File.Exists(destination))
                throw new IOException("Database already exists: " + destination);
            using (System.Data.OleDb.OleDbConnection source = new System.Data.OleDb.OleDbConnection(SourceConnection))
            {
                source.Open();
                using (SqliteCommand command = new SqliteCommand("VACUUM INTO @destination", source.sqlite))
                {
                    command.Parameters.AddWithValue("@destination", destination);
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
