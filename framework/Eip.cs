using System;
using System.Data;
using System.Media;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Common;
using Torvoza.Core;
using Torvoza.Eip.BarcodeScan;

namespace Torvoza.Eip
{
    public static class EipConstant
    {
        public const string GoodsLabelStatus_Stock = "1";       // 在库
        public const string GoodsLabelStatus_ToBeSend = "2";    // 待发货
    }

    public static class BusinessCommon
    {
        public static void ShowMessage(string message, string caption)
        {
            XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// When the warehouse's parameter soundKey is "1", plays the file that its parameter fileKey
        /// names; a message is shown after it.
        /// </summary>
        public static void PlaySound(string soundKey, string fileKey, string warehouseNo, string message = null)
        {
            DataTable dt = DbHelper.Query("select ParamValue from WarehouseParam where Warehouse_No = @p0 and ParamKey = @p2"
                + " and exists (select 1 from WarehouseParam where Warehouse_No = @p0 and ParamKey = @p1 and ParamValue = '1')",
                warehouseNo, soundKey, fileKey);
            if (GenericCommon.IsHasRow(dt))
                new SoundPlayer(ConvertService.ConvertToString(dt.Rows[0][0])).Play();
            if (message != null)
                ShowMessage(message, "");
        }

        /// <summary>
        /// The size-detail row of the notice line for the goods, colour and long; null when none.
        /// </summary>
        public static DataRow BillGetSizeDetailByGoodsColorLong(DataTable goodsDetail, DataTable sizeDetail, string idColumn,
            string goodsNo, string colorId, string longNo)
        {
            DataRow goods = GenericCommon.GetDataRowByDataTableSelect(goodsDetail,
                string.Format("Goods_No = '{0}' And ColorID = '{1}' And Long = '{2}'", goodsNo, colorId, longNo));
            return goods == null ? null
                : GenericCommon.GetDataRowByDataTableSelect(sizeDetail, string.Format("{0} = '{1}'", idColumn, goods[idColumn]));
        }

        public static void UpdateCurrentGridRow(GridView view)
        {
            view.UpdateCurrentRow();
        }

        /// <summary>
        /// The sizes of a size class, in their order.
        /// </summary>
        public static string[] GetSizeList(string sizeClass)
        {
            DataRow[] rows = CacheManager.GetDictTable().Select(string.Format("Size_Class = '{0}'", sizeClass), "SizeOrder");
            return Array.ConvertAll(rows, row => ConvertService.ConvertToString(row["Size"]));
        }

        public static string GetSizeFieldBySize(DataTable dictTable, string sizeClass, string size)
        {
            DataRow row = GenericCommon.GetDataRowByDataTableSelect(dictTable, string.Format("Size_Class = '{0}' And Size = '{1}'", sizeClass, size));
            return row == null ? "" : ConvertService.ConvertToString(row["SizeFieldName"]);
        }

        public static void RecordOperateLogData(short logType, string dllName, string functionName, string operation, string keyNo, string billId)
        {
            DbHelper.Execute("insert into OperateLog (LogType, DllName, FunctionName, Operation, KeyNo, BillID, UserID, LogTime)"
                + " values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, now())", logType, dllName, functionName, operation, keyNo, billId, GlobalObject.UserID);
        }
    }

    /// <summary>
    /// 货品综合录入: the barcode scanner; UseBoxScan would add a box input, which no screen here uses.
    /// </summary>
    public class GoodsIntegrateInputer : UserControl
    {
        public BarcodeScanner barcodeScan1 = new BarcodeScanner { Dock = DockStyle.Fill };

        public GoodsIntegrateInputer()
        {
            Controls.Add(barcodeScan1);
        }

        public bool UseBoxScan { get; set; }
    }
}
