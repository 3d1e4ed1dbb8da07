/*
 * A WinForms dialog that adjusts the item quantities held in an existing box, one barcode or label
 * scan at a time, in either add or remove mode. When the box field is editable, ScanBefore checks
 * the box's status, pack type, linked bills and generated bills before each scan; when the box was
 * preset it only looks up the warehouse. ScanCompleted then checks the scan against the notice
 * bill (if one was handed in), the box's current count and the label's box, and adds to one
 * BoxDetail row per goods, color, length, size and mode. Accepted label scans are staged in
 * _DsGoodsLabel. Save sends both data sets, logs the action and clears the grid for the next box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Torvoza.Controls;
using Torvoza.Eip;
using Torvoza.Common;
using Torvoza.Core;
using DevExpress.XtraGrid.Views.Base;
using Torvoza.Eip.BarcodeScan;

namespace Torvoza.Wms
{
    /// <summary>
    /// Scan-driven box adjustment screen built on FormBill, whose base supplies barNavigation,
    /// barStatus, imageList1 and popupMenuContext used below.
    /// </summary>
    public class WMS_BoxAdjustForm : FormBill
    {
        /// <summary>
        /// Created in ToolbarSetting on Load; it owns the Save and Exit buttons.
        /// </summary>
        private ToolbarManager _BarManager = null;

        /// <summary>
        /// Rebuilt by MakeBoxsDataSet on every Load with a single BoxDetail table bound to the
        /// grid, so a value set through DataSetAccept before Load is replaced. Each scan writes
        /// into it, and save passes it whole to SaveDetail.
        /// </summary>
        private DataSet _DsBoxDet ;
        /// <summary>
        /// Holds copies of scanned label rows whose BoxNo and LabelStatus were changed for this
        /// adjustment. It is filled by Merge at the end of an accepted label scan and sent on save
        /// when it has rows. It also stops the same label from being scanned twice before a save.
        /// </summary>
        private DataSet _DsGoodsLabel = new DataSet();

        /// <summary>
        /// 刷入的箱号
        /// </summary>
        public string BoxNo
        {
            // A nonempty value set before Load is put into the box field, validated and locked, so
            // scanning can start at once.
            set { _BoxNo = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public WMS_BoxAdjustForm()
        {
            InitializeComponent();
        }
        private string _BoxNo = "";
        /// <summary>
        /// 返回的数据集
        /// </summary>
        public DataSet DataSetAccept
        {
            // Returns the same DataSet the grid is bound to, including any uncommitted rows.
            get { return _DsBoxDet; }
            set { _DsBoxDet = value; }
        }
        /// <summary>
        /// When set, add-mode scans are limited to the goods and quantities of its GoodsDetail and
        /// SizeDetail tables. The BillID of its Main table goes into the save log, and a successful
        /// save closes the dialog with OK.
        /// </summary>
        private DataSet _DsLoadInBill = null;
        /// <summary>
        /// 出货通知单主档明细档
        /// </summary>
        public DataSet DsLoadInBill
        {
            set { _DsLoadInBill = value; }
        }
        /// <summary>
        /// Summed in add mode by size field over rows of the same goods, color and length. The scan
        /// path reads it whenever DsLoadInBill is set, so both are expected to be given together.
        /// </summary>
        private DataTable _DtBill = null;
        /// <summary>
        /// 新增出货通知单的DataTable
        /// </summary>
        public DataTable DtBill
        {
            set { _DtBill = value; }
        }
        /// <summary>
        /// 初始化工具栏按钮
        /// </summary>
        private void ToolbarSetting()
        {
            // Binds the toolbar to the inherited navigation bar, image list and status bar before
            // any items are created.
            _BarManager = new ToolbarManager(barNavigation, imageList1, barStatus);

            AccessRightManager.SetAccessRight(_BarManager, "WMS_BoxAdjust");

            // Only Save and Exit are shown; the empty second array adds no further items.
            _BarManager.InitToolbar(new ToolbarItems[] { ToolbarItems.Save, ToolbarItems.Exit }, new ToolbarItems[0]);

            _BarManager.GetBarItem(ToolbarItems.Save).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ToolbarSave_Click);
            // The scanner's events are wired here, and Load runs this first, so the handlers are
            // attached before the first scan.
            goodsIntegrateInputer1.barcodeScan1.ScanCompleted += barcodeScan1_ScanCompleted;
            goodsIntegrateInputer1.barcodeScan1.ScanBefore += barcodeScan1_ScanBefore;
            // The scanned quantity stays positive. Removal is chosen with rdgOption, and remove
            // mode subtracts the quantity itself.
            goodsIntegrateInputer1.barcodeScan1.IsAllowNegative = false;
            // Scans that then report IsByNeatCodeScan are spread across every size of the goods in
            // LoadSizeQuantityByNeatCodeScan.
            goodsIntegrateInputer1.barcodeScan1.IsSupportNeatCodeMode = true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void ToolbarSave_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Needs a box number and at least one grid row; otherwise nothing is saved.
            if (CheckBeforeSave() == false)
            {
                return;
            }

            // Commits a Quantity cell still being edited into its DataRow. Without this, the value
            // typed last would not reach SaveDetail.
            BindingContext[_DsBoxDet, "BoxDetail"].EndCurrentEdit();
            Agent.WMS_Boxes.SaveDetail(_DsBoxDet, GlobalObject.UserID);

            // The label batch is sent only when at least one label scan was accepted since the
            // last save.
            if (_DsGoodsLabel != null && _DsGoodsLabel.Tables.Count > 0 && _DsGoodsLabel.Tables[0].Rows.Count > 0)
                Fgs.Agent.GoodsLabel.UpdateGoodsLabelByBatch(_DsGoodsLabel);
            XtraMessageBox.Show("保存成功！", Text,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Kept before the field is cleared, because the log call below still needs it.
            string savedBoxNo = txtBoxNo.Text.Trim();
            txtBoxNo.Text = "";
            // Clearing only the rows keeps the table, its Total expression and the grid binding in
            // place for the next box.
            _DsBoxDet.Tables["BoxDetail"].Rows.Clear();
            _DsGoodsLabel.Clear();
            txtBoxNo.Focus();

            // BillID stays empty unless a notice bill with a Main row was given.
            string BillID = "";
            if (_DsLoadInBill != null && _DsLoadInBill.Tables.Count > 0 && GenericCommon.IsHasRow(_DsLoadInBill.Tables["Main"]))
                BillID = ConvertService.ConvertToString(_DsLoadInBill.Tables["Main"].Rows[0]["BillID"]);
            BusinessCommon.RecordOperateLogData(0, "Torvoza.Wms.WMS_BoxAdjust.dll", "箱数量调整", "保存", savedBoxNo, BillID);

            // When opened for a notice bill, the dialog returns OK to its caller. Otherwise it
            // stays open for the next box.
            if (_DsLoadInBill != null)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 检查保存前必填的栏位
        /// </summary>
        /// <returns></returns>
        private bool CheckBeforeSave()
        {
            // Only an exact empty string is refused here. The same text also feeds the filters and
            // service calls below.
            if (txtBoxNo.Text == "")
            {
                XtraMessageBox.Show("请输入箱号！", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtBoxNo.Focus();
                return false;
            }

            // Counts the rows the grid view shows for BoxDetail.
            if (gvBoxAdjust.RowCount <= 0)
            {
                XtraMessageBox.Show("请输入明细！", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtBoxNo.Focus();
                return false;
            }
            return true;
        }

        #region 页面设置

        /// <summary>
        /// Builds a caption-and-glyph bar button whose Id is the StatusbarItems value. It is
        /// inserted before the first link of beforeBarItem; every call here passes null for that
        /// item.
        /// </summary>
        private static DevExpress.XtraBars.BarButtonItem InsertToolBarItem(DevExpress.XtraBars.Bar barTool,
            string caption,
            System.Drawing.Image img,
            DevExpress.XtraBars.BarItem beforeBarItem,
            StatusbarItems item)
        {
            DevExpress.XtraBars.BarButtonItem tempBarItem = new DevExpress.XtraBars.BarButtonItem();
            tempBarItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            tempBarItem.Caption = caption;
            tempBarItem.Glyph = img;
            tempBarItem.Id = (int)item;
            barTool.InsertItem(beforeBarItem != null ? beforeBarItem.Links[0] : null, tempBarItem);
            return tempBarItem;
        }
        /// <summary>
        /// 初始化状态栏
        /// </summary>
        private void InitStatusBar()
        {
            // Label and value items are added in pairs. The value items start with empty captions.
            DevExpress.XtraBars.BarButtonItem btni = null;
            btni = InsertToolBarItem(barStatus, "操作员:", null, null, StatusbarItems.Creator);
            btni = InsertToolBarItem(barStatus, "", null, null, StatusbarItems.CreatorName);
            btni = InsertToolBarItem(barStatus, "录入日期:", null, null, StatusbarItems.CreateDate);
            btni = InsertToolBarItem(barStatus, "", null, null, StatusbarItems.CreateDateValue);
            // Starts a new group, so the verifier pair is drawn apart from the creator pair.
            btni = InsertToolBarItem(barStatus, "审核人:", null, null, StatusbarItems.Verifier);
            btni.Links[0].BeginGroup = true;
            btni = InsertToolBarItem(barStatus, "", null, null, StatusbarItems.VerNameValue);
            btni = InsertToolBarItem(barStatus, "审核日期:", null, null, StatusbarItems.VerifyDate);
            btni = InsertToolBarItem(barStatus, "", null, null, StatusbarItems.VerDatValue);
        }
        #endregion

        /// <summary>
        /// Defines the BoxDetail schema and binds it to the grid. Column names must match what the
        /// scan handlers write and what SaveDetail reads.
        /// </summary>
        private void MakeBoxsDataSet()
        {
            _DsBoxDet = new DataSet();
            DataTable dt = new DataTable("BoxDetail");
            dt.Columns.Add("BoxNo", typeof(String));
            dt.Columns.Add("Goods_No", typeof(String));
            dt.Columns.Add("Goods_Name", typeof(String));
            dt.Columns.Add("Operation", typeof(String));//增减数
            dt.Columns.Add("ColorID", typeof(String));
            dt.Columns.Add("Color", typeof(String));
            dt.Columns.Add("Long", typeof(String));
            dt.Columns.Add("Size", typeof(String));
            dt.Columns.Add("SizeFieldName", typeof(String));
            dt.Columns.Add("OldNumber", typeof(int));
            dt.Columns.Add("Quantity", typeof(int));
            // An expression column: for example, an OldNumber of 10 with a Quantity of -3 shows a
            // Total of 7. It recalculates whenever either value changes.
            dt.Columns.Add("Total", typeof(int), "OldNumber+Quantity");
            _DsBoxDet.Tables.Add(dt);
            dgvBoxAdjust.DataSource = _DsBoxDet;
            dgvBoxAdjust.DataMember = "BoxDetail";


            // SizeFieldName stays in each row for saving but is not shown.
            gvBoxAdjust.Columns["SizeFieldName"].Visible = false;
            // Puts Operation first and Goods_No right after Goods_Name.
            gvBoxAdjust.Columns["Operation"].VisibleIndex = 0;
            gvBoxAdjust.Columns["Goods_No"].VisibleIndex = gvBoxAdjust.Columns["Goods_Name"].VisibleIndex + 1;
            // Every column except Quantity is made read-only, so the scanned quantity is the only
            // value a user can edit by hand.
            gvBoxAdjust.Columns["Operation"].OptionsColumn.AllowEdit = false;
            gvBoxAdjust.Columns["Goods_No"].OptionsColumn.AllowEdit = false;
            gvBoxAdjust.Columns["Goods_Name"].OptionsColumn.AllowEdit = false;
            gvBoxAdjust.Columns["BoxNo"].OptionsColumn.AllowEdit = false;
            gvBoxAdjust.Columns["ColorID"].OptionsColumn.AllowEdit = false;
            gvBoxAdjust.Columns["Color"].OptionsColumn.AllowEdit = false;
            gvBoxAdjust.Columns["Long"].OptionsColumn.AllowEdit = false;
            gvBoxAdjust.Columns["Size"].OptionsColumn.AllowEdit = false;
            gvBoxAdjust.Columns["SizeFieldName"].OptionsColumn.AllowEdit = false;
            gvBoxAdjust.Columns["OldNumber"].OptionsColumn.AllowEdit = false;
            gvBoxAdjust.Columns["Total"].OptionsColumn.AllowEdit = false;

            // Footer summaries are turned off for the three number columns, although the footer
            // itself is shown.
            gvBoxAdjust.Columns["Quantity"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
            gvBoxAdjust.Columns["OldNumber"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
            gvBoxAdjust.Columns["Total"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;

            // The two comma lists pair by position, so a new column needs an entry in both at the
            // same index.
            GenericCommon.GridViewSetCaption(gvBoxAdjust, "",
                "Operation,BoxNo,Goods_No,Goods_Name,ColorID,Color,Long,Size,OldNumber,Quantity,Total".Split(','),
                "操作类型,箱号,货号,品名,颜色,颜色说明,内长,尺码,原数,扫描数,扫描总数".Split(','));
            GenericCommon.GridViewBestFitColumns(gvBoxAdjust);
        }

        /// <summary>
        /// Order matters: the toolbar wires the scanner events, and MakeBoxsDataSet must exist
        /// before a preset box allows an immediate scan.
        /// </summary>
        private void WMS_BoxAdjustForm_Load(object sender, EventArgs e)
        {
            ToolbarSetting();
            InitStatusBar();
            MakeBoxsDataSet();
            // Scans resolve to a single size, and pack checking runs before each scan.
            goodsIntegrateInputer1.barcodeScan1.ScanType = ScanEnum.Size;
            goodsIntegrateInputer1.barcodeScan1.IsPackCheckBeforeScan = true;
            if (!string.IsNullOrEmpty(_BoxNo))
            {
                txtBoxNo.Text = _BoxNo;
                // Runs the editor's validation for the preset number. Locking it afterwards sends
                // ScanBefore down its lookup-only branch.
                txtBoxNo.DoValidate();
                txtBoxNo.Properties.ReadOnly = true;
                goodsIntegrateInputer1.barcodeScan1.Select();
                goodsIntegrateInputer1.barcodeScan1.Focus();
            }
        }
        #region 方法
        /// <summary>
        /// 返回操作类型
        /// </summary>
        /// <param name="Opera"></param>
        /// <returns></returns>
        private string Operation(string Opera)
        {
            // Index 0 gives the add text and any other index the remove text, matching the
            // rdgOption items. The text goes into each row filter, so add and remove scans of one
            // size land in separate rows.
            if (rdgOption.SelectedIndex == 0)
            {
                return "增加";
            }
            else
            {
                return "减少";
            }
        }
        #endregion

        #region 条码

        /// <summary>
        /// Runs after each scan. First come the notice-bill limits, unless Value is "NoCheck". It
        /// stops there when Value is "OnlyCheck". Then come the label and box-count checks, and
        /// finally the grid row or per-size rows are written. Every refusal sets Cancel and returns
        /// before anything is changed.
        /// </summary>
        private void barcodeScan1_ScanCompleted(object sender, EventArgs e)
        {
            CommonCustomerEventArgs scanArgs = (CommonCustomerEventArgs)e;
            DataRow drGoodsLabel = null;
            DataSet dsGoodsLabel = null;
            // For a label scan, drGoodsLabel is the label's row only when its BoxNo is not empty,
            // meaning the label already sits in some box; otherwise it is null.
            if (goodsIntegrateInputer1.barcodeScan1.IsLabelScan)
            {
                dsGoodsLabel = Fgs.Agent.GoodsLabel.SelectByID(goodsIntegrateInputer1.barcodeScan1.Barcode);
                drGoodsLabel = GenericCommon.GetDataRowByDataTableSelect(dsGoodsLabel.Tables[0], "ISNULL(BoxNo, '') <> ''");
            }
            if (ConvertService.ConvertToString(scanArgs.Value) != "NoCheck")
            {
                if (_DsLoadInBill != null)
                {
                    // Finds the notice bill's size row for the scanned goods, color and length.
                    // Null means the notice has no such item.
                    DataRow goods = BusinessCommon.BillGetSizeDetailByGoodsColorLong(_DsLoadInBill.Tables["GoodsDetail"], _DsLoadInBill.Tables["SizeDetail"],
                        "GoodsDetailID", goodsIntegrateInputer1.barcodeScan1.GoodsNo, goodsIntegrateInputer1.barcodeScan1.ColorID,
                        goodsIntegrateInputer1.barcodeScan1.LongNo);
                    // These limits apply only in add mode; removals are never checked against the
                    // notice bill.
                    if (rdgOption.SelectedIndex == 0)//仅当选增加时判断
                    {
                        if (goods == null)
                        {
                            BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", goodsIntegrateInputer1.barcodeScan1.WarehouseNo);
                            CustMessageBoxForm custBox = new CustMessageBoxForm(LanguageManager.GetLanguage(LanguageMenuCategory.Message, "WMS_BOXADJUST", "当前通知单不存在该条码"),
                                LanguageManager.GetLanguage(LanguageMenuCategory.Message, "WMS_BOXADJUST", "提示"));
                            custBox.ShowDialog();
                            scanArgs.Cancel = true;
                            return;
                        }

                        DataRow drBarCode = goodsIntegrateInputer1.barcodeScan1.Row;
                        DataSet ds = (DataSet)dgvBoxAdjust.DataSource;

                        // Sum of this size field in _DtBill for the same goods, color and length,
                        // plus what the grid already holds for that size. For example, a bill sum
                        // of 4, 3 in the grid and a scan of 4 give 11. That is refused when the
                        // notice allows 10.
                        int sizeQuantity = 0;
                        string filters = string.Format("Goods_No = '{0}' And ColorID = '{1}' And Long = '{2}' And Size = '{3}'",
                                 drBarCode["Goods_No"], drBarCode["ColorID"], drBarCode["Long"], goodsIntegrateInputer1.barcodeScan1.GoodsSize);
                        DataRow drScanned = GenericCommon.GetDataRowByDataTableSelect(ds.Tables[0], filters);
                        filters = string.Format("Goods_No = '{0}' And ColorID = '{1}' And Long = '{2}'",
                            drBarCode["Goods_No"], drBarCode["ColorID"], drBarCode["Long"]);
                        sizeQuantity = ConvertService.ConvertToInt(_DtBill.Compute(string.Format("Sum({0})",
                            goodsIntegrateInputer1.barcodeScan1.SizeFieldName), filters));
                        if (drScanned != null)
                        {
                            sizeQuantity = sizeQuantity + ConvertService.ConvertToInt(drScanned["Quantity"]);
                        }

                        if (goodsIntegrateInputer1.barcodeScan1.Quantity > 0)
                        {
                            // A label already in any box can't be added again.
                            bool isExistOther = (drGoodsLabel != null);

                            if (ConvertService.ConvertToInt(goods[goodsIntegrateInputer1.barcodeScan1.SizeFieldName])
                               < sizeQuantity + goodsIntegrateInputer1.barcodeScan1.Quantity
                               || isExistOther)
                            {
                                BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", goodsIntegrateInputer1.barcodeScan1.WarehouseNo);
                                CustMessageBoxForm custBox = new CustMessageBoxForm(LanguageManager.GetLanguage(LanguageMenuCategory.Message, "WMS_BOXADJUST", isExistOther ? "扫描标签已装箱" : "扫描数量大于通知单数量"),
                                    LanguageManager.GetLanguage(LanguageMenuCategory.Message, "WMS_BOXADJUST", "提示"));
                                custBox.ShowDialog();

                                scanArgs.Cancel = true;
                                return;
                            }
                        }
                    }
                }
            }

            // "OnlyCheck" lets a caller run just the limits above without changing the grid.
            if (ConvertService.ConvertToString(scanArgs.Value) == "OnlyCheck")
            {
                return;
            }

            // The quantity of this goods, color, length and size field that the server has for the
            // box. It becomes OldNumber and caps removals.
            Int32 count = Agent.WMS_Boxes.SelectCount(goodsIntegrateInputer1.barcodeScan1.GoodsNo, goodsIntegrateInputer1.barcodeScan1.ColorID,
                goodsIntegrateInputer1.barcodeScan1.LongNo, goodsIntegrateInputer1.barcodeScan1.SizeFieldName, txtBoxNo.Text);
            DataTable dt = _DsBoxDet.Tables["BoxDetail"];
            DataRow drBox = _DsBoxDet.Tables["BoxDetail"].NewRow();
            // The filter includes Operation and BoxNo, so repeated scans of one item in one mode
            // add up in a single row.
            string fil = string.Format("Goods_No = '{0}' and ColorID = '{1}' and Long = '{2}' and Size = '{3}' and Operation='{4}' and BoxNo='{5}'",
                goodsIntegrateInputer1.barcodeScan1.GoodsNo.Trim(), goodsIntegrateInputer1.barcodeScan1.ColorID.Trim(), goodsIntegrateInputer1.barcodeScan1.LongNo.Trim(), goodsIntegrateInputer1.barcodeScan1.GoodsSize.Trim(), Operation(""), txtBoxNo.Text);
            DataRow drRow = GenericCommon.GetDataRowByDataTableSelect(dt, fil);

            // True only when the label's recorded box equals the trimmed box number.
            bool isLabelInThisBox = drGoodsLabel != null && drGoodsLabel["BoxNo"].ToString() == txtBoxNo.Text.Trim();

            // Removing by label is allowed only for a label that sits in this box, and adding only
            // for a label that is in no box.
            if (goodsIntegrateInputer1.barcodeScan1.IsLabelScan && (rdgOption.SelectedIndex != 0 ? !isLabelInThisBox : drGoodsLabel != null))
            {
                BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", goodsIntegrateInputer1.barcodeScan1.WarehouseNo,
                    rdgOption.SelectedIndex != 0 ? "扫描标签不存在该箱" : "扫描标签已装箱");
                scanArgs.Cancel = true;
                return;
            }
            // Refuses a label already staged in this session, whether it was added or removed.
            if (goodsIntegrateInputer1.barcodeScan1.IsLabelScan && _DsGoodsLabel.Tables.Count > 0)
            {

                DataRow drLabel = GenericCommon.GetDataRowByDataTableSelect(_DsGoodsLabel.Tables[0], string.Format("LabelNo = '{0}'", goodsIntegrateInputer1.barcodeScan1.Barcode));
                if (drLabel != null)
                {
                    BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", goodsIntegrateInputer1.barcodeScan1.WarehouseNo, "该标签已扫入，不能继续。");
                    scanArgs.Cancel = true;
                    return;
                }
            }

            if (goodsIntegrateInputer1.barcodeScan1.IsLabelScan)
            {
                if (rdgOption.SelectedIndex == 0)
                {
                    // The label's box and status are changed on the fetched copy, which is merged
                    // into _DsGoodsLabel once the scan has passed the quantity checks. Nothing is
                    // written until save calls UpdateGoodsLabelByBatch.
                    dsGoodsLabel.Tables[0].Rows[0]["BoxNo"] = txtBoxNo.Text.Trim();
                    dsGoodsLabel.Tables[0].Rows[0]["LabelStatus"] = EipConstant.GoodsLabelStatus_ToBeSend;
                }
                else
                {
                    dsGoodsLabel.Tables[0].Rows[0]["BoxNo"] = string.Empty;
                    dsGoodsLabel.Tables[0].Rows[0]["LabelStatus"] = EipConstant.GoodsLabelStatus_Stock;
                }
            }

            // A neat-code scan writes new rows for every size instead of updating one row.
            if (goodsIntegrateInputer1.barcodeScan1.IsByNeatCodeScan)
            {
                LoadSizeQuantityByNeatCodeScan(count, drBox);
            }
            else
            {
                // For the first scan of an item in this mode, remove mode refuses a quantity above
                // the box count, or a label recorded in another box.
                if (drRow == null)
                {
                    if (rdgOption.SelectedIndex != 0)
                    {
                        if (goodsIntegrateInputer1.barcodeScan1.Quantity > count ||
                            (drGoodsLabel != null && !isLabelInThisBox))
                        {
                            BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", goodsIntegrateInputer1.barcodeScan1.WarehouseNo,
                                drGoodsLabel != null && !isLabelInThisBox ? "扫描标签存在箱[" + drGoodsLabel["BoxNo"].ToString() + "]" : "该货号已超出该箱的数量，请检查！");
                            scanArgs.Cancel = true;
                            return;
                        }
                    }
                    // The row is added before its values are set, so the grid shows it at once and
                    // Total fills in as the values arrive.
                    drBox = dt.NewRow();
                    dt.Rows.Add(drBox);
                }
                else
                {
                    drBox = drRow;
                }
                // In add mode the scan quantity is added to the row with no box-count cap here.
                if (rdgOption.SelectedIndex == 0)
                {
                    drBox["Quantity"] = ConvertService.ConvertToInt(drBox["Quantity"]) + goodsIntegrateInputer1.barcodeScan1.Quantity;
                }
                else
                {
                    // In remove mode this is the row's running quantity minus this scan. For
                    // example, Quantity -2 minus a scan of 3 gives -5. Negating it gives 5, so
                    // the removed total can be compared with the count already in the box.
                    int newQuantity = ConvertService.ConvertToInt(drBox["Quantity"]) - goodsIntegrateInputer1.barcodeScan1.Quantity;
                    // A running removal of 5 against a box count of 4 is refused.
                    if (-newQuantity > count)
                    {
                        BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", goodsIntegrateInputer1.barcodeScan1.WarehouseNo, "该货号已超出该箱的数量，请检查！");
                        scanArgs.Cancel = true;
                        return;
                    }
                    drBox["Quantity"] = newQuantity;
                }
                // The descriptive columns are rewritten on every scan with the scanner's current
                // values.
                drBox["BoxNo"] = txtBoxNo.Text;
                drBox["Goods_No"] = goodsIntegrateInputer1.barcodeScan1.GoodsNo;
                drBox["Goods_Name"] = goodsIntegrateInputer1.barcodeScan1.GoodsName;
                drBox["ColorID"] = goodsIntegrateInputer1.barcodeScan1.ColorID;
                drBox["Color"] = goodsIntegrateInputer1.barcodeScan1.ColorName;
                drBox["Size"] = goodsIntegrateInputer1.barcodeScan1.GoodsSize;
                drBox["Long"] = goodsIntegrateInputer1.barcodeScan1.LongNo;
                drBox["SizeFieldName"] = goodsIntegrateInputer1.barcodeScan1.SizeFieldName;
                drBox["Operation"] = Operation(ConvertService.ConvertToString(drBox["Operation"]));
                // Refreshed on every scan with the latest server count, so Total always reflects
                // the box as it is now.
                drBox["OldNumber"] = count;
            }
            // Reached only when every check passed. A refused scan therefore leaves its changed
            // label copy out of _DsGoodsLabel.
            if (goodsIntegrateInputer1.barcodeScan1.IsLabelScan)
                _DsGoodsLabel.Merge(dsGoodsLabel);
        }

        /// <summary>
        /// 当按配码扫描后调用的方法
        /// </summary>
        /// <param name="count"></param>
        /// <param name="drBox"></param>
        private void LoadSizeQuantityByNeatCodeScan(int count, DataRow drBox)
        {
            // The dictionary table is used to map each size text of the size class to its size
            // field name.
            DataTable dictDT = CacheManager.GetDictTable();

            DataRow drGoodsInfo = goodsIntegrateInputer1.barcodeScan1.Row;
            string sizeFieldName = ConvertService.ConvertToString(drGoodsInfo["SizeFieldName"]);
            string sizeClassName = ConvertService.ConvertToString(drGoodsInfo["Size_Class"]);

            // One new row is written per size in this list.
            string[] sizeArray = BusinessCommon.GetSizeList(sizeClassName);
            int totalQuantitys = 0;

            // boxQty is the Quantity of the first row of the box record, and it caps a removal
            // summed over all sizes.
            DataSet ds = Agent.WMS_Boxes.SelectBoxData(txtBoxNo.Text);
            int boxQty = ConvertService.ConvertToInt(ds.Tables[0].Rows[0]["Quantity"]);
            // The first index this scan adds, kept so a refused removal can take back its rows.
            int firstNewRow = _DsBoxDet.Tables["BoxDetail"].Rows.Count;
            for (int iIndex = 0; iIndex < sizeArray.Length; iIndex++)
            {
                // A fresh row each pass. Sizes are never merged with rows already in the grid, so
                // each neat-code scan adds a full set of rows.
                DataRow drSize = _DsBoxDet.Tables["BoxDetail"].NewRow();
                if (rdgOption.SelectedIndex == 0)
                {
                    drSize["Quantity"] = ConvertService.ConvertToInt(drSize["Quantity"]) + goodsIntegrateInputer1.barcodeScan1.Quantity;
                }
                else
                {
                    totalQuantitys += ConvertService.ConvertToInt(drSize["Quantity"]) - goodsIntegrateInputer1.barcodeScan1.Quantity;
                    // With 3 sizes and a scan of 2, the totals go -2, -4, -6. Negating each gives
                    // the positive number that is compared with boxQty.
                    if (-totalQuantitys > boxQty)
                    {
                        BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageMenuCategory.Message, Assembly.GetName().Name, "该货号已超出该箱的数量，请检查！"), "");
                        // The rows this scan added for the earlier sizes are taken back.
                        while (_DsBoxDet.Tables["BoxDetail"].Rows.Count > firstNewRow)
                            _DsBoxDet.Tables["BoxDetail"].Rows.RemoveAt(firstNewRow);
                        return;
                    }
                    // Remove mode stores the scanned quantity as a negative value for this size.
                    drSize["Quantity"] = ConvertService.ConvertToInt(drSize["Quantity"]) - goodsIntegrateInputer1.barcodeScan1.Quantity;
                }
                string sizeStr = sizeArray[iIndex];
                // Resolves the size field for this size. It is used both for the row and for the
                // per-size server count.
                string sizeFieldStr = BusinessCommon.GetSizeFieldBySize(dictDT, sizeClassName, sizeStr);
                drSize["BoxNo"] = txtBoxNo.Text;
                drSize["Goods_No"] = goodsIntegrateInputer1.barcodeScan1.GoodsNo;
                drSize["Goods_Name"] = goodsIntegrateInputer1.barcodeScan1.GoodsName;
                drSize["ColorID"] = goodsIntegrateInputer1.barcodeScan1.ColorID;
                drSize["Color"] = goodsIntegrateInputer1.barcodeScan1.ColorName;
                drSize["Size"] = sizeStr;
                drSize["Long"] = goodsIntegrateInputer1.barcodeScan1.LongNo;
                drSize["SizeFieldName"] = sizeFieldStr;
                drSize["Operation"] = Operation(ConvertService.ConvertToString(drBox["Operation"]));
                // Each size row gets its own current box count from the server.
                drSize["OldNumber"] = Agent.WMS_Boxes.SelectCount(goodsIntegrateInputer1.barcodeScan1.GoodsNo, goodsIntegrateInputer1.barcodeScan1.ColorID,
                    goodsIntegrateInputer1.barcodeScan1.LongNo, sizeFieldStr, txtBoxNo.Text);
                // Adding by ItemArray inserts a new row holding copies of the values, and drSize
                // itself stays detached.
                _DsBoxDet.Tables["BoxDetail"].Rows.Add(drSize.ItemArray);
            }
        }
        #endregion

        /// <summary>
        /// KeyPreview is on, so the form sees keys first. Every key goes to the scanner's
        /// SwitchInput. F7 shows or hides the scan inputer, and F9 flips between add and remove.
        /// </summary>
        private void WMS_BoxAdjustForm_KeyDown(object sender, KeyEventArgs e)
        {
            goodsIntegrateInputer1.barcodeScan1.SwitchInput(e);
            if (e.KeyCode == Keys.F7)
            {
                if (goodsIntegrateInputer1.Visible)
                    goodsIntegrateInputer1.Visible = false;
                else
                    goodsIntegrateInputer1.Visible = true;
            }
            if (e.KeyCode == Keys.F9)
            {
                if (rdgOption != null)
                {
                    if (rdgOption.SelectedIndex == 0)
                    {
                        rdgOption.SelectedIndex=1;
                    }
                    else
                    {
                        rdgOption.SelectedIndex=0;
                    }
                }
            }
        }

        /// <summary>
        /// Runs before each scan. An empty box field stops it. An editable box is fully checked; a
        /// locked box, preset through BoxNo, only has its warehouse looked up.
        /// </summary>
        private void barcodeScan1_ScanBefore(object sender, CommonCustomerEventArgs e)
        {
            if (string.IsNullOrEmpty(txtBoxNo.Text))
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageMenuCategory.Message, Assembly.GetName().Name, "请选择箱号！"), "");
                txtBoxNo.Focus();
                e.Cancel = true;
                return;
            }

            // This branch runs only while the box field can still be edited, so these checks
            // repeat on every scan.
            if (!txtBoxNo.Properties.ReadOnly && !string.IsNullOrWhiteSpace(txtBoxNo.Text))
            {
                bool isExistsBox = Agent.WMS_Boxes.IsExistsBox(txtBoxNo.Text);
                if (!isExistsBox)
                {
                    XtraMessageBox.Show("箱号不存在！", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtBoxNo.Focus();
                    e.Cancel = true;
                    return;
                }
                DataSet ds = Agent.WMS_Boxes.SelectByID(txtBoxNo.Text.Trim());

                // A box with no Boxes row cancels the scan without a message.
                if (!GenericCommon.IsHasRow(ds.Tables["Boxes"]))
                {
                    e.Cancel = true;
                    return;
                }

                // The box's warehouse goes to the scanner. The error-sound calls in ScanCompleted
                // pass it back.
                string warehouseID = ConvertService.ConvertToString(ds.Tables["Boxes"].Rows[0]["Warehouse_No"]).Trim();
                goodsIntegrateInputer1.barcodeScan1.WarehouseNo = warehouseID;

                string status = ConvertService.ConvertToString(ds.Tables["Boxes"].Rows[0]["BoxStatus"]).Trim();
                // Only the status codes 1, 2, 3 and 11 allow an adjustment; any other code cancels
                // the scan.
                if (status != "1"
                    && status != "2"
                    && status != "3"
                    && status != "11")
                {
                    BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageMenuCategory.Message, Assembly.GetName().Name, "箱状态不符合"), "");
                    e.Cancel = true;
                    return;
                }

                DataTable dt = ds.Tables["Boxes"];
                // A box with any pack type set can't be adjusted here.
                bool isExistBoxType = !string.IsNullOrWhiteSpace(ConvertService.ConvertToString(dt.Rows[0]["BoxType"]));
                if (isExistBoxType)
                {
                    BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageMenuCategory.Message, Assembly.GetName().Name, "箱存在配码类型，不能调整！"), "");
                    e.Cancel = true;
                    return;
                }

                #region 检查是否是关联的单号，如果是则不给予调整
                // Joins every link column the Boxes table happens to have. If any of them holds a
                // value, the whole string is not blank and the scan is refused.
                string sRelate = "";

                if (dt.Columns.Contains("BillID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["BillID"]).Trim();//出货单
                if (dt.Columns.Contains("Purchase_ID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["Purchase_ID"]).Trim();//采购单
                if (dt.Columns.Contains("OrderID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["OrderID"]).Trim();//销售单
                if (dt.Columns.Contains("ShelfID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["ShelfID"]).Trim();//上架单
                if (dt.Columns.Contains("DeliveryAdviceID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["DeliveryAdviceID"]).Trim();//出货通知单
                if (dt.Columns.Contains("SortingID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["SortingID"]).Trim();//分播通知单
                if (dt.Columns.Contains("DealereturnID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["DealereturnID"]).Trim();//厂家退货单
                if (dt.Columns.Contains("ArrivalID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["ArrivalID"]).Trim();//验收单
                if (dt.Columns.Contains("PuRenoticeID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["PuRenoticeID"]).Trim();//发退通知
                if (dt.Columns.Contains("ApplyOutID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["ApplyOutID"]).Trim();//发料单
                if (dt.Columns.Contains("DeliveryID")) sRelate = sRelate + ConvertService.ConvertToString(dt.Rows[0]["DeliveryID"]).Trim();//发货单

                if (!string.IsNullOrWhiteSpace(sRelate))
                {
                    BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageMenuCategory.Message, Assembly.GetName().Name, "箱存在关联的单号，不能调整！"), "");
                    e.Cancel = true;
                    return;
                }

                #endregion

                #region 检查箱是否已生成出货单或厂家来货单

                // BoxBill rows for this box; a WareDelivery or WarePureceipt entry blocks the
                // adjustment and its AccBillNo is shown.
                DataTable dtBoxBill = Fgs.Agent.Generic.SelectTableDataByID("BoxBill", "", "BoxNo", txtBoxNo.Text.Trim());

                DataRow drWareDelivery = GenericCommon.GetDataRowByDataTableSelect(dtBoxBill, "AccBillType = 'WareDelivery'");
                if (drWareDelivery != null)
                {
                    BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageMenuCategory.Message, Assembly.GetName().Name, 
                        string.Format("该箱已生成出货单({0})，不能调整!", drWareDelivery["AccBillNo"])), "");
                    e.Cancel = true;
                    return;
                }
                
                DataRow drPurceipt = GenericCommon.GetDataRowByDataTableSelect(dtBoxBill, "AccBillType = 'WarePureceipt'");
                if (drPurceipt != null)
                {
                    BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageMenuCategory.Message, Assembly.GetName().Name, 
                        string.Format("该箱已生成厂家来货单({0})，不能调整!", drPurceipt["AccBillNo"])), "");
                    e.Cancel = true;
                    return;
                }
                #endregion
            }
            else if (!string.IsNullOrWhiteSpace(txtBoxNo.Text))
            {
                //查询出厂家等的仓库再去扫描
                bool isExistsBox = Agent.WMS_Boxes.IsExistsBox(txtBoxNo.Text);
                if (isExistsBox)
                {
                    DataSet ds = Agent.WMS_Boxes.SelectByID(txtBoxNo.Text.Trim());

                    if (GenericCommon.IsHasRow(ds.Tables["Boxes"]))
                    {
                        string warehouse = ConvertService.ConvertToString(ds.Tables["Boxes"].Rows[0]["Warehouse_No"]).Trim();
                        goodsIntegrateInputer1.barcodeScan1.WarehouseNo = warehouse;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the focused column rather than the event's column. Only a Quantity edit triggers
        /// the refresh of the current grid row.
        /// </summary>
        private void gvBoxAdjust_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (gvBoxAdjust.FocusedColumn.FieldName == "Quantity")
            {
                BusinessCommon.UpdateCurrentGridRow(gvBoxAdjust);
            }
        }

        #region 窗体设计器生成的代码

        private RadioGroup rdgOption;
        private DevGridControl dgvBoxAdjust;
        private DevGridView gvBoxAdjust;
        /// <summary>
        /// A second view registered in the grid; gvBoxAdjust is the main view that shows BoxDetail.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private TextEdit txtBoxNo;
        private PanelControl panelControl1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private GoodsIntegrateInputer goodsIntegrateInputer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the box number and mode sit in a top panel, the scan inputer is below
        /// it, and the grid fills the rest. Load and KeyDown are wired here, and gvBoxAdjust's
        /// CellValueChanged is hooked to the Quantity refresh.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WMS_BoxAdjustForm));
            this.dgvBoxAdjust = new DevGridControl();
            this.gvBoxAdjust = new DevGridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rdgOption = new RadioGroup();
            this.txtBoxNo = new TextEdit();
            this.panelControl1 = new PanelControl();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.goodsIntegrateInputer1 = new GoodsIntegrateInputer();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuContext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBoxAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBoxAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "First");
            this.imageList1.Images.SetKeyName(1, "Previous");
            this.imageList1.Images.SetKeyName(2, "Next");
            this.imageList1.Images.SetKeyName(3, "Last");
            this.imageList1.Images.SetKeyName(4, "New");
            this.imageList1.Images.SetKeyName(5, "Modify");
            this.imageList1.Images.SetKeyName(6, "Delete");
            this.imageList1.Images.SetKeyName(7, "Save");
            this.imageList1.Images.SetKeyName(8, "Cancel");
            this.imageList1.Images.SetKeyName(9, "Find");
            this.imageList1.Images.SetKeyName(10, "Print");
            this.imageList1.Images.SetKeyName(11, "Post");
            this.imageList1.Images.SetKeyName(12, "Exit");
            this.imageList1.Images.SetKeyName(13, "GoodsSize");
            this.imageList1.Images.SetKeyName(14, "Info");
            this.imageList1.Images.SetKeyName(15, "Barcode");
            this.imageList1.Images.SetKeyName(16, "Copy");
            this.imageList1.Images.SetKeyName(17, "Export");
            this.imageList1.Images.SetKeyName(18, "Import");
            this.imageList1.Images.SetKeyName(19, "AssignSize");
            this.imageList1.Images.SetKeyName(20, "Disabled");
            this.imageList1.Images.SetKeyName(21, "Charge");
            // 
            // dgvBoxAdjust
            // 
            this.dgvBoxAdjust.Dock = DockStyle.Fill;
            this.dgvBoxAdjust.Location = new Point(0, 102);
            this.dgvBoxAdjust.MainView = this.gvBoxAdjust;
            this.dgvBoxAdjust.Name = "dgvBoxAdjust";
            this.dgvBoxAdjust.Size = new Size(772, 306);
            this.dgvBoxAdjust.TabIndex = 7;
            this.dgvBoxAdjust.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBoxAdjust,
            this.gridView2});
            // 
            // gvBoxAdjust
            // 
            this.gvBoxAdjust.AllowAddRow = true;
            this.gvBoxAdjust.AllowDeleteRow = true;
            this.gvBoxAdjust.AllowSetEditColumnColor = true;
            this.gvBoxAdjust.DisplayZeros = false;
            this.gvBoxAdjust.GridControl = this.dgvBoxAdjust;
            this.gvBoxAdjust.Name = "gvBoxAdjust";
            this.gvBoxAdjust.OptionsCustomization.AllowSort = false;
            this.gvBoxAdjust.OptionsNavigation.EnterMoveNextColumn = true;
            this.gvBoxAdjust.OptionsSelection.InvertSelection = true;
            this.gvBoxAdjust.OptionsView.ShowFooter = true;
            this.gvBoxAdjust.OptionsView.ShowGroupPanel = false;
            this.gvBoxAdjust.ShowDeleteMessage = true;
            this.gvBoxAdjust.CellValueChanged += new CellValueChangedEventHandler(this.gvBoxAdjust_CellValueChanged);
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.dgvBoxAdjust;
            this.gridView2.Name = "gridView2";
            // 
            // rdgOption
            // 
            this.rdgOption.Dock = DockStyle.Fill;
            this.rdgOption.Location = new Point(215, 4);
            this.rdgOption.Margin = new Padding(3, 4, 3, 3);
            this.rdgOption.Name = "rdgOption";
            this.rdgOption.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "增加"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "减少")});
            this.rdgOption.Size = new Size(132, 23);
            this.rdgOption.TabIndex = 1;
            // 
            // txtBoxNo
            // 
            this.txtBoxNo.Dock = DockStyle.Fill;
            this.txtBoxNo.EnterMoveNextControl = true;
            this.txtBoxNo.Location = new Point(40, 5);
            this.txtBoxNo.Margin = new Padding(3, 5, 3, 3);
            this.txtBoxNo.Name = "txtBoxNo";
            this.txtBoxNo.Size = new Size(132, 20);
            this.txtBoxNo.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.tableLayoutPanel1);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Location = new Point(0, 31);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(772, 38);
            this.panelControl1.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel1.Controls.Add(this.txtBoxNo, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.rdgOption, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(768, 34);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Right;
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(31, 30);
            this.label1.TabIndex = 2;
            this.label1.Text = "箱号";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = DockStyle.Right;
            this.label2.Location = new Point(178, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(31, 30);
            this.label2.TabIndex = 2;
            this.label2.Text = "操作";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // goodsIntegrateInputer1
            // 
            this.goodsIntegrateInputer1.Dock = DockStyle.Top;
            this.goodsIntegrateInputer1.Location = new Point(0, 69);
            this.goodsIntegrateInputer1.Name = "goodsIntegrateInputer1";
            this.goodsIntegrateInputer1.Size = new Size(772, 33);
            this.goodsIntegrateInputer1.TabIndex = 5;
            this.goodsIntegrateInputer1.UseBoxScan = false;
            // 
            // WMS_BoxAdjustForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(772, 435);
            this.Controls.Add(this.dgvBoxAdjust);
            this.Controls.Add(this.goodsIntegrateInputer1);
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "WMS_BoxAdjustForm";
            this.Text = "箱数量调整";
            this.Load += new EventHandler(this.WMS_BoxAdjustForm_Load);
            this.KeyDown += new KeyEventHandler(this.WMS_BoxAdjustForm_KeyDown);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.goodsIntegrateInputer1, 0);
            this.Controls.SetChildIndex(this.dgvBoxAdjust, 0);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuContext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBoxAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBoxAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
