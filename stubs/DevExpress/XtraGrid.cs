// Stand-in for DevExpress XtraGrid and XtraLayout (not available here): GridControl is a read-only
// DataGridView that shows its DataSource with the columns of its MainView (a LayoutView); a column
// whose editor is a button editor shows that button, and a click raises the editor's ButtonClick.
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        /// <summary>
        /// Unlike the DevExpress GridControl, this one is a read-only DataGridView with plain rows
        /// instead of cards; a LayoutView only supplies its columns and add/delete options.
        /// </summary>
        public GridControl()
        {
            AutoGenerateColumns = false;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            CellContentClick += (s, e) =>
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
                if (Columns[e.ColumnIndex].Tag is RepositoryItemButtonEdit editor && editor.Buttons.Count > 0)
                {
                    CurrentCell = this[e.ColumnIndex, e.RowIndex];
                    editor.OnButtonClick(editor.Buttons[0]);
                }
            };
        }

        private bool colunasMontadas;

        public BaseView MainView { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public new object DataSource
        {
            get => base.DataSource;
            set { MontarColunas(); base.DataSource = value; }
        }

        private void MontarColunas()
        {
            // Columns are built once, on the first DataSource assignment while MainView is a
            // LayoutView, so later changes to the view's columns are not picked up, unlike
            // DevExpress, where the grid follows its view.
            if (colunasMontadas || !(MainView is LayoutView view)) return;
            colunasMontadas = true;
            AllowUserToAddRows = view.OptionsBehavior.AllowAddRows == DefaultBoolean.True;
            AllowUserToDeleteRows = view.OptionsBehavior.AllowDeleteRows == DefaultBoolean.True;
            foreach (LayoutViewColumn c in view.Columns)
            {
                DataGridViewColumn coluna;
                // Only the editor's first button is shown and can be clicked, whereas DevExpress
                // shows every button in the collection.
                if (c.ColumnEdit is RepositoryItemButtonEdit editor && editor.Buttons.Count > 0)
                    coluna = new DataGridViewButtonColumn { Text = editor.Buttons[0].Caption, UseColumnTextForButtonValue = true, Tag = editor };
                else
                    coluna = new DataGridViewTextBoxColumn { DataPropertyName = c.FieldName };
                coluna.Name = c.Name ?? c.FieldName;
                coluna.HeaderText = c.Caption ?? "";
                if (!string.IsNullOrEmpty(c.DisplayFormat.FormatString)) coluna.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                if (c.AppearanceCell.Options.UseFont) coluna.DefaultCellStyle.Font = c.AppearanceCell.Font;
                if (c.ColumnEdit is RepositoryItemMemoEdit) coluna.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                Columns.Add(coluna);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class OptionsColumnEditForm
    {
        public int RowSpan { get; set; } = 1;
    }

    public class LayoutViewColumn
    {
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public LayoutViewField LayoutViewField { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnEditForm OptionsEditForm { get; } = new OptionsColumnEditForm();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public RepositoryItem ColumnEdit { get; set; }
    }

    public class LayoutViewColumnCollection : Collection<LayoutViewColumn>
    {
        public void AddRange(LayoutViewColumn[] columns) { foreach (var c in columns) Add(c); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum LayoutCardArrangeRule { ShowWholeCards, AllowPartialCards }
    public enum LayoutViewMode { SingleRecord, Row, Column }

    public class LayoutViewOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class LayoutViewOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class LayoutViewOptionsMultiRecordMode
    {
        public bool StretchCardToViewWidth { get; set; }
    }

    public class LayoutViewOptionsView
    {
        public LayoutCardArrangeRule CardArrangeRule { get; set; }
        public ContentAlignment ContentAlignment { get; set; }
        public DefaultBoolean PartialCardsSimpleScrolling { get; set; }
        public bool ShowCardExpandButton { get; set; } = true;
        public bool ShowHeaderPanel { get; set; } = true;
        public LayoutViewMode ViewMode { get; set; }
    }

    public class LayoutItemCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
    }

    public class LayoutViewCard : BaseLayoutItem
    {
        public GroupElementLocation HeaderButtonsLocation { get; set; }
        public LayoutItemCollection Items { get; } = new LayoutItemCollection();
    }

    public class LayoutViewField : BaseLayoutItem
    {
        public int EditorPreferredWidth { get; set; }
    }

    public class LayoutView : BaseView
    {
        public LayoutViewColumnCollection Columns { get; } = new LayoutViewColumnCollection();
        public GridControl GridControl { get; set; }
        public LayoutViewOptionsBehavior OptionsBehavior { get; } = new LayoutViewOptionsBehavior();
        public LayoutViewOptionsCustomization OptionsCustomization { get; } = new LayoutViewOptionsCustomization();
        public LayoutViewOptionsMultiRecordMode OptionsMultiRecordMode { get; } = new LayoutViewOptionsMultiRecordMode();
        public LayoutViewOptionsView OptionsView { get; } = new LayoutViewOptionsView();
        public LayoutViewCard TemplateCard { get; set; }
        public string ViewCaption { get; set; }

        public int FocusedRowHandle
        {
            get => GridControl?.CurrentRow?.Index ?? -1;
            set
            {
                if (GridControl != null && value >= 0 && value < GridControl.Rows.Count && GridControl.Columns.Count > 0)
                    GridControl.CurrentCell = GridControl.Rows[value].Cells[0];
            }
        }

        public object GetRow(int rowHandle)
        {
            if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.Rows.Count) return null;
            return GridControl.Rows[rowHandle].DataBoundItem ?? (GridControl.DataSource as IList)?[rowHandle];
        }
    }
}
