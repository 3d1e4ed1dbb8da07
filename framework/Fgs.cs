using System.Data;
using Npgsql;
using Torvoza.Core;

namespace Torvoza.Fgs.Agent
{
    public static class GoodsLabel
    {
        public static DataSet SelectByID(string labelNo)
        {
            return DbHelper.QueryDataSet("GoodsLabel", "select * from GoodsLabel where LabelNo = @p0", labelNo);
        }

        /// <summary>
        /// Writes each label's BoxNo and LabelStatus back.
        /// </summary>
        public static void UpdateGoodsLabelByBatch(DataSet ds)
        {
            using (NpgsqlConnection conn = DbHelper.Open())
            using (NpgsqlTransaction tran = conn.BeginTransaction())
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                    DbHelper.Command(conn, "update GoodsLabel set BoxNo = @p1, LabelStatus = @p2 where LabelNo = @p0",
                        row["LabelNo"], row["BoxNo"], row["LabelStatus"]).ExecuteNonQuery();
                tran.Commit();
            }
        }
    }

    public static class Generic
    {
        /// <summary>
        /// The rows of the table whose key column holds the value; empty columns are all of them.
        /// </summary>
        public static DataTable SelectTableDataByID(string tableName, string columns, string keyColumn, string keyValue)
        {
            return DbHelper.Query(string.Format("select {0} from {1} where {2} = @p0", columns == "" ? "*" : columns, tableName, keyColumn), keyValue);
        }
    }
}
