/*
 * Presents arbitrary objects as a one-column list in a Janus GridEX grid. The objects live in a
 * DataTable that is bound as the grid's data source. That table's single column is also its
 * primary key, so each object identifies its own row. The grid's selection, double-click and
 * cell-edit events are passed on as SelectedItemChanged, ItemDoubleClick and ItemEdited, each
 * carrying the object selected at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ELDALIN.LogSharp.Common;
using Janus.Windows.GridEX;

namespace ELDALIN.LogSharp.UI.Controls
{
    public class CustomListBox : UserControl
    {
        /// <summary>
        /// The member name, read through ToString, is the table's column name, so the column and
        /// every row read or write stay tied to it.
        /// </summary>
        private enum ColumnTypeEnum
        {
            ListItem1,
        }

        private DataTable listItemsDataTable;
        /// <summary>
        /// Last object reported through SelectedItemChanged, used to drop repeated reports of the
        /// same object.
        /// </summary>
        private object previouslySelectedItem;
        private Image itemsIcon;

        private System.ComponentModel.IContainer components = null;
        private Janus.Windows.GridEX.GridEX gridExListMesseges;

        #region 自定义事件代理
        /// <summary>
        /// Delegate fields behind the public events below. The on... methods check them for null
        /// before invoking, since a field with no subscribers is null.
        /// </summary>
        private EventHandler<EventArgs<object>> SelectedItemChangedEvent;
        private EventHandler<EventArgs<object>> ItemDoubleClickEvent;
        private EventHandler<EventArgs<object>> ItemEditedEvent;

        public event EventHandler<EventArgs<object>> SelectedItemChanged
        {
            add { SelectedItemChangedEvent += value; }
            remove { SelectedItemChangedEvent -= value; }
        }
        public event EventHandler<EventArgs<object>> ItemDoubleClick
        {
            add { ItemDoubleClickEvent += value; }
            remove { ItemDoubleClickEvent -= value; }
        }
        public event EventHandler<EventArgs<object>> ItemEdited
        {
            add { ItemEditedEvent += value; }
            remove { ItemEditedEvent -= value; }
        }
        #endregion

        /// <summary>
        /// The single object-typed column is made the primary key before binding, which lets
        /// RemoveItem find a row by the item itself through Rows.Find.
        /// </summary>
        public CustomListBox()
        {
            InitializeComponent();

            listItemsDataTable = new DataTable();

            DataColumn column = new DataColumn(ColumnTypeEnum.ListItem1.ToString(), typeof(object));
            listItemsDataTable.Columns.Add(column);

            DataColumn[] columns = new DataColumn[] { column };
            listItemsDataTable.PrimaryKey = columns;

            this.gridExListMesseges.DataSource = listItemsDataTable;
        }

        private void gridExListMesseges_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
        }

        /// <summary>
        /// Because the item column is the primary key, adding an object already in the list makes
        /// Rows.Add throw a ConstraintException instead of adding a second row.
        /// </summary>
        public void AddItem(object item)
        {
            DataRow row = listItemsDataTable.NewRow();
            row[ColumnTypeEnum.ListItem1.ToString()] = item;
            listItemsDataTable.Rows.Add(row);
        }
        /// <summary>
        /// Looks the row up with the item as its key value. An item that is not in the table leaves
        /// the table unchanged.
        /// </summary>
        public void RemoveItem(object item)
        {
            DataRow row = listItemsDataTable.Rows.Find(item);
            if (row != null)
            {
                listItemsDataTable.Rows.Remove(row);
            }
        }
        /// <summary>
        /// Builds a new list on each call, in table row order, so changing the returned list does
        /// not change the control.
        /// </summary>
        public List<object> Items
        {
            get
            {
                List<object> items = new List<object>();
                foreach (DataRow row in listItemsDataTable.Rows)
                {
                    items.Add(row[ColumnTypeEnum.ListItem1.ToString()]);
                }
                return items;
            }
        }
        public Image ItemsIcon
        {
            set
            {
                itemsIcon = value;
            }
        }
        /// <summary>
        /// Maps bool onto the grid's InheritableBoolean. Any value other than True, including an
        /// inherited setting, reads as false.
        /// </summary>
        public bool AllowEdit
        {
            get
            {
                return gridExListMesseges.AllowEdit == InheritableBoolean.True;
            }
            set
            {
                gridExListMesseges.AllowEdit = value ?
                    InheritableBoolean.True : InheritableBoolean.False;
            }
        }
        /// <summary>
        /// The getter unwraps the grid's current row to its DataRowView and returns the stored
        /// object, or null when there is no current row.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                if (gridExListMesseges.GetRow() != null)
                {
                    DataRowView selectedrow = (DataRowView)gridExListMesseges.GetRow().DataRow;
                    if (selectedrow != null)
                    {
                        return selectedrow[ColumnTypeEnum.ListItem1.ToString()];
                    }
                }
                return null;
            }
            set
            {
                Janus.Windows.GridEX.GridEXRow[] rows = this.gridExListMesseges.GetRows();
                foreach (Janus.Windows.GridEX.GridEXRow row in rows)
                {
                }
            }
        }
        /// <summary>
        /// Reports the Position of the first selected grid item, or -1 when none is selected. The
        /// setter moves the grid's current row and ignores out-of-range values, so setting 5 on a
        /// three-row list does nothing.
        /// </summary>
        public int SelectedItemIndex
        {
            get
            {
                if (gridExListMesseges.SelectedItems.Count > 0)
                {
                    return gridExListMesseges.SelectedItems[0].Position;
                }
                return -1;
            }
            set
            {
                if (value >= 0 && value < gridExListMesseges.RowCount)
                {
                    this.gridExListMesseges.Row = value;
                }
            }
        }
        /// <summary>
        /// Fires only when there are subscribers and the object differs by reference from the last
        /// one reported. The last object is recorded only when the event fires.
        /// </summary>
        protected void onSelectedItemChanged(object item)
        {
            if (SelectedItemChangedEvent != null &&
                item != previouslySelectedItem)
            {
                this.previouslySelectedItem = item;
                SelectedItemChangedEvent(this,
                    new EventArgs<object>(item));
            }
        }
        protected void onItemDoubleClick(object item)
        {
            if (ItemDoubleClickEvent != null)
            {
                ItemDoubleClickEvent(this,
                    new EventArgs<object>(item));
            }
        }
        /// <summary>
        /// Selection changes, double-clicks and finished cell edits all report SelectedItem as read
        /// when the grid event arrives.
        /// </summary>
        private void gridExListMesseges_SelectionChanged(object sender, EventArgs e)
        {
            onSelectedItemChanged(this.SelectedItem);
        }

        #region CustomListBox Public
        internal void SelectFirstItem()
        {
        }
        internal void DeselectAll()
        {
        }

        internal void Clear()
        {
            listItemsDataTable.Rows.Clear();
        }
        #endregion

        #region 事件处理
        private void gridExListMesseges_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            onItemDoubleClick(this.SelectedItem);
        }
        private void gridExListMesseges_CellEdited(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            onItemEdited(SelectedItem);
        }
        private void onItemEdited(object selectedItem)
        {
            if (ItemEditedEvent != null)
            {
                ItemEditedEvent(this, new EventArgs<object>(selectedItem));
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gridExListMesseges_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomListBox));
            this.gridExListMesseges = new Janus.Windows.GridEX.GridEX();
            ((System.ComponentModel.ISupportInitialize)(this.gridExListMesseges)).BeginInit();
            this.SuspendLayout();
            // 
            // gridExListMesseges
            // 
            this.gridExListMesseges.AllowColumnDrag = false;
            this.gridExListMesseges.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.gridExListMesseges.ColumnAutoResize = true;
            this.gridExListMesseges.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            gridExListMesseges_DesignTimeLayout.LayoutString = resources.GetString("gridExListMesseges_DesignTimeLayout.LayoutString");
            this.gridExListMesseges.DesignTimeLayout = gridExListMesseges_DesignTimeLayout;
            this.gridExListMesseges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExListMesseges.FocusCellFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(196)))), ((int)(((byte)(232)))));
            this.gridExListMesseges.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
            this.gridExListMesseges.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.gridExListMesseges.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.gridExListMesseges.GroupByBoxVisible = false;
            this.gridExListMesseges.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseRowStyle;
            this.gridExListMesseges.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridExListMesseges.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridExListMesseges.Location = new System.Drawing.Point(0, 0);
            this.gridExListMesseges.Name = "gridExListMesseges";
            this.gridExListMesseges.SelectedFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
            this.gridExListMesseges.SelectedInactiveFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.gridExListMesseges.Size = new System.Drawing.Size(261, 333);
            this.gridExListMesseges.TabIndex = 1;
            this.gridExListMesseges.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridExListMesseges.CellEdited += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridExListMesseges_CellEdited);
            this.gridExListMesseges.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridExListMesseges_RowDoubleClick);
            this.gridExListMesseges.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridExListMesseges_FormattingRow);
            this.gridExListMesseges.SelectionChanged += new System.EventHandler(this.gridExListMesseges_SelectionChanged);
            // 
            // CustomListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridExListMesseges);
            this.Name = "CustomListBox";
            this.Size = new System.Drawing.Size(261, 333);
            ((System.ComponentModel.ISupportInitialize)(this.gridExListMesseges)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
