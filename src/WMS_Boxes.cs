using System.Data;
using Npgsql;
using Torvoza.Common;
using Torvoza.Core;

namespace Torvoza.Wms.Agent
{
    public static class WMS_Boxes
    {
        public static bool IsExistsBox(string boxNo)
        {
            return GenericCommon.IsHasRow(DbHelper.Query("select BoxNo from Boxes where BoxNo = @p0", boxNo));
        }

        public static DataSet SelectByID(string boxNo)
        {
            return DbHelper.QueryDataSet("Boxes", "select * from Boxes where BoxNo = @p0", boxNo);
        }

        /// <summary>
        /// What the box holds of the goods, colour and long in that size; 0 when none.
        /// </summary>
        public static int SelectCount(string goodsNo, string colorId, string longNo, string sizeFieldName, string boxNo)
        {
            return ConvertService.ConvertToInt(DbHelper.Query("select sum(Quantity) from BoxDetail where Goods_No = @p0 and ColorID = @p1"
                + " and Long = @p2 and SizeFieldName = @p3 and BoxNo = @p4", goodsNo, colorId, longNo, sizeFieldName, boxNo).Rows[0][0]);
        }

        /// <summary>
        /// One row with Quantity, the box's total, even for an empty box.
        /// </summary>
        public static DataSet SelectBoxData(string boxNo)
        {
            return DbHelper.QueryDataSet("Boxes", "select coalesce(sum(Quantity), 0) as Quantity from BoxDetail where BoxNo = @p0", boxNo);
        }

        /// <summary>
        /// Adds each BoxDetail line's Quantity (negative to remove) to the box's contents, in one transaction.
        /// </summary>
        public static void SaveDetail(DataSet ds, string userId)
        {
            using (NpgsqlConnection conn = DbHelper.Open())
            using (NpgsqlTransaction tran = conn.BeginTransaction())
            {
                foreach (DataRow row in ds.Tables["BoxDetail"].Rows)
                {
                    DbHelper.Command(conn, "insert into BoxDetail (BoxNo, Goods_No, ColorID, Long, SizeFieldName, Quantity) values (@p0, @p1, @p2, @p3, @p4, @p5)"
                        + " on conflict (BoxNo, Goods_No, ColorID, Long, SizeFieldName) do update set Quantity = BoxDetail.Quantity + excluded.Quantity",
                        row["BoxNo"], row["Goods_No"], row["ColorID"], row["Long"], row["SizeFieldName"], ConvertService.ConvertToInt(row["Quantity"])).ExecuteNonQuery();
                    DbHelper.Command(conn, "update Boxes set Modifier = @p1, ModifyDate = now() where BoxNo = @p0", row["BoxNo"], userId).ExecuteNonQuery();
                }
                tran.Commit();
            }
        }
    }
}
