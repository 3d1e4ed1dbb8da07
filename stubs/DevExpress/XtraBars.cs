// Stand-in for the DevExpress XtraBars toolbars, which no registry here serves: only the members
// that this project calls, written on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
    }

    public enum BarItemPaintStyle
    {
        CaptionGlyph
    }

    public class Bar : ToolStrip
    {
        /// <summary>
        /// A button for the item goes before the given link, or at the end when it is null.
        /// </summary>
        public void InsertItem(BarItemLink before, BarItem item)
        {
            ToolStripButton button = new ToolStripButton(item.Caption, item.Glyph) { Enabled = item.Enabled };
            button.Click += (sender, e) => item.OnItemClick();
            Items.Insert(before != null ? Items.IndexOf(before.Button) : Items.Count, button);
            item.Links.Add(new BarItemLink(button));
        }
    }

    public class BarItemLink
    {
        private bool _BeginGroup;

        internal BarItemLink(ToolStripButton button)
        {
            Button = button;
        }

        internal ToolStripButton Button { get; }

        public bool BeginGroup
        {
            get { return _BeginGroup; }
            set
            {
                if (value && !_BeginGroup)
                    Button.Owner.Items.Insert(Button.Owner.Items.IndexOf(Button), new ToolStripSeparator());
                _BeginGroup = value;
            }
        }
    }

    public class BarItem : Component
    {
        public event ItemClickEventHandler ItemClick;

        public string Caption { get; set; }

        public Image Glyph { get; set; }

        public int Id { get; set; }

        public bool Enabled { get; set; } = true;

        public List<BarItemLink> Links { get; } = new List<BarItemLink>();

        internal void OnItemClick()
        {
            if (Enabled && ItemClick != null)
                ItemClick(this, new ItemClickEventArgs());
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarItemPaintStyle PaintStyle { get; set; }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
