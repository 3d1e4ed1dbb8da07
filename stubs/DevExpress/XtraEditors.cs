// Stand-in for the DevExpress XtraEditors controls, which no registry here serves: only the members
// that this project calls, written on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class RadioGroup : FlowLayoutPanel
    {
        public RadioGroup()
        {
            Properties = new RadioGroupProperties(this);
            WrapContents = false;
        }

        public RadioGroupProperties Properties { get; }

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    if (((RadioButton)Controls[i]).Checked)
                        return i;
                }
                return -1;
            }
            set
            {
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = i == value;
            }
        }
    }

    public class RadioGroupProperties : ISupportInitialize
    {
        private readonly RadioGroup _Owner;

        public RadioGroupProperties(RadioGroup owner)
        {
            _Owner = owner;
        }

        public List<RadioGroupItem> Items { get; } = new List<RadioGroupItem>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            _Owner.Controls.Clear();
            foreach (RadioGroupItem item in Items)
                _Owner.Controls.Add(new RadioButton { Text = item.Description, AutoSize = true });
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new TextEditProperties(this);
        }

        public TextEditProperties Properties { get; }

        public bool EnterMoveNextControl { get; set; }

        public void DoValidate()
        {
            OnValidating(new CancelEventArgs());
            OnValidated(EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (EnterMoveNextControl && e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                FindForm().SelectNextControl(this, true, true, true, true);
            }
        }
    }

    public class TextEditProperties : ISupportInitialize
    {
        private readonly TextEdit _Owner;

        public TextEditProperties(TextEdit owner)
        {
            _Owner = owner;
        }

        public bool ReadOnly
        {
            get { return _Owner.ReadOnly; }
            set { _Owner.ReadOnly = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; }

        public string Description { get; }
    }
}
