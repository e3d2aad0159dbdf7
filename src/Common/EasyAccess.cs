/*
 * Gives SQLite access through a connection string named in the application config. Each query
 * opens its own connection, runs the schema script from the program folder on it, runs the given
 * SQL and closes the connection.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace Mivezo.TakeMealForm.Common
{
    /// <summary>
    /// 本地SQLite数据库访问，连接串取自配置文件的TakeMealDB，打开时执行程序目录下的TakeMealDB.sql建表
    /// </summary>
    public class EasyAccess
    {
        private string connectionString;

        public EasyAccess()
        {
            // If the config has no entry of that name, the indexer returns null and construction
            // throws.
            connectionString = ConfigurationManager.ConnectionStrings["TakeMealDB"].ConnectionString;
        }

        private SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection(connectionString);
            conn.Open();
            // The script runs on every open, so it must be repeatable, for example by using CREATE
            // TABLE IF NOT EXISTS.
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TakeMealDB.sql"));
            using (SqliteCommand cmd = new SqliteCommand(schema, conn))
            {
                cmd.ExecuteNonQuery();
            }
            return conn;
        }

        public int ExecuteNonQuery(string sql)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public DataTable ExecuteDataTable(string sql)
        {
            DataTable dt = new DataTable();
            using (SqliteConnection conn = Open())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(sql, conn))
            {
                // The table is filled inside the using block and returned after the connection has
                // closed, so the caller holds disconnected rows.
                adapter.Fill(dt);
            }
            return dt;
        }
    }
}
