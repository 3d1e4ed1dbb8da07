// Stand-in for the DevExpress XtraGrid, which no registry here serves: only the members that this
// project calls, written on the System.Windows.Forms DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    public enum SummaryItemType
    {
        None
    }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        private object _DataSource;
        private string _DataMember;

        public GridControl()
        {
            // Mono's DataGridView puts a pending row into the bound table for its new-row line, so
            // there is none; GridView.AddNewRow appends a line.
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AutoGenerateColumns = false;
            // A half-typed number stays in the cell instead of raising an error dialog.
            DataError += (sender, e) => { };
        }

        public BaseView MainView { get; set; }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public new object DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; Bind(); }
        }

        public new string DataMember
        {
            get { return _DataMember; }
            set { _DataMember = value; Bind(); }
        }

        internal object BoundTable
        {
            get { return base.DataSource; }
        }

        /// <summary>
        /// The columns are made from the bound table at once, named by their field names.
        /// </summary>
        private void Bind()
        {
            DataSet ds = _DataSource as DataSet;
            DataTable table = ds == null ? _DataSource as DataTable
                : _DataMember != null && ds.Tables.Contains(_DataMember) ? ds.Tables[_DataMember] : null;
            if (table == null)
                return;
            GridView view = MainView as GridView;
            Columns.Clear();
            foreach (DataColumn dc in table.Columns)
            {
                Columns.Add(new GridColumn
                {
                    Name = dc.ColumnName,
                    DataPropertyName = dc.ColumnName,
                    HeaderText = dc.ColumnName,
                    ReadOnly = dc.ReadOnly,
                    SortMode = view == null || view.OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable
                });
            }
            base.DataSource = table;
        }

        /// <summary>
        /// What is typed goes to the row at once, so ending the row's edit saves it.
        /// </summary>
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            e.Control.TextChanged -= EditingControl_TextChanged;
            e.Control.TextChanged += EditingControl_TextChanged;
        }

        private void EditingControl_TextChanged(object sender, EventArgs e)
        {
            if (IsCurrentCellInEditMode)
                CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Mono leaves the editor of a removed row on screen.
        /// </summary>
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            if (EditingControl != null && !IsCurrentCellInEditMode)
                EditingControl.Hide();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : DataGridViewTextBoxColumn
    {
        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
        }

        public string Caption
        {
            get { return HeaderText; }
            set { HeaderText = value; }
        }

        public string FieldName
        {
            get { return DataPropertyName; }
        }

        /// <summary>
        /// Setting it moves the column in front of the one that shows at that place now.
        /// </summary>
        public int VisibleIndex
        {
            get { return Visible ? Index : -1; }
            set
            {
                DataGridView grid = DataGridView;
                int index = value > Index ? value - 1 : value;
                grid.Columns.Remove(this);
                grid.Columns.Insert(index, this);
                // Mono keeps the old display order on Insert, so it is set again from the column order.
                foreach (DataGridViewColumn column in grid.Columns)
                    column.DisplayIndex = column.Index;
            }
        }

        public OptionsColumn OptionsColumn { get; }

        public SummaryItem SummaryItem { get; } = new SummaryItem();
    }

    public class OptionsColumn
    {
        private readonly GridColumn _Column;

        public OptionsColumn(GridColumn column)
        {
            _Column = column;
        }

        public bool AllowEdit
        {
            get { return !_Column.ReadOnly; }
            set { _Column.ReadOnly = !value; }
        }
    }

    public class SummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
    }

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public virtual GridControl GridControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        private GridControl _GridControl;

        public event CellValueChangedEventHandler CellValueChanged;

        public override GridControl GridControl
        {
            get { return _GridControl; }
            set
            {
                _GridControl = value;
                value.CellValueChanged += (sender, e) =>
                {
                    if (CellValueChanged != null)
                        CellValueChanged(this, new CellValueChangedEventArgs());
                };
            }
        }

        public GridColumnCollection Columns
        {
            get { return new GridColumnCollection(_GridControl); }
        }

        public GridColumn FocusedColumn
        {
            get { return _GridControl.CurrentCell == null ? null : (GridColumn)_GridControl.CurrentCell.OwningColumn; }
        }

        public int RowCount
        {
            get { return _GridControl.Rows.Count; }
        }

        public GridOptions OptionsCustomization { get; } = new GridOptions();

        public GridOptions OptionsNavigation { get; } = new GridOptions();

        public GridOptions OptionsSelection { get; } = new GridOptions();

        public GridOptions OptionsView { get; } = new GridOptions();

        public void AddNewRow()
        {
            ((DataTable)_GridControl.BoundTable).Rows.Add();
        }

        public void UpdateCurrentRow()
        {
            _GridControl.BindingContext[_GridControl.BoundTable].EndCurrentEdit();
        }
    }

    public class GridColumnCollection
    {
        private readonly GridControl _GridControl;

        public GridColumnCollection(GridControl gridControl)
        {
            _GridControl = gridControl;
        }

        public GridColumn this[string fieldName]
        {
            get { return (GridColumn)_GridControl.Columns[fieldName]; }
        }
    }

    public class GridOptions
    {
        public bool AllowSort { get; set; } = true;

        public bool EnterMoveNextColumn { get; set; }

        public bool InvertSelection { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowGroupPanel { get; set; }
    }
}
