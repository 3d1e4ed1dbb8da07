using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace Torvoza.Core
{
    public static class GlobalObject
    {
        public static string UserID { get; set; } = "";
    }

    /// <summary>
    /// Opens the database named by the connection string "Torvoza" of the config file; values go as
    /// the parameters @p0, @p1, …
    /// </summary>
    public static class DbHelper
    {
        public static NpgsqlConnection Open()
        {
            NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Torvoza"].ConnectionString);
            conn.Open();
            return conn;
        }

        public static NpgsqlCommand Command(NpgsqlConnection conn, string sql, params object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }

        public static DataSet QueryDataSet(string tableName, string sql, params object[] values)
        {
            using (NpgsqlConnection conn = Open())
            {
                DataSet ds = new DataSet();
                new NpgsqlDataAdapter(Command(conn, sql, values)).Fill(ds, tableName);
                return ds;
            }
        }

        public static DataTable Query(string sql, params object[] values)
        {
            return QueryDataSet("Table", sql, values).Tables[0];
        }

        public static int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = Open())
                return Command(conn, sql, values).ExecuteNonQuery();
        }
    }

    public static class CacheManager
    {
        private static DataTable _DictTable;

        /// <summary>
        /// The size dictionary: Size_Class, Size, SizeFieldName, SizeOrder. Read once.
        /// </summary>
        public static DataTable GetDictTable()
        {
            if (_DictTable == null)
                _DictTable = DbHelper.Query("select Size_Class, Size, SizeFieldName, SizeOrder from SizeDict");
            return _DictTable;
        }
    }
}
