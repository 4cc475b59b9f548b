/*
 * Keeps one shared static OleDb connection to the password-protected Information.mdb in the
 * working directory and runs SQL through it. Connection opens or reopens that link on every
 * access. ExecuteCommand runs writes, and GetDataSet and GetReader run queries. closeConnection
 * drops the cached object so the next access builds a new one, and CompressAccess compacts the
 * file through JRO.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;

using JRO;
using System.IO;

namespace WordSearcher
{
    public static class AccessHelper
    {
        /// <summary>
        /// Shared by every caller in the process; null until first access and again after
        /// closeConnection.
        /// </summary>
        private static OleDbConnection connection;

        public static OleDbConnection Connection
        {
            get
            { 

                string str = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" 
                    + Environment.CurrentDirectory + @"\Information.mdb"
                    + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER";
                // A null field creates and opens a connection, Closed reopens it, Broken closes
                // and reopens it, and an open connection is returned unchanged.
                if (connection == null)
                {
                    connection = new OleDbConnection(str);
                    connection.Open();
                }
                else if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }
                else if (connection.State == ConnectionState.Broken)
                {
                    connection.Close();
                    connection.Open();
                }
                return connection;
            }
        }

        /// <summary>
        /// 执行，增加、删除、更改语句
        /// </summary>
        /// <param name="sql">SQL语句，参数化</param>
        /// <param name="para">SQL参数</param>
        /// <returns></returns>
        public static int ExecuteCommand(string sql, Array para)
        {
            // Both uses of Connection return the same cached object, so the command joins this
            // transaction. Each call commits on its own, so separate calls are not atomic
            // together.
            OleDbTransaction transaction = Connection.BeginTransaction();
            OleDbCommand command = new OleDbCommand(sql, Connection);
            command.Transaction = transaction;
            if (para != null)
            {
                // Jet binds OleDb parameters by position, not by name, so the array order must
                // match the order of placeholders in the SQL.
                command.Parameters.AddRange(para);
            }
            int val;
            try
            {
                val = command.ExecuteNonQuery();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
            transaction.Commit();
            transaction = null;
            return val;
        }

        /// <summary>
        /// 命令执行，返回一个表数据
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns></returns>
        public static DataTable GetDataSet(string sql)
        {
            DataSet ds = new DataSet();
            OleDbCommand command = new OleDbCommand(sql, Connection);
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
            adapter.Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// 命令执行得到读取器
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns></returns>
        public static OleDbDataReader GetReader(string sql)
        {
            OleDbCommand command = new OleDbCommand(sql, Connection);
            // The reader stays bound to the shared connection, which is left open; the caller
            // closes the reader.
            return command.ExecuteReader();
        }

        /// <summary>
        /// 压缩一个包含表定义二进制数据的原始数据库文件至一个新的数据库文件中
        /// </summary>
        /// <param name="accessDbPath"></param>
        public static void CompressAccess(string accessDbPath)
        {
            try
            {
                // The source is always Information.mdb in the working directory; accessDbPath only
                // names the file that the compacted copy replaces.
                String sourceConnection = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                    + Environment.CurrentDirectory + @"\Information.mdb"
                    + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER";
                JetEngine jetEngine = new JetEngine();
                // The compacted copy goes to a fixed file on C: and is then moved over
                // accessDbPath; any failure here is swallowed.
                jetEngine.CompactDatabase(sourceConnection, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\temp.mdb;Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER");
                File.Delete(accessDbPath);
                File.Move("C:\\temp.mdb", accessDbPath);
            }
            catch
            { }
        }

        /// <summary>
        /// close数据库
        /// </summary>
        /// <returns></returns>
        public static OleDbConnection closeConnection()
        {
            // Requires that Connection was used since the last close, because a null field throws
            // here. Always returns null.
            connection.Close();
            connection = null;
            return connection;
        }

    }
}
