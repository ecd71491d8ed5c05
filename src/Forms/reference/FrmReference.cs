/*
 * Builds a generic list window over ModelListAction. The grid's columns come from
 * "Property:Header" pairs, and the list is reloaded on Load and on every change of the filter
 * text. It is sorted ascending by the first column's property. A double click on a row, the Choose
 * button or Enter hands the current row's model to ChooseModel subscribers.
 */
using System;
using System.Windows.Forms;
using JalvaTor.EAV.Forms.events;
using JalvaTor.Framework.action;
using JalvaTor.Framework.model;

namespace JalvaTor.EAV.Forms.reference
{
    /// <summary>
    /// A reference list with a filter box on the titles; choosing a row raises ChooseModel and
    /// closes the window.
    /// </summary>
    public class FrmReference<T> : Form where T : AbstractModel, new()
    {
        public delegate void ChooseModelEventHandler(object sender, ChooseEventArgs<T> e);

        public event ChooseModelEventHandler ChooseModel;

        protected readonly ModelListAction<T> action = new ModelListAction<T>();
        private TextBox tbFilter;
        private DataGridView dgvList;
        private Button btnChoose;

        protected FrmReference(string title, params string[] columns)
        {
            InitializeComponent(title, columns);
            // columns[0] must exist; its part before the colon is the sort key.
            action.setSort(columns[0].Split(':')[0], true, true, Framework.util.SortField.Order.ASC);
        }

        /// <summary>
        /// Each column is "Property:Header".
        /// </summary>
        private void InitializeComponent(string title, string[] columns)
        {
            this.tbFilter = new TextBox { Name = "tbFilter", Dock = DockStyle.Top };
            this.tbFilter.TextChanged += (s, e) => this.RefreshList();
            this.dgvList = new DataGridView
            {
                Name = "dgvList", Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (string column in columns)
            {
                string[] parts = column.Split(':');
                this.dgvList.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = parts[0], HeaderText = parts[1], Name = parts[0] });
            }
            this.dgvList.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) this.Choose(); };
            this.btnChoose = new Button { Name = "btnChoose", Text = "Выбрать", Dock = DockStyle.Right, Width = 120 };
            this.btnChoose.Click += (s, e) => this.Choose();
            Button btnCancel = new Button { Name = "btnCancel", Text = "Отмена", Dock = DockStyle.Right, Width = 120, DialogResult = DialogResult.Cancel };
            Panel pnlFooter = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(3) };
            pnlFooter.Controls.Add(this.btnChoose);
            pnlFooter.Controls.Add(btnCancel);
            Label lbFilter = new Label { Text = "Поиск по наименованию", Dock = DockStyle.Top, Height = 22, TextAlign = System.Drawing.ContentAlignment.BottomLeft };

            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.tbFilter);
            this.Controls.Add(lbFilter);
            this.Controls.Add(pnlFooter);
            this.AcceptButton = this.btnChoose;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = title;
            this.Load += (s, e) => this.RefreshList();
        }

        private void RefreshList()
        {
            string filter = this.tbFilter.Text.Trim();
            // A blank filter is passed as null rather than as an empty string.
            action.getExpression("Title").ExpValue = filter.Length == 0 ? null : filter;
            this.dgvList.DataSource = action.List;
        }

        private void Choose()
        {
            if (this.dgvList.CurrentRow == null)
            {
                return;
            }
            if (ChooseModel != null)
            {
                // DataBoundItem is the model object the grid row is bound to.
                ChooseModel(this, new ChooseEventArgs<T>((T)this.dgvList.CurrentRow.DataBoundItem));
            }
            Close();
        }
    }
}
