/*
 * Lists the certificates a page at a time in a read-only grid bound to CertificateListAction.List.
 * One CertificateListAction holds the filter and search criteria, the page scroller and the model
 * being edited, and it is shared with FrmSearch and FrmEditor. Toolbar commands take the selected
 * row and either open the editor in a numbered mode, change the certificate's status, attach a
 * file or export to Excel. After each change RefreshList reads the page again, using the user's
 * current page size and font.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using fastReport = FastReport;
using JalvaTor.EAV.action;
using JalvaTor.EAV.Forms.editor;
using JalvaTor.EAV.Forms.messages;
using JalvaTor.EAV.manager;
using JalvaTor.EAV.models;
using JalvaTor.Framework.exception;
using JalvaTor.Framework.service;

namespace JalvaTor.EAV.Forms.certificate
{
    /// <summary>
    /// The certificates of the current workstation, a page at a time, with the commands on them.
    /// </summary>
    public class FrmCertificates : Form
    {
        /// <summary>
        /// The one action behind this list: the filter combo, the search dialog, the page buttons
        /// and every editor opened from here all change this same object, so criteria set in one
        /// place stay in force for the others.
        /// </summary>
        private readonly CertificateListAction currentAction = new CertificateListAction();
        private ToolStrip tsMain;
        private ToolStrip tsPages;
        private ToolStripComboBox cbFilter;
        private DataGridView dgvCertificates;
        private ToolStripLabel lbPage;

        /// <summary>
        /// The list's criteria, which FrmSearch reads and writes.
        /// </summary>
        public CertificateListAction CurrentAction
        {
            get { return currentAction; }
        }

        public FrmCertificates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Buttons are appended in the order they are created, so the toolbar order follows the
        /// order of calls in InitializeComponent.
        /// </summary>
        private ToolStripButton AddButton(string text, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Click += click;
            this.tsMain.Items.Add(button);
            return button;
        }

        private void AddColumn(string property, string header, int width)
        {
            // The column Name is set to the property name so that CellFormatting can find the
            // Status column by name; because AutoGenerateColumns is off, only the columns added
            // here appear.
            this.dgvCertificates.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, Name = property, HeaderText = header, Width = width });
        }

        /// <summary>
        /// The filter combo gets SelectedIndex 0 before its handler is attached, so building the
        /// form causes no refresh; the first read happens on Load. The grid is added with Dock Fill
        /// before the toolbars, so it takes only the space they leave. The editor buttons pass
        /// modes 0 to 4, and "По шаблону" opens its template copy in mode 0 as a new certificate.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsMain = new ToolStrip { Name = "tsMain", GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
            this.dgvCertificates = new DataGridView
            {
                Name = "dgvCertificates", Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            AddColumn("ReferenceNo", "Номер сертификата", 130);
            AddColumn("BlankNo", "Номер бланка", 90);
            AddColumn("CertificateTypeStr", "Форма", 60);
            AddColumn("Status", "Статус", 140);
            AddColumn("Sender", "Экспортёр", 220);
            AddColumn("Recipient", "Импортёр", 220);
            AddColumn("Created", "Создан", 130);
            AddColumn("Modified", "Изменён", 130);
            AddColumn("Expert", "Эксперт", 130);
            AddColumn("FileName", "Прикреплённый файл", 150);
            this.dgvCertificates.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvCertificates_CellFormatting);

            AddButton("Поиск", this.btnSearch_Click);
            this.cbFilter = new ToolStripComboBox { Name = "cbFilter", DropDownStyle = ComboBoxStyle.DropDownList };
            this.cbFilter.Items.AddRange(new object[] { "Все", "EAV", "СТ-3" });
            this.cbFilter.SelectedIndex = 0;
            this.cbFilter.SelectedIndexChanged += new EventHandler(this.cbFilter_SelectedIndexChanged);
            this.tsMain.Items.Add(this.cbFilter);
            this.tsMain.Items.Add(new ToolStripSeparator());
            AddButton("Новый EAV", (s, e) => OpenNew("VN", CertificateType.EAV));
            AddButton("Новый СТ-3", (s, e) => OpenNew("IR", CertificateType.CT_3));
            AddButton("По шаблону", (s, e) => OpenSelected(0, c => currentAction.GetNewModelByTemplate(c.Id)));
            AddButton("Редактировать", (s, e) => OpenSelected(1, c => CertificateManager.Instance.findModelById(c.Id)));
            AddButton("Отправить", (s, e) => OpenSelected(2, c => CertificateManager.Instance.findModelById(c.Id)));
            AddButton("Дубликат", (s, e) => OpenSelected(3, c => currentAction.CreateDuplicateCertificate(c.Id, "")));
            AddButton("Просмотр", (s, e) => OpenSelected(4, c => CertificateManager.Instance.findModelById(c.Id)));
            this.tsMain.Items.Add(new ToolStripSeparator());
            AddButton("Выдать", (s, e) => DoAction(CertificateStatus.Issued));
            AddButton("Аннулировать", (s, e) => DoAction(CertificateStatus.Canceled));
            AddButton("Испорчен", (s, e) => DoAction(CertificateStatus.Corrupt));
            AddButton("Выдать ретроспективно", (s, e) => DoAction(CertificateStatus.IssuedReturn));
            this.tsMain.Items.Add(new ToolStripSeparator());
            AddButton("Прикрепить файл", this.btnUploadFile_Click);
            AddButton("В Excel", this.btnExcel_Click);
            AddButton("Обновить", (s, e) => RefreshList());
            this.tsPages = new ToolStrip { Name = "tsPages", GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Bottom };
            this.tsPages.Items.Add("<", null, (s, e) => { currentAction.Scroller.Page--; RefreshList(); });
            this.lbPage = new ToolStripLabel { Name = "lbPage" };
            this.tsPages.Items.Add(this.lbPage);
            this.tsPages.Items.Add(">", null, (s, e) => { currentAction.Scroller.Page++; RefreshList(); });

            this.Controls.Add(this.dgvCertificates);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.tsPages);
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Name = "FrmCertificates";
            this.Text = "Сертификаты";
            this.Load += (s, e) => RefreshList();
        }

        /// <summary>
        /// Reads the current page anew, as many rows as the user's settings ask for.
        /// </summary>
        public void RefreshList()
        {
            // Settings are read again on every refresh, so a page size or font size changed in
            // FrmSettings applies the next time the list is read; a page size of 0 shows the whole
            // list.
            var settings = GlobalContextService.GetCurrentUser().UserSettings;
            currentAction.Scroller.PageSize = settings.ItemCountOnPage;
            this.dgvCertificates.Font = new System.Drawing.Font(this.Font.FontFamily, settings.GridFontSize);
            this.dgvCertificates.DataSource = currentAction.List;
            // Page counts from 0 and is shown from 1: with TotalCount 45 and PageSize 20,
            // PageCount is (45 + 19) / 20 = 3, so the label reads "Стр. 1 из 3, всего 45".
            this.lbPage.Text = String.Format("Стр. {0} из {1}, всего {2}", currentAction.Scroller.Page + 1, currentAction.Scroller.PageCount, currentAction.Scroller.TotalCount);
        }

        private Certificate SelectedCertificate
        {
            // Null when no row is current or when the bound item is not a Certificate; every
            // command checks for this before acting.
            get { return this.dgvCertificates.CurrentRow == null ? null : this.dgvCertificates.CurrentRow.DataBoundItem as Certificate; }
        }

        private void dgvCertificates_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // RowIndex 0 or above skips the header row. The Status cell shows the translated
            // description of the status instead of the raw value, coloured with the certificate's
            // own colour even when the row is selected; FormattingApplied stops the grid from
            // formatting the value again.
            if (this.dgvCertificates.Columns[e.ColumnIndex].Name == "Status" && e.RowIndex >= 0)
            {
                Certificate certificate = (Certificate)this.dgvCertificates.Rows[e.RowIndex].DataBoundItem;
                e.Value = GlobalContextService.GetGlobalResourseManager().GetString(ExtentionCertificateStatus.GetDescription(certificate.CertificateStatus));
                e.CellStyle.ForeColor = certificate.CertificateColor;
                e.CellStyle.SelectionForeColor = certificate.CertificateColor;
                e.FormattingApplied = true;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            FrmSearch f = new FrmSearch();
            f.Owner = this;
            // Mono's ShowDialog makes the active top-level window, the main window, the owner;
            // FrmSearch reads this list from its Owner in Load.
            f.HandleCreated += (s, args) => f.Owner = this;
            // The search dialog only refreshes this list, since the criteria it sets are already
            // in the shared action.
            f.FindCertificates += (s, args) => RefreshList();
            f.ShowDialog();
            f.Dispose();
        }

        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The indexes follow the combo's items: 1 is EAV, 2 is СТ-3, and 0 ("Все") resets the
            // expressions.
            switch (this.cbFilter.SelectedIndex)
            {
                case 1:
                    currentAction.SetEavFilter();
                    break;
                case 2:
                    currentAction.SetCt3Filter();
                    break;
                default:
                    currentAction.resetExpressions();
                    break;
            }
            RefreshList();
        }

        /// <summary>
        /// Opens the editor in a mode: 0 new, 1 edit, 2 send, 3 duplicate, 4 view. The editor
        /// works through this list's action, whose model is the certificate it opens.
        /// </summary>
        private void OpenEditor(uint mode, Certificate certificate)
        {
            // The model is set on the shared action before the editor is built. The editor is
            // modeless, so several can be open at once, each setting the action's model in turn;
            // each of them refreshes the list when its certificate changes.
            currentAction.setModel(certificate);
            FrmEditor editor = new FrmEditor(mode, certificate, this);
            editor.currentAction = currentAction;
            editor.CertificateChanged += (s, e) => RefreshList();
            editor.Show();
        }

        private void OpenNew(string countryCodeFor, CertificateType type)
        {
            try
            {
                // The country codes "VN" and "IR" come from the two "Новый" buttons. Only
                // AppException is caught here and shown by its message key.
                OpenEditor(0, currentAction.GetNewModel(countryCodeFor, type));
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
        }

        /// <summary>
        /// The loader runs only after the selection check. Template and duplicate make a new model
        /// through the action, while edit, send and view read the certificate again by its Id, so
        /// the editor does not work on the grid's row object.
        /// </summary>
        private void OpenSelected(uint mode, Func<Certificate, Certificate> load)
        {
            Certificate selected = SelectedCertificate;
            if (selected == null)
            {
                ErrorMessage.Show("message_warning", "error_certificate_not_selected");
                return;
            }
            try
            {
                OpenEditor(mode, load(selected));
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
        }

        /// <summary>
        /// The certificate's report for the editor's preview.
        /// </summary>
        public fastReport.Report PrepareCertificatePrint(Certificate certificate)
        {
            fastReport.Report report = new fastReport.Report();
            // The layout is an embedded resource, and the names "Certificate" and "Items" given to
            // RegisterData are the data source names that the layout refers to.
            report.Load(typeof(FrmCertificates).Assembly.GetManifestResourceStream("JalvaTor.EAV.reports.Certificate.frx"));
            report.RegisterData(new[] { certificate }, "Certificate");
            report.RegisterData(certificate.Items, "Items");
            return report;
        }

        /// <summary>
        /// Moves the selected certificate to the status, with the current user as the expert.
        /// </summary>
        private void DoAction(CertificateStatus status)
        {
            Certificate certificate = SelectedCertificate;
            if (certificate == null)
            {
                ErrorMessage.Show("message_warning", "error_certificate_not_selected");
                return;
            }
            try
            {
                // The status goes to the action as its int value, along with the current user's
                // login and the workstation.
                currentAction.DoAction(certificate, (int)status, GlobalContextService.GetCurrentUser().Login, GlobalContextService.GetCurrentArm());
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
            // The list is read again whether the action succeeded or failed, so the grid shows the
            // stored state.
            RefreshList();
        }

        private void btnUploadFile_Click(object sender, EventArgs e)
        {
            Certificate certificate = SelectedCertificate;
            if (certificate == null)
            {
                ErrorMessage.Show("message_warning", "error_certificate_not_selected");
                return;
            }
            try
            {
                // The upload dialog is modal and is disposed when it closes; the list is refreshed
                // afterwards even if the upload raised an AppException.
                using (FrmUploadFile f = new FrmUploadFile(certificate) { StartPosition = FormStartPosition.CenterParent })
                    f.ShowDialog(this);
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
            RefreshList();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog { Filter = "XLSX|*.xlsx", FileName = "certificates.xlsx", Title = "Выгрузка списка в Excel" };
            // Cancelling the save dialog leaves without writing anything.
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                ExportToExcel(dlg.FileName);
            }
            catch (Exception ex)
            {
                ErrorMessage.ShowAndLog("error_export_excel", ex);
            }
        }

        /// <summary>
        /// Writes every certificate the criteria find, not only the page shown, with the grid's columns.
        /// </summary>
        private void ExportToExcel(string path)
        {
            IWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("Сертификаты");
            IRow header = sheet.CreateRow(0);
            // Row 0 takes the grid's header texts, so the values below must keep the grid's column
            // order: ten columns and ten values, with Status translated as in the grid.
            for (int c = 0; c < this.dgvCertificates.Columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(this.dgvCertificates.Columns[c].HeaderText);
            }
            int r = 1;
            foreach (Certificate certificate in currentAction.GetListForExcel())
            {
                IRow row = sheet.CreateRow(r++);
                object[] values = { certificate.ReferenceNo, certificate.BlankNo, certificate.CertificateTypeStr,
                    GlobalContextService.GetGlobalResourseManager().GetString(ExtentionCertificateStatus.GetDescription(certificate.CertificateStatus)),
                    certificate.Sender, certificate.Recipient, certificate.Created, certificate.Modified, certificate.Expert, certificate.FileName };
                for (int c = 0; c < values.Length; c++)
                {
                    // A null value becomes an empty cell; every other value is written as its
                    // ToString text.
                    row.CreateCell(c).SetCellValue(values[c] == null ? "" : values[c].ToString());
                }
            }
            // The file is created only after every row is built, so a failed query writes no file;
            // File.Create overwrites an existing file of the same name.
            using (FileStream stream = File.Create(path))
            {
                workbook.Write(stream);
            }
        }
    }
}
