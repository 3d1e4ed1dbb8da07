/*
 * Exercises the box adjustment form end to end through FormDriver. Each test opens the form on the
 * seeded rows, types a box number, switches between add and remove with F9, and scans codes and
 * labels. It then checks the dialog texts returned by Scan or ClickToolbar, the in-memory
 * BoxDetail lines and, after a save, the database. Stored counts are read with
 * WMS_Boxes.SelectCount for goods T100, colour T1, in box TB1, so saved quantities can be checked
 * per size field. Every test starts from the same freshly seeded rows, so no test depends on
 * another's changes.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Torvoza.Core;
using Torvoza.Wms.Agent;
using Xunit;

namespace Torvoza.Wms.Tests
{
    public class BoxAdjustFormTests : FormDriver
    {
        /// <summary>
        /// Opens the form, types the box number and presses F9 once, which selects index 0 of the
        /// option (add). A second F9 selects index 1 (remove), as the key test shows. The box
        /// number is only typed here; the checks on it happen at the first scan.
        /// </summary>
        private void OpenBox(string boxNo, bool remove = false)
        {
            Open();
            SetBox(boxNo);
            Press(Form, Keys.F9);
            if (remove)
                Press(Form, Keys.F9);
        }

        /// <summary>
        /// Reads the stored count for one size field of goods T100, colour T1, empty length, in box
        /// TB1. For example, after saving +2 of size 38 onto the seeded 5, Count("S1") is 7.
        /// </summary>
        private static int Count(string sizeFieldName)
        {
            return WMS_Boxes.SelectCount("T100", "T1", "", sizeFieldName, "TB1");
        }

        [Fact]
        public void OpensWithToolbarStatusBarAndGridThenExitCloses()
        {
            Open();
            Assert.Equal(new[] { "保存", "退出" }, Field<ToolStrip>("barNavigation").Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Contains("操作员:", Field<ToolStrip>("barStatus").Items.Cast<ToolStripItem>().Select(i => i.Text));
            DataGridView grid = Field<DataGridView>("dgvBoxAdjust");
            // Only visible columns are compared, in display order, so hidden columns do not affect
            // the expected header list.
            Assert.Equal("操作类型,箱号,品名,货号,颜色,颜色说明,内长,尺码,原数,扫描数,扫描总数",
                string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText)));
            ClickToolbar("退出");
            Assert.True(Form.IsDisposed);
        }

        [Fact]
        public void EachBoxRefusalShowsItsMessageAndAGoodBoxLetsTheScanThrough()
        {
            // An empty box number gives its own refusal, separate from the box checks below.
            OpenBox("");
            Assert.Equal(new[] { "请选择箱号！" }, Scan("T-38"));
            // Each seeded box fails a different check. TB9 does not exist, TB2 has status 5, TB3
            // has a box type and TB4 carries a bill ID. TB5 and TB6 appear in BoxBill against a
            // delivery bill and a receipt bill.
            var refusals = new[]
            {
                ("TB9", "箱号不存在！"), ("TB2", "箱状态不符合"), ("TB3", "箱存在配码类型，不能调整！"), ("TB4", "箱存在关联的单号，不能调整！"),
                ("TB5", "该箱已生成出货单(D1)，不能调整!"), ("TB6", "该箱已生成厂家来货单(P1)，不能调整!")
            };
            foreach (var refusal in refusals)
            {
                SetBox(refusal.Item1);
                Assert.Equal(new[] { refusal.Item2 }, Scan("T-38"));
            }
            // TB1 passes every check, so the scan adds a line and the scanner takes on the box's
            // warehouse TW.
            SetBox("TB1");
            Assert.Empty(Scan("T-38"));
            Assert.Equal(1, Lines.Rows.Count);
            Assert.Equal("TW", Scanner.WarehouseNo);
        }

        [Fact]
        public void AddScanMakesOneLineThatTheSameBarcodeAddsTo()
        {
            OpenBox("TB1");
            Scan("T-38");
            // The second scan of the same barcode adds to the existing line instead of making a
            // new row. Quantity becomes 1 + 2 = 3, and Total is the box's old 5 plus 3 = 8.
            Scan("T-38", 2);
            DataRow line = Lines.Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "增加", "38", "S1", 5, 3, 8 },
                new[] { line["Operation"], line["Size"], line["SizeFieldName"], line["OldNumber"], line["Quantity"], line["Total"] });
        }

        [Fact]
        public void RemoveScanMakesANegativeLineAndMoreThanTheBoxHoldsIsRefused()
        {
            // remove=true presses F9 twice, so the option ends on index 1 and quantities are
            // stored negative. Removing 2 of the 5 pieces leaves Total 3.
            OpenBox("TB1", true);
            Assert.Equal(1, Field<RadioGroup>("rdgOption").SelectedIndex);
            Scan("T-38", 2);
            DataRow line = Lines.Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "减少", -2, 3 }, new[] { line["Operation"], line["Quantity"], line["Total"] });
            // Size 39 has nothing in TB1, so removing even one piece is refused and no line is
            // added.
            Assert.Equal(new[] { "该货号已超出该箱的数量，请检查！" }, Scan("T-39"));
            Assert.Equal(1, Lines.Rows.Count);
        }

        [Fact]
        public void RemovalBeyondTheBoxOnALineInTheGridIsCancelled()
        {
            OpenBox("TB1", true);
            Scan("T-38", 2);
            // The line already removes 2, and 4 more would make 6 against the 5 held. The scan is
            // refused, the barcode stays in the box for correction, and the line keeps -2.
            Assert.Equal(new[] { "该货号已超出该箱的数量，请检查！" }, Scan("T-38", 4));
            Assert.Equal("T-38", BarcodeBox.Text);
            Assert.Equal(-2, Lines.Rows[0]["Quantity"]);
        }

        [Fact]
        public void LabelsMoveIntoTheBoxOrBackToStockOnceEach()
        {
            OpenBox("TB1");
            // In add mode TL1, which is in no box, goes in once. A second scan of TL1 is refused,
            // and so is TL3, which is already packed in TB6.
            Assert.Empty(Scan("TL1"));
            Assert.Equal(new[] { "该标签已扫入，不能继续。" }, Scan("TL1"));
            Assert.Equal(new[] { "扫描标签已装箱" }, Scan("TL3"));
            // In remove mode TL1 is refused because it is not in TB1, while TL2, seeded in TB1, is
            // taken out as -1.
            Press(Form, Keys.F9);
            Assert.Equal(new[] { "扫描标签不存在该箱" }, Scan("TL1"));
            Assert.Empty(Scan("TL2"));
            Assert.Equal(new object[] { 1, -1 }, Lines.Rows.Cast<DataRow>().Select(r => r["Quantity"]));
            Assert.Equal(new[] { "保存成功！" }, ClickToolbar("保存"));
            // After the save, TL1 belongs to TB1 with status 2, TL2 has no box and status 1, and
            // TL3 is unchanged. S3 stays at 1 because one label came in and one went out.
            Assert.Equal(new[] { "TL1 TB1 2", "TL2  1", "TL3 TB6 2" }, Labels());
            Assert.Equal(1, Count("S3"));

            // Saving clears the box number, so it is typed again, and the option is still on
            // remove. After the T-NEAT removal, TL1 (now in TB1) is refused by the quantity check.
            // Saving then leaves the labels as the first save left them.
            SetBox("TB1");
            Assert.Empty(Scan("T-NEAT"));
            Assert.Equal(new[] { "该货号已超出该箱的数量，请检查！" }, Scan("TL1"));
            ClickToolbar("保存");
            Assert.Equal(new[] { "TL1 TB1 2", "TL2  1", "TL3 TB6 2" }, Labels());
        }

        private static string[] Labels()
        {
            // Rows are joined as "LabelNo BoxNo LabelStatus", so a label with an empty box shows
            // two spaces, as in "TL2  1".
            DataTable labels = DbHelper.Query("select LabelNo, BoxNo, LabelStatus from GoodsLabel where LabelNo like 'TL%' order by LabelNo");
            return labels.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
        }

        [Fact]
        public void NeatCodeMakesALineForEachSizeAndRemovalIsCheckedAgainstTheBoxTotal()
        {
            OpenBox("TB1");
            // A code with no size (T-NEAT) gives one line per size of the goods' size class, each
            // carrying the box's old count: 5 for S1, 0 for S2 and 1 for S3.
            Assert.Empty(Scan("T-NEAT", 2));
            Assert.Equal(new[] { "38 S1 2 5", "39 S2 2 0", "40 S3 2 1" },
                Lines.Rows.Cast<DataRow>().Select(r => r["Size"] + " " + r["SizeFieldName"] + " " + r["Quantity"] + " " + r["OldNumber"]));
            Press(Form, Keys.F9);
            // Removing 3 of each size needs 9 pieces while TB1 holds 6 in all, so the whole scan
            // is refused and the three lines stay as they were.
            Assert.Equal(new[] { "该货号已超出该箱的数量，请检查！" }, Scan("T-NEAT", 3));
            Assert.Equal(3, Lines.Rows.Count);
        }

        [Fact]
        public void TheNoticeLimitsAdditionsAndSaveClosesTheDialogWithOK()
        {
            // The notice has tables Main, GoodsDetail and SizeDetail, with the last two linked by
            // GoodsDetailID. It allows 3 of S1 for T100/T1, and DtBill already records 1 of S1.
            DataSet notice = new DataSet();
            notice.Tables.Add("Main").Columns.Add("BillID");
            notice.Tables["Main"].Rows.Add("N1");
            DataTable goods = notice.Tables.Add("GoodsDetail");
            foreach (string column in new[] { "GoodsDetailID", "Goods_No", "ColorID", "Long" })
                goods.Columns.Add(column);
            goods.Rows.Add("1", "T100", "T1", "");
            DataTable sizes = notice.Tables.Add("SizeDetail");
            sizes.Columns.Add("GoodsDetailID");
            foreach (string column in new[] { "S1", "S2", "S3" })
                sizes.Columns.Add(column, typeof(int));
            sizes.Rows.Add("1", 3, 0, 0);
            DataTable bill = new DataTable();
            foreach (string column in new[] { "Goods_No", "ColorID", "Long" })
                bill.Columns.Add(column);
            foreach (string column in new[] { "S1", "S2", "S3" })
                bill.Columns.Add(column, typeof(int));
            bill.Rows.Add("T100", "T1", "", 1, 0, 0);
            // setUp runs before Show, so BoxNo, the notice and the bill are in place when the form
            // loads. With a preset box, the box field is read-only.
            Open(setUp: form => { form.BoxNo = "TB1"; form.DsLoadInBill = notice; form.DtBill = bill; });
            Press(Form, Keys.F9);

            Assert.True(Field<TextBox>("txtBoxNo").ReadOnly);
            // T-T2 is colour T2, which the notice lacks. A scan of 3 is refused and 2 passes,
            // which matches the notice's 3 less the 1 already on the bill. TL2 is refused as
            // already packed.
            Assert.Equal(new[] { "当前通知单不存在该条码" }, Scan("T-T2"));
            Assert.Equal(new[] { "扫描数量大于通知单数量" }, Scan("T-38", 3));
            Assert.Equal(new[] { "扫描标签已装箱" }, Scan("TL2"));
            Assert.Empty(Scan("T-38", 2));
            Assert.Equal(new[] { "保存成功！" }, ClickToolbar("保存"));
            // A save with a notice closes the dialog with OK and logs the notice's BillID N1
            // against box TB1.
            Assert.Equal(DialogResult.OK, Form.DialogResult);
            Assert.Equal("N1", DbHelper.Query("select BillID from OperateLog where KeyNo = 'TB1'").Rows[0][0]);
        }

        [Fact]
        public void AnEditedQuantityUpdatesTotalAndIsSavedAndDeleteAsksFirst()
        {
            OpenBox("TB1");
            Scan("T-38");
            Scan("T-39");
            DataGridView grid = Field<DataGridView>("dgvBoxAdjust");
            // Size 39 has no stored count in TB1, so OldNumber shows blank rather than 0.
            Assert.Equal("", grid.Rows[1].Cells["OldNumber"].FormattedValue);
            grid.CurrentCell = grid.Rows[1].Cells["Quantity"];
            Assert.True(grid.Columns["Total"].ReadOnly && grid.Columns["Goods_No"].ReadOnly && !grid.Columns["Quantity"].ReadOnly);
            grid.BeginEdit(true);
            grid.EditingControl.Text = "4";
            // Total is recomputed while the cell is still being edited. The empty old count acts
            // as 0, so 0 + 4 = 4 in the row's current version.
            Assert.Equal(4, Lines.Rows[1]["Total", DataRowVersion.Current]);

            grid.CurrentCell = grid.Rows[0].Cells["Quantity"];
            // Delete asks first. Answering No keeps both lines, and Yes removes the current row,
            // size 38.
            Assert.Equal(new[] { "确定删除当前行吗？" }, Answer(() => Press(grid, Keys.Delete), DialogResult.No));
            Assert.Equal(2, Lines.Rows.Count);
            Answer(() => Press(grid, Keys.Delete), DialogResult.Yes);
            Assert.Equal("39", Lines.Rows.Cast<DataRow>().Single()["Size"]);

            grid.CurrentCell = grid.Rows[0].Cells["Quantity"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "6";
            // The 6 is still in the editor when Save is clicked, and it is saved anyway: S2 goes
            // from nothing to 6.
            ClickToolbar("保存");
            Assert.Equal(6, Count("S2"));
        }

        [Fact]
        public void SaveNeedsABoxAndLinesThenChangesTheBoxAndLogsIt()
        {
            Open();
            // Save checks for a box number before it checks for lines.
            Assert.Equal(new[] { "请输入箱号！" }, ClickToolbar("保存"));
            SetBox("TB1");
            Assert.Equal(new[] { "请输入明细！" }, ClickToolbar("保存"));
            Press(Form, Keys.F9);
            Scan("T-38", 2);
            Scan("T-39");
            Assert.Equal(new[] { "保存成功！" }, ClickToolbar("保存"));
            // +2 on the seeded 5 gives 7 for S1, and +1 gives 1 for S2. The box's Modifier and a
            // log row with an empty BillID both record user TU1, and the form is cleared for the
            // next box.
            Assert.Equal(new[] { 7, 1 }, new[] { Count("S1"), Count("S2") });
            Assert.Equal("TU1", DbHelper.Query("select Modifier from Boxes where BoxNo = 'TB1'").Rows[0][0]);
            Assert.Equal("TU1 保存 ", string.Join(" ", DbHelper.Query("select UserID, Operation, BillID from OperateLog where KeyNo = 'TB1'").Rows[0].ItemArray));
            Assert.Equal(0, Lines.Rows.Count);
            Assert.Equal("", Field<TextBox>("txtBoxNo").Text);
        }

        [Fact]
        public void SaveDetailAddsAndRemovesOnAnExistingLine()
        {
            // SaveDetail is called directly with two rows for the same size, and both are applied:
            // 5 + 3 - 7 = 1.
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("BoxDetail");
            foreach (string column in new[] { "BoxNo", "Goods_No", "ColorID", "Long", "SizeFieldName" })
                dt.Columns.Add(column);
            dt.Columns.Add("Quantity", typeof(int));
            dt.Rows.Add("TB1", "T100", "T1", "", "S1", 3);
            dt.Rows.Add("TB1", "T100", "T1", "", "S1", -7);
            WMS_Boxes.SaveDetail(ds, "TU1");
            Assert.Equal(1, Count("S1"));
        }

        [Fact]
        public void F7HidesTheScannerF9SwitchesAddAndRemoveF8SwitchesTheScannerInput()
        {
            Open();
            Control inputer = Field<Control>("goodsIntegrateInputer1");
            // F7 toggles the scanner control's visibility. F9 alternates the option starting at
            // index 0. F8 moves focus from the barcode box to the scanner's last text box, where
            // Scan types the quantity.
            Press(Form, Keys.F7);
            Assert.False(inputer.Visible);
            Press(Form, Keys.F7);
            Assert.True(inputer.Visible);
            RadioGroup option = Field<RadioGroup>("rdgOption");
            Press(Form, Keys.F9);
            Assert.Equal(0, option.SelectedIndex);
            Press(Form, Keys.F9);
            Assert.Equal(1, option.SelectedIndex);
            BarcodeBox.Focus();
            Press(Form, Keys.F8);
            Assert.True(Scanner.Controls.OfType<TextBox>().Last().Focused);
        }

        [Fact]
        public void ScannerRefusesAnUnknownCodeANegativeQuantityAndACancelledScanBefore()
        {
            OpenBox("TB1");
            // An unknown barcode is refused and left in the box, and a negative quantity gets its
            // own message. On TB2 the scan is refused by the box check, so no line is made.
            Assert.Equal(new[] { "条码不存在！" }, Scan("T-NONE"));
            Assert.Equal("T-NONE", BarcodeBox.Text);
            Assert.Equal(new[] { "扫描数量不正确！" }, Scan("T-38", -1));
            SetBox("TB2");
            Scan("T-38");
            Assert.Equal(0, Lines.Rows.Count);
        }

        [Fact]
        public void AStoredTranslationIsWhatTheMessageShows()
        {
            // A LanguageText row keyed on this form and the original message supplies the text
            // that is shown, so the refusal appears in English.
            DbHelper.Execute("insert into LanguageText values ('test', 'Message', 'Torvoza.Wms.WMS_BoxAdjust', '箱状态不符合', 'Box status does not allow it')");
            OpenBox("TB2");
            Assert.Equal(new[] { "Box status does not allow it" }, Scan("T-38"));
        }

        [Fact]
        public void SaveIsEnabledOnlyForAUserWithTheRight()
        {
            // TU2 has no AccessRight row, so Save is disabled and clicking it shows no dialog; TU1
            // is seeded with the Save right. The first form is disposed by hand because Open
            // replaces Form and Dispose frees only the last one.
            Open("TU2");
            Assert.False(Field<ToolStrip>("barNavigation").Items[0].Enabled);
            Assert.Empty(ClickToolbar("保存"));
            Form.Dispose();
            Open("TU1");
            Assert.True(Field<ToolStrip>("barNavigation").Items[0].Enabled);
        }
    }
}
