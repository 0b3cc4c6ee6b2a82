/*
 * Shows CustomListItemEx objects in a WinForms DataGridView with an icon column and a text column.
 * Items are kept in a bound DataTable that holds the icon, the item object, and an integer key
 * taken from the item's GetHashCode, which is the primary key. Grid selection, double-click and
 * edit events are passed on as SelectedItemChanged, ItemDoubleClick and ItemEdited. An edit is
 * captured in CellBeginEdit and completed in CellEndEdit. Several members reach the item cell as
 * index 1, matching the designer's Icon, Item1, KeyCol column order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.UI.Controls {
    public class CustomListBoxUserControl : UserControl {
        /// <summary>
        /// Member names become the table's column names and match the DataPropertyName values the
        /// designer gives the grid columns.
        /// </summary>
        private enum ColumnTypeEnum {
            IconColumn,
            ListItem1,
            Key,
        }

        private DataTable listItemsDataTable;
        private object previouslySelectedItem;
        private Image itemsIcon;

        private EventHandler<EventArgs<CustomListItemEx>> SelectedItemChangedEvent;
        private EventHandler<EventArgs<CustomListItemEx>> ItemDoubleClickEvent;
        private EventHandler<EventArgs<CustomListItemEx, string>> ItemEditedEvent;

        /// <summary>
        /// Item under edit, saved when editing starts so the cell can get its object back once the
        /// typed text has replaced it.
        /// </summary>
        private CustomListItemEx currentEditedCellValue;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewImageColumn Icon;
        private System.Windows.Forms.DataGridViewTextBoxColumn Item1;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyCol;

        public event EventHandler<EventArgs<CustomListItemEx>> SelectedItemChanged {
            add { SelectedItemChangedEvent += value; }
            remove { SelectedItemChangedEvent -= value; }
        }
        public event EventHandler<EventArgs<CustomListItemEx>> ItemDoubleClick {
            add { ItemDoubleClickEvent += value; }
            remove { ItemDoubleClickEvent -= value; }
        }
        public event EventHandler<EventArgs<CustomListItemEx, string>> ItemEdited {
            add { ItemEditedEvent += value; }
            remove { ItemEditedEvent -= value; }
        }

        /// <summary>
        /// Only the Key column is the primary key, so Rows.Find takes an item's hash code rather
        /// than the item itself.
        /// </summary>
        public CustomListBoxUserControl() {
            InitializeComponent();

            listItemsDataTable = new DataTable();
            
            DataColumn column = new DataColumn(ColumnTypeEnum.IconColumn.ToString(), typeof(Image));
            listItemsDataTable.Columns.Add(column);
            column = new DataColumn(ColumnTypeEnum.ListItem1.ToString(), typeof(object));
            listItemsDataTable.Columns.Add(column);
            column = new DataColumn(ColumnTypeEnum.Key.ToString(), typeof(int));
            listItemsDataTable.Columns.Add(column);

            DataColumn[] columns = new DataColumn[] { column };
            listItemsDataTable.PrimaryKey = columns;

            dataGridView.DataSource = listItemsDataTable;
        }

        /// <summary>
        /// Wrapping many AddItem calls between BeginLoadData and EndLoadData suspends the table's
        /// notifications, index upkeep and constraint checks until EndLoadData runs.
        /// </summary>
        public void BeginLoadData() {
            listItemsDataTable.BeginLoadData();
        }
        public void EndLoadData() {
            listItemsDataTable.EndLoadData();
        }
        /// <summary>
        /// The stored icon is fixed when the item is added, but CellFormatting recomputes the shown
        /// icon on each format. Adding the same instance twice repeats its key, so the duplicate is
        /// rejected with a ConstraintException.
        /// </summary>
        public void AddItem(CustomListItemEx item) {
            DataRow row = listItemsDataTable.NewRow();
            row[ColumnTypeEnum.IconColumn.ToString()] = item.Icon ?? ItemsIcon;
            row[ColumnTypeEnum.ListItem1.ToString()] = item;
            row[ColumnTypeEnum.Key.ToString()] = item.GetHashCode();
            listItemsDataTable.Rows.Add(row);
        }
        /// <summary>
        /// Chooses the row to select before removing: the next row if there is one, otherwise the
        /// previous one, otherwise none. For rows 0..2, removing row 0 picks old row 1, which
        /// IndexOf then finds at its new index 0. The table index is applied to the grid's rows,
        /// which relies on both showing the same order. An item that is not found changes nothing.
        /// </summary>
        public void RemoveItem(CustomListItemEx item) {
            DataRow row = listItemsDataTable.Rows.Find(item.GetHashCode());
            DataRow selectedrow = null;
            if (row != null) {
                int index = listItemsDataTable.Rows.IndexOf(row);
                if (listItemsDataTable.Rows.Count > 1) {

                    if (listItemsDataTable.Rows.Count - 1 > index) {
                        selectedrow = listItemsDataTable.Rows[index + 1];
                    } else if (index != 0) {
                        selectedrow = listItemsDataTable.Rows[index - 1];
                    }
                }

                listItemsDataTable.Rows.Remove(row);

                if (selectedrow != null) {
                    int selectedindex = listItemsDataTable.Rows.IndexOf(selectedrow);
                    this.dataGridView.Rows[selectedindex].Selected = true;
                }
            }
        }
        public List<CustomListItemEx> Items {
            get {
                List<CustomListItemEx> items = new List<CustomListItemEx>();
                foreach (DataRow row in listItemsDataTable.Rows) {
                    items.Add((CustomListItemEx)row[ColumnTypeEnum.ListItem1.ToString()]);
                }
                return items;
            }
        }
        public Image ItemsIcon {
            get {
                return itemsIcon;
            }
            set {
                itemsIcon = value;
            }
        }
        /// <summary>
        /// The setter changes ReadOnly and EditMode together, while the getter looks only at
        /// EditMode.
        /// </summary>
        public bool AllowEdit {
            get {
                return dataGridView.EditMode != DataGridViewEditMode.EditProgrammatically;
            }
            set {
                this.dataGridView.ReadOnly = !value;
                this.dataGridView.EditMode = value ?
                    DataGridViewEditMode.EditOnKeystrokeOrF2 :
                    DataGridViewEditMode.EditProgrammatically;
            }
        }
        /// <summary>
        /// The getter returns the item in the first entry of SelectedRows, or null. The setter
        /// compares items by their ToString text, selects every matching row and deselects the
        /// rest, so null clears the selection.
        /// </summary>
        public CustomListItemEx SelectedItem {
            get {
                if (dataGridView.SelectedRows.Count > 0) {
                    DataGridViewRow selectedrow = dataGridView.SelectedRows[0];
                    if (selectedrow != null) {
                        return (CustomListItemEx)selectedrow.Cells[1].Value;
                    }
                }
                return null;
            }
            set {
                foreach (DataGridViewRow row in dataGridView.Rows) {
                    if (value != null && row.Cells[1].Value.ToString() == value.ToString()) {
                        row.Selected = true;
                    } else {
                        row.Selected = false;
                    }
                }
            }
        }
        /// <summary>
        /// Returns null, not an empty list, when no row is selected.
        /// </summary>
        public List<CustomListItemEx> SelectedItems {
            get {
                if (this.dataGridView.SelectedRows.Count > 0) {
                    List<CustomListItemEx> itemlist = new List<CustomListItemEx>();
                    foreach (DataGridViewRow row in dataGridView.SelectedRows) {
                        itemlist.Add((CustomListItemEx)row.Cells[1].Value);
                    }
                    return itemlist;
                }
                return null;
            }
        }
        /// <summary>
        /// The setter marks one row selected without deselecting any others, and ignores indexes
        /// outside 0 to RowCount - 1.
        /// </summary>
        public int SelectedItemIndex {
            get {
                if (dataGridView.SelectedRows.Count > 0) {
                    return dataGridView.SelectedRows[0].Index;
                }
                return -1;
            }
            set {
                if (value >= 0 && value < dataGridView.RowCount) {
                    dataGridView.Rows[value].Selected = true;
                }
            }
        }
        /// <summary>
        /// Fires only when there are subscribers and the item differs by reference from the last
        /// one reported. A SelectionChanged that leaves the same item first in SelectedRows raises
        /// nothing.
        /// </summary>
        protected void onSelectedItemChanged(CustomListItemEx item) {
            if (SelectedItemChangedEvent != null &&
                item != previouslySelectedItem) {
                this.previouslySelectedItem = item;
                SelectedItemChangedEvent(this,
                    new EventArgs<CustomListItemEx>(item));
            }
        }
        protected void onItemDoubleClick(CustomListItemEx item) {
            if (ItemDoubleClickEvent != null) {
                ItemDoubleClickEvent(this,
                    new EventArgs<CustomListItemEx>(item));
            }
        }
        /// <summary>
        /// Clears the selection first, because setting Selected on a row does not deselect the
        /// other rows.
        /// </summary>
        internal void SelectFirstItem() {
            DeselectAll();
            if (this.dataGridView.Rows.Count > 0) {
                dataGridView.Rows[0].Selected = true;
            }
        }
        internal void DeselectAll() {
            foreach (DataGridViewRow row in dataGridView.Rows) {
                row.Selected = false;
            }
        }
        internal void Clear() {
            // Drops the grid's current cell before the bound rows are removed, so the grid keeps
            // no current position in a removed row.
            dataGridView.CurrentCell = null;
            listItemsDataTable.Rows.Clear();
        }
        private void onItemEdited(CustomListItemEx selectedItem, string afterEditValue) {
            if (ItemEditedEvent != null) {
                ItemEditedEvent(this, new EventArgs<CustomListItemEx, string>(selectedItem, afterEditValue));
            }
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e) {
            onSelectedItemChanged(this.SelectedItem);
        }
        /// <summary>
        /// Reads the typed text first, then writes the saved item back into the item cell before
        /// raising ItemEdited. This keeps the casts in Items, SelectedItem and CellFormatting
        /// valid. The item itself is left as it was.
        /// </summary>
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            string afterEditValue = this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            this.dataGridView.Rows[e.RowIndex].Cells[1].Value = this.currentEditedCellValue;
            onItemEdited(this.currentEditedCellValue, afterEditValue);
        }
        private void dataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            onItemDoubleClick(this.SelectedItem);
        }
        /// <summary>
        /// Column 0 shows the item's own icon, then ItemsIcon, and otherwise the stored value.
        /// Column 1 gets the item's non-empty ToolTip, read from the table row at the same index.
        /// Any exception, such as a failed cast, is only written to trace.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            try {
                if (e.ColumnIndex == 0) {
                    Image icon = ((CustomListItemEx)this.dataGridView.Rows[e.RowIndex].Cells[1].Value).Icon;
                    if (icon != null) {
                        e.Value = icon;
                    } else if (ItemsIcon != null) {
                        e.Value = ItemsIcon;
                    }
                    e.FormattingApplied = true;
                } else if (e.ColumnIndex == 1) {
                    string tooltip = ((CustomListItemEx)this.listItemsDataTable.Rows[e.RowIndex][e.ColumnIndex]).ToolTip;
                    System.Diagnostics.Trace.WriteLine(tooltip);
                    if (!string.IsNullOrEmpty(tooltip)) {
                        this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = tooltip;
                    }
                }
            } catch (Exception) {
                System.Diagnostics.Trace.WriteLine(@"Formatting Exception");
            }
        }
        /// <summary>
        /// Saves the item before the editor replaces the cell value, for CellEndEdit to restore.
        /// </summary>
        private void dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            currentEditedCellValue = (CustomListItemEx)this.dataGridView.Rows[e.RowIndex].Cells[1].Value;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Icon = new System.Windows.Forms.DataGridViewImageColumn();
            this.Item1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KeyCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.ColumnHeadersVisible = false;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Icon,
            this.Item1,
            this.KeyCol});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(378, 215);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_CellBeginEdit);
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDoubleClick);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // Icon
            // 
            this.Icon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Icon.DataPropertyName = "IconColumn";
            this.Icon.HeaderText = "";
            this.Icon.Name = "Icon";
            this.Icon.Width = 5;
            // 
            // Item1
            // 
            this.Item1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Item1.DataPropertyName = "ListItem1";
            this.Item1.HeaderText = "";
            this.Item1.Name = "Item1";
            // 
            // KeyCol
            // 
            this.KeyCol.DataPropertyName = "Key";
            this.KeyCol.HeaderText = "Key";
            this.KeyCol.Name = "KeyCol";
            this.KeyCol.Visible = false;
            // 
            // CustomListBoxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Name = "CustomListBoxUserControl";
            this.Size = new System.Drawing.Size(378, 215);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Holds the tooltip and icon for one list entry. As declared, it overrides neither GetHashCode
    /// nor ToString, so the list key is the default per-instance hash.
    /// </summary>
    public class CustomListItemEx {
        public string ToolTip { get; set; }
        public Image Icon { get; set; }
    }
}
