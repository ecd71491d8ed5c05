/*
 * Drives the certificate list and editor forms the way a user would and then checks what was
 * stored. The list form is created and shown for each test. Commands are pressed by their toolbar
 * text, boxes are typed into through their data bindings, and goods rows are worked through each
 * row's context menu. Ui.Messages runs an action and collects the texts of the message boxes it
 * raised, and may hand dialogs to a callback that closes them. Some private editor members are
 * reached by reflection. Dispose closes any editors still open and then the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using JalvaTor.EAV.Forms.certificate;
using JalvaTor.EAV.Forms.controls;
using JalvaTor.EAV.Forms.editor;
using JalvaTor.EAV.Forms.reference;
using JalvaTor.EAV.manager;
using JalvaTor.EAV.models;
using JalvaTor.Framework.manager;
using Xunit;

namespace JalvaTor.Tests {

    [Collection("db")]
    public class EditorFormTests : CertificateTestBase, IDisposable {

        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own list form.
        /// </summary>
        private readonly FrmCertificates list = new FrmCertificates();

        public EditorFormTests() {
            list.Show();
        }

        public void Dispose() {
            // The open forms are copied to a list first, because disposing an editor removes it
            // from Application.OpenForms during the loop.
            foreach (FrmEditor editor in Application.OpenForms.OfType<FrmEditor>().ToList()) {
                editor.Dispose();
            }
            list.Dispose();
        }

        /// <summary>
        /// Presses a command of the list, on the row of the certificate when one is given, and
        /// returns the editor it opened.
        /// </summary>
        private FrmEditor Open(string command, Certificate row = null) {
            DataGridView grid = Ui.Find<DataGridView>(list, "dgvCertificates");
            if (row != null) {
                // Picks the grid row whose bound certificate has this Id. Single throws if the row
                // is missing, so certificates saved outside the form need RefreshList first.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Certificate)r.DataBoundItem).Id == row.Id).Cells[0];
            }
            // Single throws if no toolbar item, or more than one, has this text.
            Ui.Find<ToolStrip>(list, "tsMain").Items.Cast<ToolStripItem>().Single(i => i.Text == command).PerformClick();
            // The editor just opened is the last FrmEditor in the open forms.
            return Application.OpenForms.OfType<FrmEditor>().Last();
        }

        /// <summary>
        /// Types into a box and leaves it, which writes the value into the certificate.
        /// </summary>
        private static void Type(FrmEditor editor, string box, string text) {
            Control control = Ui.Find<Control>(editor, box);
            control.Text = text;
            // WriteValue pushes the text through the binding right away, as leaving the box would.
            control.DataBindings["Text"].WriteValue();
        }

        private static CertificateItemString[] Rows(FrmEditor editor) {
            // Rows come back in the panel's control order, which the row tests rely on as the
            // order on screen.
            return Ui.Find<TableLayoutPanel>(editor, "tlpTable_1").Controls.OfType<CertificateItemString>().ToArray();
        }

        private static void Goods(CertificateItemString row, string column, string text) {
            // Only the text is set here. The stored titles and counts in the row test show that
            // the save picks it up.
            Ui.Find<RichTextBox>(row, "tb" + column).Text = text;
        }

        private static void Menu(CertificateItemString row, string item) {
            // The row commands live on the context menu of the row's title box.
            Ui.Find<RichTextBox>(row, "tbTitle").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
        }

        private static string[] Save(FrmEditor editor) {
            // An empty result means the save raised no message box.
            return Ui.Messages(() => Ui.Find<ToolStrip>(editor, "tsMain").Items["btnSave"].PerformClick()).ToArray();
        }

        /// <summary>
        /// Fills the fields the validation test shows to be required, plus the first goods title.
        /// </summary>
        private void FillRequired(FrmEditor editor, string sender, string title) {
            Type(editor, "tbSender", sender);
            Type(editor, "tbRecipient", "Importer Co");
            Type(editor, "tbBelmevelCity", "Moscow");
            Type(editor, "tbDeclaratorCity", "Moscow");
            Goods(Rows(editor)[0], "Title", title);
        }

        private static Certificate Stored(string sender) {
            // Looks the certificate up among those of the current workstation. Single fails if the
            // sender is missing or repeated.
            return CertificateManager.Instance.GetListForUploadInFile(JalvaTor.Framework.service.GlobalContextService.GetCurrentArm()).Single(c => c.Sender == sender);
        }

        [Fact]
        public void NewEavAndCt3_AreSavedThroughTheEditor() {
            // With this setting on, saving also counts blanks, as the Eav_LastBlankNr of 1 after
            // one save shows.
            arm.ArmSettings.SetBool("ReferBlankNr", true);
            FrmEditor eav = Open("Новый EAV");
            Assert.Equal("EAV. Новый сертификат.", eav.Text);
            FillRequired(eav, "Alpha Ltd", "Green tea");
            Assert.Empty(Save(eav));
            Assert.True(eav.IsDisposed);
            Certificate stored = Stored("Alpha Ltd");
            // The first EAV number is the range start 100, after VN, the year digit and 007.
            Assert.Equal("VN" + year + "007000100", stored.ReferenceNo);
            Assert.Equal(new[] { "Green tea" }, stored.Items.Select(i => i.Title).ToArray());
            // A newly created certificate has no Modified date; the edit test shows that saving an
            // edit sets it.
            Assert.Null(stored.Modified);
            Assert.Equal(1, ArmManager.Instance.findModelById(arm.Id).ArmSettings.GetInt("Eav_LastBlankNr"));

            FrmEditor ct3 = Open("Новый СТ-3");
            Assert.Equal("СТ-3. Новый сертификат.", ct3.Text);
            FillRequired(ct3, "Beta Ltd", "Rice");
            Assert.Empty(Save(ct3));
            // CT-3 numbers come from their own range and start at 500.
            Assert.Equal("IR" + year + "007000500", Stored("Beta Ltd").ReferenceNo);
            // The list grid shows both new certificates without a RefreshList call.
            Assert.Equal(2, Ui.Find<DataGridView>(list, "dgvCertificates").Rows.Count);
        }

        [Fact]
        public void EmptyRequiredField_StopsTheSaveWithTheErrorBesideIt() {
            FrmEditor editor = Open("Новый EAV");
            // The sender and the goods title are left empty, while the other required boxes are
            // filled.
            FillRequired(editor, "", "");
            // The save shows one general message, and the detail goes to the error beside each
            // box.
            Assert.Equal(new[] { "Не все данные заполнены правильно" }, Save(editor));
            // The error provider is a private field, so it is read by reflection.
            System.Windows.Forms.ErrorProvider errors = (System.Windows.Forms.ErrorProvider)typeof(FrmEditor).GetField("m_ErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
            Assert.Equal("Exporter обязательное поле, не должно превышать 1500 знаков.", errors.GetError(Ui.Find<Control>(editor, "tbSender")));
            // A filled box carries an empty error string.
            Assert.Equal("", errors.GetError(Ui.Find<Control>(editor, "tbRecipient")));
            Assert.False(editor.IsDisposed);
            // The failed save wrote nothing to the database.
            Assert.Empty(CertificateManager.Instance.GetListForUploadInFile(arm));

            Type(editor, "tbSender", "Alpha Ltd");
            // The sender is now valid and its error is cleared, but the empty goods title still
            // stops the save.
            Assert.Equal(new[] { "Не все данные заполнены правильно" }, Save(editor));
            Assert.Equal("", errors.GetError(Ui.Find<Control>(editor, "tbSender")));
            Goods(Rows(editor)[0], "Title", "Tea");
            Assert.Empty(Save(editor));
            // The model's indexer validates a property on its own; "VN6" is too short for the
            // number.
            Assert.Equal("Поле номер сертификата должно содержать 6 знаков.", new Certificate { ReferenceNo = "VN6" }["ReferenceNo"]);
        }

        [Fact]
        public void GoodsRows_AreAddedInsertedDeletedAndFilledDown() {
            FrmEditor editor = Open("Новый EAV");
            FillRequired(editor, "Alpha Ltd", "Tea");
            Goods(Rows(editor)[0], "PackageCount", "5 boxes");
            // Trace: row 0 is Tea. Adding a row appends row 1, typed as Coffee. Inserting at row 1
            // puts Sugar there and moves Coffee to row 2.
            Menu(Rows(editor)[0], "Добавить строку");
            Goods(Rows(editor)[1], "Title", "Coffee");
            Menu(Rows(editor)[1], "Вставить строку");
            Goods(Rows(editor)[1], "Title", "Sugar");
            // Fill-down copies row 0's package count into every row below it, giving all three
            // rows "5 boxes".
            Menu(Rows(editor)[0], "Заполнить количество мест вниз");
            Assert.Equal(new[] { "5 boxes", "5 boxes", "5 boxes" }, Rows(editor).Select(r => Ui.Find<RichTextBox>(r, "tbPackageCount").Text).ToArray());
            // Deletes row 2, Coffee, which leaves Tea and Sugar.
            Menu(Rows(editor)[2], "Удалить строку");
            Menu(Rows(editor)[0], "Шрифт 12");
            // The font picked on row 0 also applies to row 1, so it affects every row. It is
            // stored once as FSize6 "12".
            Assert.Equal(12f, Ui.Find<RichTextBox>(Rows(editor)[1], "tbTitle").Font.Size);

            Assert.Empty(Save(editor));
            Certificate stored = Stored("Alpha Ltd");
            Assert.Equal(new[] { "Tea", "Sugar" }, stored.Items.Select(i => i.Title).ToArray());
            Assert.Equal(new[] { "5 boxes", "5 boxes" }, stored.Items.Select(i => i.PackageCount).ToArray());
            Assert.Equal("12", stored.FSize6);
        }

        [Fact]
        public void EditSendAndView_OpenTheStoredCertificate() {
            Certificate saved = Save(CertificateType.EAV, "Alpha Ltd", "Tea");
            // The certificate was saved through the action, so the grid must be refreshed before
            // its row can be selected.
            list.RefreshList();
            FrmEditor edit = Open("Редактировать", saved);
            Assert.Equal("EAV. Редактирование сертификата.", edit.Text);
            Assert.Equal("Alpha Ltd", Ui.Find<RichTextBox>(edit, "tbSender").Text);
            Type(edit, "tbTransport", "By truck");
            Assert.Empty(Save(edit));
            Certificate stored = CertificateManager.Instance.findModelById(saved.Id);
            Assert.Equal("By truck", stored.Transport);
            // Saving an edit sets Modified.
            Assert.NotNull(stored.Modified);

            FrmEditor send = Open("Отправить", saved);
            // The send command opens the stored certificate with its boxes still editable, and its
            // save stores changes.
            Assert.True(Ui.Find<RichTextBox>(send, "tbSender").Enabled);
            Type(send, "tbRecipient", "Importer 2");
            Assert.Empty(Save(send));
            Assert.Equal("Importer 2", CertificateManager.Instance.findModelById(saved.Id).Recipient);

            FrmEditor view = Open("Просмотр", saved);
            Assert.Equal("By truck", Ui.Find<RichTextBox>(view, "tbTransport").Text);
            // In view mode the number, date and text boxes are disabled and the Excel button is
            // hidden.
            Assert.False(Ui.Find<RichTextBox>(view, "tbSender").Enabled);
            Assert.False(Ui.Find<MaskedTextBox>(view, "tbRefNoNr").Enabled);
            Assert.False(Ui.Find<DateTimePicker>(view, "dtIssued").Enabled);
            Assert.False(Ui.Find<ToolStrip>(view, "tsMain").Items["btnExcel"].Visible);
        }

        [Fact]
        public void Save_StoresTheTextTypedLastInTheFocusedBox() {
            Certificate saved = Save(CertificateType.EAV, "Alpha Ltd", "Tea");
            list.RefreshList();
            FrmEditor edit = Open("Редактировать", saved);
            RichTextBox transport = Ui.Find<RichTextBox>(edit, "tbTransport");
            // Focus returns true only if the box really took focus, which the point of this test
            // requires.
            Assert.True(transport.Focus());
            // Typed, the box not left: only the save can write it.
            transport.Text = "By truck";
            Assert.Empty(Save(edit));
            Assert.Equal("By truck", CertificateManager.Instance.findModelById(saved.Id).Transport);
        }

        [Fact]
        public void Duplicate_IsSavedAndMarksTheOriginal() {
            // This CT-3 original takes number 500.
            Certificate original = Save(CertificateType.CT_3, "Alpha Ltd", "Tea", "Rice");
            list.RefreshList();
            FrmEditor duplicate = Open("Дубликат", original);
            // The duplicate's number is built from the two masked boxes with the year digit and
            // 007 between them. It gets the next number, 501.
            Assert.Equal("IR" + year + "007000501", Ui.Find<MaskedTextBox>(duplicate, "tbRefNoCountryFor").Text + year + "007" + Ui.Find<MaskedTextBox>(duplicate, "tbRefNoNr").Text);
            // Adds a row after Rice, so Sugar becomes the third row.
            Menu(Rows(duplicate)[1], "Добавить строку");
            Goods(Rows(duplicate)[2], "Title", "Sugar");
            Assert.Empty(Save(duplicate));
            Certificate copy = CertificateManager.Instance.GetCertificateByRefNo("IR" + year + "007000501");
            Assert.Equal(original.ReferenceNo, copy.DuplicateFor);
            Assert.Equal(new[] { "Tea", "Rice", "Sugar" }, copy.Items.Select(i => i.Title).ToArray());
            // The link runs both ways: the copy names the original, and the original names the
            // copy.
            Assert.Equal(copy.ReferenceNo, CertificateManager.Instance.findModelById(original.Id).HasDuplicate);
        }

        [Fact]
        public void ExcelImport_FillsTheEditorAndIsSaved() {
            FrmEditor editor = Open("Новый СТ-3");
            // The shared workbook puts an import with two goods rows, a green tea line and a
            // 20001-character title, into the editor.
            string file = ExcelImportTests.Workbook(new XSSFWorkbook(), "editor.xlsx", "RUSSIAN FEDERATION");
            // btnExcel_Click after its file dialog.
            editor.currentCertificate = editor.currentAction.ImportCertificateFromExcel(file, editor.currentCertificate);
            // Calls the editor's private refresh method so the form shows the imported
            // certificate.
            typeof(FrmEditor).GetMethod("RefreshFormAfterImport", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, null);
            Assert.Equal("Exporter LLC", Ui.Find<RichTextBox>(editor, "tbSender").Text);
            Assert.Equal(2, Rows(editor).Length);
            // Removes the oversized second row, which leaves Green tea as the only stored title.
            Menu(Rows(editor)[1], "Удалить строку");
            // The workbook does not fill this required box.
            Type(editor, "tbBelmevelCity", "Moscow");
            Assert.Empty(Save(editor));
            Assert.Equal(new[] { "Green tea" }, Stored("Exporter LLC").Items.Select(i => i.Title).ToArray());
        }

        [Fact]
        public void SimDownload_FillsTheEditorFromTheStandIn() {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder until a parent holds the documents folder the server
            // is started with.
            while (!Directory.Exists(Path.Combine(folder, "stubs", "SimServer", "documents"))) {
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            // As start.sh runs it, in a process of its own, at the test's SimServerUrl.
            Process server = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(SimServer.Program).Assembly.Location + "\" http://127.0.0.1:8086/sim/ \""
                + Path.Combine(folder, "stubs", "SimServer", "documents") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Reads the server's first output line before any download, so the test waits until
            // the server has started.
            server.StandardOutput.ReadLine();
            try {
                Download(server);
            }
            finally {
                // Kill runs in finally, so the server process ends even when an assertion fails.
                server.Kill();
            }
        }

        private void Download(Process server) {
            FrmEditor editor = Open("Новый СТ-3");
            // Each download clicks the SIM button. The callback catches the connection dialog and
            // posts the number entry and the download click. It closes the dialog only if the
            // download has not already disposed it. The function returns the texts of any message
            // boxes shown.
            Func<string, string[]> download = number => Ui.Messages(() => Ui.Find<ToolStrip>(editor, "tsMain").Items["btnSim"].PerformClick(), form => {
                if (!(form is FrmSimConnection)) return false;
                // After the timer's tick: Mono runs no tick inside another, so no message box would close.
                form.BeginInvoke((Action)(() => {
                    Ui.Find<TextBox>(form, "tbDocumentNumber").Text = number;
                    Ui.Find<Button>(form, "btnDownload").PerformClick();
                    if (!form.IsDisposed) form.Close();
                }));
                return true;
            }).ToArray();

            // An unknown number gives exactly one message box.
            Assert.Equal(new[] { "Документ с таким номером и формой не найден в системе SIM." }, download("SIM-0000"));
            Assert.Empty(download("SIM-2026-0001"));
            // Only the start of the sender is checked, because the downloaded text carries more
            // than the name.
            Assert.StartsWith("RUSSKIY CHAI LLC", Ui.Find<RichTextBox>(editor, "tbSender").Text);
            Assert.Equal(new[] { "BLACK TEA, PACKED", "BUCKWHEAT" }, Rows(editor).Select(r => Ui.Find<RichTextBox>(r, "tbTitle").Text).ToArray());
            Type(editor, "tbBelmevelCity", "Moscow");
            // The full sender text is kept so the stored certificate can be found by it.
            string sender = Ui.Find<RichTextBox>(editor, "tbSender").Text;
            Assert.Empty(Save(editor));
            Certificate stored = Stored(sender);
            Assert.Equal(CertificateType.CT_3, stored.CertificateType);
            // The downloaded certificate takes the first CT-3 number, 500.
            Assert.Equal("IR" + year + "007000500", stored.ReferenceNo);
            Assert.Equal(2, stored.Items.Count);
        }

        /// <summary>
        /// Each dialog opened and closed as the user does: the SIM dialog with its error box, a
        /// picker of the editor, then the editor closed, and the search with its picker. Mono's
        /// finalizer lays out the owner of a form it finalizes, whose fonts may be finalized
        /// already; the test host outlives that exception (legacyUnhandledExceptionPolicy), so the
        /// test also checks that no closed dialog is left owning, or owned by, another form.
        /// </summary>
        [Fact]
        public void ClosedDialogs_SurviveTheFinalizer() {
            // Holds every dialog seen, so their owner links can be checked after they close.
            List<Form> dialogs = new List<Form>();
            FrmEditor editor = Open("Новый СТ-3");
            // Nothing listens at the test's SimServerUrl, so the SIM dialog shows its error box.
            Assert.Single(Ui.Messages(Ui.Find<ToolStrip>(editor, "tsMain").Items["btnSim"].PerformClick, form => {
                if (!(form is FrmSimConnection)) return false;
                dialogs.Add(form);
                form.BeginInvoke((Action)(() => {
                    Ui.Find<Button>(form, "btnDownload").PerformClick();
                    form.Close();
                }));
                return true;
            }));
            // Closes the exporter picker once it has opened. It is reused for the picker the
            // search form opens.
            Func<Form, bool> closePicker = form => {
                if (!(form is FrmContragents)) return false;
                dialogs.Add(form);
                form.BeginInvoke((Action)form.Close);
                return true;
            };
            // The menu's first item chooses the exporter.
            Ui.Messages(Ui.Find<RichTextBox>(editor, "tbSender").ContextMenuStrip.Items[0].PerformClick, closePicker);
            editor.Close();

            // Any form other than the search dialog is handed to closePicker, which catches the
            // picker that btnChooseSender opens.
            Ui.Messages(Ui.Find<ToolStrip>(list, "tsMain").Items.Cast<ToolStripItem>().Single(i => i.Text == "Поиск").PerformClick, form => {
                if (!(form is FrmSearch)) return closePicker(form);
                dialogs.Add(form);
                form.BeginInvoke((Action)(() => {
                    Ui.Find<Button>(form, "btnChooseSender").PerformClick();
                    form.Close();
                }));
                return true;
            });
            // Four dialogs: the SIM dialog, the editor's picker, the search and its picker.
            Assert.Equal(4, dialogs.Count);
            Assert.All(dialogs, d => Assert.True(d.Owner == null && d.OwnedForms.Length == 0, d.Name));
            // The list's references are dropped so the dialogs can be collected and finalized.
            dialogs.Clear();
            // Several rounds of collecting and waiting let finalizers run for objects that become
            // collectable only after earlier rounds.
            for (int i = 0; i < 3; i++) {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        [Fact]
        public void PreviewTab_RendersTheCertificate() {
            Certificate saved = Save(CertificateType.EAV, "Alpha Ltd", "Tea");
            list.RefreshList();
            FrmEditor view = Open("Просмотр", saved);
            // The second tab holds the preview.
            Ui.Find<TabControl>(view, "tabControl1").SelectedIndex = 1;
            var lines = Ui.Find<FastReport.Preview.PreviewControl>(view, "previewControl1").Lines;
            // Each entry pairs a rendered line with a number. The exporter line must start with
            // "1. ", end with the sender and carry 10.
            Assert.Contains(lines, l => l.Key.EndsWith(": Alpha Ltd") && l.Key.StartsWith("1. ") && l.Value == 10f);
            Assert.Contains(lines, l => l.Key.Contains("| Tea |"));
            // The preview shows the certificate's stored reference number.
            Assert.Contains(lines, l => l.Key.Contains("No. " + saved.ReferenceNo));
        }
    }
}
