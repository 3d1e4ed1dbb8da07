using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Core;
using Torvoza.Fgs.Agent;

namespace Torvoza.Eip.BarcodeScan
{
    public enum ScanEnum
    {
        Size
    }

    /// <summary>
    /// 条码扫描: a code typed or scanned into the barcode box is taken on Enter, as a goods label or
    /// a goods barcode, with the quantity of the box beside it. F8 moves between the two boxes.
    /// </summary>
    public class BarcodeScanner : UserControl
    {
        private readonly TextBox _TxtBarcode = new TextBox { Location = new Point(45, 6), Width = 200, TabIndex = 0 };
        private readonly TextBox _TxtQuantity = new TextBox { Location = new Point(300, 6), Width = 60, TabIndex = 1, Text = "1" };

        public event EventHandler<CommonCustomerEventArgs> ScanBefore;
        public event EventHandler ScanCompleted;

        public BarcodeScanner()
        {
            Controls.Add(new Label { Text = "条码", Location = new Point(8, 9), AutoSize = true });
            Controls.Add(_TxtBarcode);
            Controls.Add(new Label { Text = "数量", Location = new Point(263, 9), AutoSize = true });
            Controls.Add(_TxtQuantity);
            _TxtBarcode.KeyDown += TxtBarcode_KeyDown;
        }

        public bool IsAllowNegative { get; set; }

        public bool IsSupportNeatCodeMode { get; set; }

        public ScanEnum ScanType { get; set; }

        public bool IsPackCheckBeforeScan { get; set; }

        public string WarehouseNo { get; set; }

        public bool IsLabelScan { get; private set; }

        public bool IsByNeatCodeScan { get; private set; }

        public string Barcode { get; private set; }

        public string GoodsNo { get; private set; }

        public string GoodsName { get; private set; }

        public string ColorID { get; private set; }

        public string ColorName { get; private set; }

        public string LongNo { get; private set; }

        public string GoodsSize { get; private set; }

        public string SizeFieldName { get; private set; }

        public int Quantity { get; private set; }

        /// <summary>
        /// The scanned goods: Goods_No, ColorID, Long, Size, Goods_Name, Size_Class, Color, SizeFieldName.
        /// </summary>
        public DataRow Row { get; private set; }

        public void SwitchInput(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
                (_TxtBarcode.Focused ? _TxtQuantity : _TxtBarcode).Focus();
        }

        private void TxtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || _TxtBarcode.Text.Trim() == "")
                return;
            e.SuppressKeyPress = true;
            if (IsPackCheckBeforeScan)
            {
                CommonCustomerEventArgs beforeArgs = new CommonCustomerEventArgs();
                ScanBefore?.Invoke(this, beforeArgs);
                if (beforeArgs.Cancel)
                    return;
            }
            if (Scan())
            {
                CommonCustomerEventArgs scanArgs = new CommonCustomerEventArgs();
                ScanCompleted?.Invoke(this, scanArgs);
                if (!scanArgs.Cancel)
                    _TxtBarcode.Clear();
            }
            _TxtBarcode.SelectAll();
            _TxtBarcode.Focus();
        }

        /// <summary>
        /// Looks the code up, first as a goods label, then as a goods barcode; false when refused.
        /// </summary>
        private bool Scan()
        {
            int quantity;
            if (!int.TryParse(_TxtQuantity.Text.Trim(), out quantity) || quantity < 0 && !IsAllowNegative)
            {
                BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", WarehouseNo, "扫描数量不正确！");
                return false;
            }
            string code = _TxtBarcode.Text.Trim();
            bool isLabel = GenericCommon.IsHasRow(GoodsLabel.SelectByID(code).Tables[0]);
            DataTable dt = DbHelper.Query("select x.Goods_No, x.ColorID, x.Long, x.Size, g.Goods_Name, g.Size_Class, c.Color, '' as SizeFieldName from "
                + (isLabel ? "GoodsLabel x" : "Barcode x") + " join Goods g on g.Goods_No = x.Goods_No left join Color c on c.ColorID = x.ColorID where "
                + (isLabel ? "x.LabelNo" : "x.Barcode") + " = @p0", code);
            bool isNeatCode = GenericCommon.IsHasRow(dt) && ConvertService.ConvertToString(dt.Rows[0]["Size"]) == "";
            if (!GenericCommon.IsHasRow(dt) || isNeatCode && !IsSupportNeatCodeMode)
            {
                BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", WarehouseNo, "条码不存在！");
                return false;
            }
            Row = dt.Rows[0];
            IsLabelScan = isLabel;
            IsByNeatCodeScan = isNeatCode;
            Barcode = code;
            GoodsNo = ConvertService.ConvertToString(Row["Goods_No"]);
            GoodsName = ConvertService.ConvertToString(Row["Goods_Name"]);
            ColorID = ConvertService.ConvertToString(Row["ColorID"]);
            ColorName = ConvertService.ConvertToString(Row["Color"]);
            LongNo = ConvertService.ConvertToString(Row["Long"]);
            GoodsSize = ConvertService.ConvertToString(Row["Size"]);
            SizeFieldName = BusinessCommon.GetSizeFieldBySize(CacheManager.GetDictTable(), ConvertService.ConvertToString(Row["Size_Class"]), GoodsSize);
            Row["SizeFieldName"] = SizeFieldName;
            Quantity = isLabel ? 1 : quantity;
            return true;
        }
    }
}
