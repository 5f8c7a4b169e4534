// Stands in for the SQLiteSugar ORM's SqlHelper: one open System.Data.SQLite connection and the plain
// command helpers (execute, scalar int, data table) that 003_UtilDB calls.
using System;
using System.Data;
using System.Data.SQLite;

namespace SQLiteSugar
{
    public class SqlHelper : IDisposable
    {
        protected readonly SQLiteConnection conn;
        protected readonly object sync = new object();

        public SqlHelper(string connectionString)
        {
            conn = new SQLiteConnection(connectionString);
            conn.Open();
        }

        public SQLiteConnection GetConnection()
        {
            return conn;
        }

        /// <summary>Runs the command on the shared connection; the parameters are detached afterwards so they can be bound again.</summary>
        protected T Run<T>(string sql, SQLiteParameter[] pars, Func<SQLiteCommand, T> run)
        {
            lock (sync)
            {
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    if (pars != null) cmd.Parameters.AddRange(pars);
                    try
                    {
                        return run(cmd);
                    }
                    finally
                    {
                        cmd.Parameters.Clear();
                    }
                }
            }
        }

        public int ExecuteCommand(string sql, params SQLiteParameter[] pars)
        {
            return Run(sql, pars, c => c.ExecuteNonQuery());
        }

        public int GetInt(string sql, params SQLiteParameter[] pars)
        {
            return Run(sql, pars, c =>
            {
                var v = c.ExecuteScalar();
                return v == null || v == DBNull.Value ? 0 : Convert.ToInt32(v);
            });
        }

        public DataTable GetDataTable(string sql, params SQLiteParameter[] pars)
        {
            return Run(sql, pars, c =>
            {
                var dt = new DataTable();
                using (var reader = c.ExecuteReader()) dt.Load(reader);
                return dt;
            });
        }

        public void Dispose()
        {
            conn.Dispose();
        }
    }
}
