/*
 * Gives the tests a shared harness. The constructor seeds the database with test rows, Open
 * creates and shows the form for a user, and helpers reach the form's private controls by
 * reflection and raise key presses. Scan and ClickToolbar go through Answer, so any modal dialog
 * they raise is closed and its text returned instead of blocking the test. Parallel runs are
 * disabled for the assembly because every test uses the same seeded rows and the static user ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Torvoza.Core;
using Torvoza.Wms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torvoza.Wms.Tests
{
    /// <summary>
    /// Drives WMS_BoxAdjustForm as a user does, on test rows (prefix T) that it puts in the database
    /// and removes again. Box TB1 (warehouse TW) holds 5 of size 38 (S1) and label TL2 of size 40 (S3); TL3 is in box TB6.
    /// </summary>
    public abstract class FormDriver : IDisposable
    {
        /// <summary>
        /// Deletes every seeded row by its test prefix. It runs before seeding, so rows left by an
        /// aborted run do not clash with the inserts, and again after each test.
        /// </summary>
        private const string Cleanup =
            "delete from BoxDetail where BoxNo like 'TB%'; delete from Boxes where BoxNo like 'TB%'; delete from BoxBill where BoxNo like 'TB%';"
            + " delete from GoodsLabel where LabelNo like 'TL%'; delete from Barcode where Barcode like 'T-%'; delete from OperateLog where KeyNo like 'TB%';"
            + " delete from AccessRight where UserID like 'TU%'; delete from LanguageText where Language = 'test'; delete from Goods where Goods_No = 'T100';"
            + " delete from Color where ColorID = 'T1'; delete from SizeDict where Size_Class = 'TSC';";

        protected WMS_BoxAdjustForm Form;

        protected FormDriver()
        {
            // Goods T100 uses size class TSC, whose sizes 38, 39 and 40 map to S1, S2 and S3.
            // T-NEAT has an empty size, and only TU1 gets the Save right.
            DbHelper.Execute(Cleanup
                + " insert into Goods values ('T100', '跑鞋', 'TSC'); insert into Color values ('T1', '黑色');"
                + " insert into SizeDict values ('TSC', '38', 'S1', 1), ('TSC', '39', 'S2', 2), ('TSC', '40', 'S3', 3);"
                + " insert into Barcode values ('T-38', 'T100', 'T1', '', '38'), ('T-39', 'T100', 'T1', '', '39'), ('T-NEAT', 'T100', 'T1', '', ''), ('T-T2', 'T100', 'T2', '', '38');"
                + " insert into GoodsLabel values ('TL1', 'T100', 'T1', '', '40', '', '1'), ('TL2', 'T100', 'T1', '', '40', 'TB1', '2'),"
                + " ('TL3', 'T100', 'T1', '', '40', 'TB6', '2');"
                + " insert into Boxes (BoxNo, Warehouse_No, BoxStatus, BoxType, BillID) values ('TB1', 'TW', '1', null, null),"
                + " ('TB2', 'TW', '5', null, null), ('TB3', 'TW', '2', 'A', null), ('TB4', 'TW', '3', null, 'X1'), ('TB5', 'TW', '11', null, null), ('TB6', 'TW', '1', null, null);"
                + " insert into BoxBill values ('TB5', 'WareDelivery', 'D1'), ('TB6', 'WarePureceipt', 'P1');"
                + " insert into BoxDetail values ('TB1', 'T100', 'T1', '', 'S1', 5), ('TB1', 'T100', 'T1', '', 'S3', 1);"
                + " insert into AccessRight values ('TU1', 'WMS_BoxAdjust', 'Save');");
        }

        public void Dispose()
        {
            // xUnit makes a new instance for each test, so this runs after every test. Form holds
            // only the last form opened.
            if (Form != null)
                Form.Dispose();
            DbHelper.Execute(Cleanup);
        }

        protected WMS_BoxAdjustForm Open(string userId = "TU1", Action<WMS_BoxAdjustForm> setUp = null)
        {
            // The user ID is static and is set before the form is constructed, so anything the
            // form reads at creation or load sees it.
            GlobalObject.UserID = userId;
            Form = new WMS_BoxAdjustForm();
            // setUp runs before Show, so preset properties are in place when the form loads.
            // DoEvents then processes the messages queued by showing it.
            if (setUp != null)
                setUp(Form);
            Form.Show();
            Application.DoEvents();
            return Form;
        }

        protected T Field<T>(string name)
        {
            // Walks up the base types because GetField does not return private fields declared on
            // a base class. An unknown name throws ArgumentException carrying the name, and a
            // wrong T fails the cast.
            for (Type type = Form.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(Form);
            }
            throw new ArgumentException(name);
        }

        protected Torvoza.Eip.BarcodeScan.BarcodeScanner Scanner
        {
            get { return Field<Torvoza.Eip.GoodsIntegrateInputer>("goodsIntegrateInputer1").barcodeScan1; }
        }

        protected TextBox BarcodeBox
        {
            // Within the scanner, the first TextBox is the barcode box and the last is the
            // quantity box; Scan and the F8 test both rely on this order.
            get { return Scanner.Controls.OfType<TextBox>().First(); }
        }

        protected DataTable Lines
        {
            get { return Form.DataSetAccept.Tables["BoxDetail"]; }
        }

        protected static void Press(Control control, Keys key)
        {
            // Invokes the protected OnKeyDown by reflection, so the control's KeyDown handlers run
            // without real keyboard input. DoEvents then lets queued work finish.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
            Application.DoEvents();
        }

        protected void SetBox(string boxNo)
        {
            Field<TextBox>("txtBoxNo").Text = boxNo;
        }

        /// <summary>
        /// Scans a code with a quantity; returns the texts of the dialogs that it showed.
        /// </summary>
        protected List<string> Scan(string code, int quantity = 1)
        {
            // The quantity is typed before the code, so it is in place when Enter starts the scan.
            Scanner.Controls.OfType<TextBox>().Last().Text = quantity.ToString();
            BarcodeBox.Text = code;
            return Answer(() => Press(BarcodeBox, Keys.Enter));
        }

        protected List<string> ClickToolbar(string caption, DialogResult answer = DialogResult.OK)
        {
            // First throws if no item has exactly this caption.
            ToolStripItem item = Field<ToolStrip>("barNavigation").Items.Cast<ToolStripItem>().First(i => i.Text == caption);
            return Answer(() => item.PerformClick(), answer);
        }

        /// <summary>
        /// Runs the action, answering each modal dialog that it opens; returns their texts.
        /// </summary>
        protected static List<string> Answer(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and a modal dialog runs its own
            // message loop. Ticks therefore still arrive while action is blocked inside the
            // dialog.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Each tick snapshots the modal forms with ToList, because closing them
                    // changes OpenForms. Each one's text is recorded, from msgbox_text when that
                    // private field exists and otherwise from its first Label, and the dialog is
                    // closed by setting DialogResult.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        FieldInfo field = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(field != null ? (string)field.GetValue(dialog) : dialog.Controls.OfType<Label>().First().Text);
                        dialog.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
