namespace JalvaTor.EAV.Forms.editor {
    partial class FrmEditor {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditor));
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSim = new System.Windows.Forms.ToolStripButton();
            this.btnExcel = new System.Windows.Forms.ToolStripButton();
            this.bsCertificate = new System.Windows.Forms.BindingSource(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cmsContragent = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_contragent_font8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_contragent_font9 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_contragent_font10 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_contragent_font11 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_contragent_font12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_contragent_cut = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_contragent_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_contragent_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_contragent_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_contragent_selectall = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsEmpty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsMadeIn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mi_choose_madein = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsGrafa13 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mi_grafa13_font8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa13_font9 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa13_font10 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa13_font11 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa13_font12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_grafa13_cut = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa13_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa13_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa13_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa13_selectall = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_grafa13_saveValue = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsGrafa12 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mi_grafa12_font8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa12_font9 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa12_font10 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa12_font11 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa12_font12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_grafa12_cut = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa12_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa12_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa12_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_grafa12_selectall = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_grafa12_saveValue = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.previewControl1 = new FastReport.Preview.PreviewControl();
            this.panel1 = new JalvaTor.EAV.Forms.controls.ScrollablePanel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpGrafa14 = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa14_2 = new System.Windows.Forms.Label();
            this.rtbFileComment = new System.Windows.Forms.RichTextBox();
            this.lbGrafa14_1 = new System.Windows.Forms.Label();
            this.tlpGrafa13_1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDeleteFile = new System.Windows.Forms.Button();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.btnUploadFile1 = new System.Windows.Forms.Button();
            this.tlpGrafa4 = new System.Windows.Forms.TableLayoutPanel();
            this.tlpGrafa4_1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa4_nameOfCountry2 = new System.Windows.Forms.Label();
            this.tlpGrafa4_1_1 = new System.Windows.Forms.TableLayoutPanel();
            this.tbRefNoCountryFor = new System.Windows.Forms.MaskedTextBox();
            this.tbRefNoNr = new System.Windows.Forms.MaskedTextBox();
            this.tbRefNoBelmevelNr = new System.Windows.Forms.MaskedTextBox();
            this.lbGrafa4_nr = new System.Windows.Forms.Label();
            this.tbRefNoYNr = new System.Windows.Forms.MaskedTextBox();
            this.tbBlankNr = new System.Windows.Forms.MaskedTextBox();
            this.lbGrafa4_2 = new System.Windows.Forms.Label();
            this.tlpGrafa4_2 = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa4_IssuedIn = new System.Windows.Forms.Label();
            this.tbIssuedCountry = new System.Windows.Forms.MaskedTextBox();
            this.lbGrafa4_nameOfCountry1 = new System.Windows.Forms.Label();
            this.tlpGrafa4_3 = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa4_forCountry = new System.Windows.Forms.Label();
            this.tbForCountry = new System.Windows.Forms.TextBox();
            this.tlpTable = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa9 = new System.Windows.Forms.Label();
            this.lbGrafa11 = new System.Windows.Forms.Label();
            this.lbGrafa10 = new System.Windows.Forms.Label();
            this.lbGrafa8 = new System.Windows.Forms.Label();
            this.lbGrafa6 = new System.Windows.Forms.Label();
            this.lbGrafa7 = new System.Windows.Forms.Label();
            this.tlpTable_1 = new System.Windows.Forms.TableLayoutPanel();
            this.tlpGrafa1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa1 = new System.Windows.Forms.Label();
            this.tbSender = new System.Windows.Forms.RichTextBox();
            this.tlpGrafa2 = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa2 = new System.Windows.Forms.Label();
            this.tbRecipient = new System.Windows.Forms.RichTextBox();
            this.tlpGrafa3 = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa3 = new System.Windows.Forms.Label();
            this.tbTransport = new System.Windows.Forms.RichTextBox();
            this.tlpGrafa5 = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa5 = new System.Windows.Forms.Label();
            this.tbServiceMark = new System.Windows.Forms.RichTextBox();
            this.tlpGrafa12 = new System.Windows.Forms.TableLayoutPanel();
            this.tbMadeIn = new JalvaTor.EAV.Forms.controls.PromptedTextBox();
            this.lbGrafa13_1 = new System.Windows.Forms.Label();
            this.lbGrafa13_country = new System.Windows.Forms.Label();
            this.lbGrafa13_2 = new System.Windows.Forms.Label();
            this.tlpGrafa12_1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa13_date = new System.Windows.Forms.Label();
            this.lbGrafa13_place = new System.Windows.Forms.Label();
            this.tlpGrafa12_2 = new System.Windows.Forms.TableLayoutPanel();
            this.tbDeclaratorCity = new JalvaTor.EAV.Forms.controls.PromptedTextBox();
            this.dtDeclarationDate = new System.Windows.Forms.DateTimePicker();
            this.tbDeclaratorFio = new JalvaTor.EAV.Forms.controls.PromptedTextBox();
            this.tlpGrafa11 = new System.Windows.Forms.TableLayoutPanel();
            this.lbBelmevelInfo = new System.Windows.Forms.Label();
            this.lbGrafa12 = new System.Windows.Forms.Label();
            this.tbExpert = new JalvaTor.EAV.Forms.controls.PromptedTextBox();
            this.tlpGrafa11_1 = new System.Windows.Forms.TableLayoutPanel();
            this.tbBelmevelCity = new JalvaTor.EAV.Forms.controls.PromptedTextBox();
            this.dtIssued = new System.Windows.Forms.DateTimePicker();
            this.tlpGrafa11_2 = new System.Windows.Forms.TableLayoutPanel();
            this.lbGrafa12_date = new System.Windows.Forms.Label();
            this.lbGrafa12_place = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dtActDate = new System.Windows.Forms.DateTimePicker();
            this.lbActDate = new System.Windows.Forms.Label();
            this.cbActNotPresent = new System.Windows.Forms.CheckBox();
            this.lbActNumber = new System.Windows.Forms.Label();
            this.tbActNumber = new System.Windows.Forms.TextBox();
            this.m_ErrorProvider = new JalvaTor.EAV.Forms.controls.ErrorProvider(this.components);
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsCertificate)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.cmsContragent.SuspendLayout();
            this.cmsMadeIn.SuspendLayout();
            this.cmsGrafa13.SuspendLayout();
            this.cmsGrafa12.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tlpGrafa14.SuspendLayout();
            this.tlpGrafa13_1.SuspendLayout();
            this.tlpGrafa4.SuspendLayout();
            this.tlpGrafa4_1.SuspendLayout();
            this.tlpGrafa4_1_1.SuspendLayout();
            this.tlpGrafa4_2.SuspendLayout();
            this.tlpGrafa4_3.SuspendLayout();
            this.tlpTable.SuspendLayout();
            this.tlpGrafa1.SuspendLayout();
            this.tlpGrafa2.SuspendLayout();
            this.tlpGrafa3.SuspendLayout();
            this.tlpGrafa5.SuspendLayout();
            this.tlpGrafa12.SuspendLayout();
            this.tlpGrafa12_1.SuspendLayout();
            this.tlpGrafa12_2.SuspendLayout();
            this.tlpGrafa11.SuspendLayout();
            this.tlpGrafa11_1.SuspendLayout();
            this.tlpGrafa11_2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave,
            this.btnCancel,
            this.toolStripSeparator1,
            this.btnSim,
            this.btnExcel});
            resources.ApplyResources(this.tsMain, "tsMain");
            this.tsMain.Name = "tsMain";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnSim
            // 
            resources.ApplyResources(this.btnSim, "btnSim");
            this.btnSim.Name = "btnSim";
            this.btnSim.Click += new System.EventHandler(this.btnSim_Click);
            // 
            // btnExcel
            // 
            resources.ApplyResources(this.btnExcel, "btnExcel");
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Window;
            this.tabPage1.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // cmsContragent
            // 
            resources.ApplyResources(this.cmsContragent, "cmsContragent");
            this.cmsContragent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator3,
            this.mi_contragent_font8,
            this.mi_contragent_font9,
            this.mi_contragent_font10,
            this.mi_contragent_font11,
            this.mi_contragent_font12,
            this.toolStripSeparator4,
            this.mi_contragent_cut,
            this.mi_contragent_copy,
            this.mi_contragent_paste,
            this.mi_contragent_delete,
            this.mi_contragent_selectall});
            this.cmsContragent.Name = "cmsContragent";
            this.cmsContragent.Opening += new System.ComponentModel.CancelEventHandler(this.cmsContragent_Opening);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mi_contragent_font8
            // 
            this.mi_contragent_font8.Name = "mi_contragent_font8";
            resources.ApplyResources(this.mi_contragent_font8, "mi_contragent_font8");
            this.mi_contragent_font8.Tag = "8";
            this.mi_contragent_font8.Click += new System.EventHandler(this.mi_font_size_Click);
            // 
            // mi_contragent_font9
            // 
            this.mi_contragent_font9.Name = "mi_contragent_font9";
            resources.ApplyResources(this.mi_contragent_font9, "mi_contragent_font9");
            this.mi_contragent_font9.Tag = "9";
            this.mi_contragent_font9.Click += new System.EventHandler(this.mi_font_size_Click);
            // 
            // mi_contragent_font10
            // 
            this.mi_contragent_font10.Name = "mi_contragent_font10";
            resources.ApplyResources(this.mi_contragent_font10, "mi_contragent_font10");
            this.mi_contragent_font10.Tag = "10";
            this.mi_contragent_font10.Click += new System.EventHandler(this.mi_font_size_Click);
            // 
            // mi_contragent_font11
            // 
            this.mi_contragent_font11.Name = "mi_contragent_font11";
            resources.ApplyResources(this.mi_contragent_font11, "mi_contragent_font11");
            this.mi_contragent_font11.Tag = "11";
            this.mi_contragent_font11.Click += new System.EventHandler(this.mi_font_size_Click);
            // 
            // mi_contragent_font12
            // 
            this.mi_contragent_font12.Name = "mi_contragent_font12";
            resources.ApplyResources(this.mi_contragent_font12, "mi_contragent_font12");
            this.mi_contragent_font12.Tag = "12";
            this.mi_contragent_font12.Click += new System.EventHandler(this.mi_font_size_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mi_contragent_cut
            // 
            this.mi_contragent_cut.Name = "mi_contragent_cut";
            resources.ApplyResources(this.mi_contragent_cut, "mi_contragent_cut");
            this.mi_contragent_cut.Click += new System.EventHandler(this.mi_contragent_cut_Click);
            // 
            // mi_contragent_copy
            // 
            this.mi_contragent_copy.Name = "mi_contragent_copy";
            resources.ApplyResources(this.mi_contragent_copy, "mi_contragent_copy");
            this.mi_contragent_copy.Click += new System.EventHandler(this.mi_contragent_copy_Click);
            // 
            // mi_contragent_paste
            // 
            this.mi_contragent_paste.Name = "mi_contragent_paste";
            resources.ApplyResources(this.mi_contragent_paste, "mi_contragent_paste");
            this.mi_contragent_paste.Click += new System.EventHandler(this.mi_contragent_paste_Click);
            // 
            // mi_contragent_delete
            // 
            this.mi_contragent_delete.Name = "mi_contragent_delete";
            resources.ApplyResources(this.mi_contragent_delete, "mi_contragent_delete");
            this.mi_contragent_delete.Click += new System.EventHandler(this.mi_contragent_delete_Click);
            // 
            // mi_contragent_selectall
            // 
            this.mi_contragent_selectall.Name = "mi_contragent_selectall";
            resources.ApplyResources(this.mi_contragent_selectall, "mi_contragent_selectall");
            this.mi_contragent_selectall.Click += new System.EventHandler(this.mi_contragent_selectall_Click);
            // 
            // cmsEmpty
            // 
            this.cmsEmpty.Name = "cmsEmpty";
            resources.ApplyResources(this.cmsEmpty, "cmsEmpty");
            // 
            // cmsMadeIn
            // 
            this.cmsMadeIn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_choose_madein});
            this.cmsMadeIn.Name = "cmsMadeIn";
            resources.ApplyResources(this.cmsMadeIn, "cmsMadeIn");
            // 
            // mi_choose_madein
            // 
            this.mi_choose_madein.Name = "mi_choose_madein";
            resources.ApplyResources(this.mi_choose_madein, "mi_choose_madein");
            this.mi_choose_madein.Click += new System.EventHandler(this.mi_choose_madein_Click);
            // 
            // cmsGrafa13
            // 
            this.cmsGrafa13.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_grafa13_font8,
            this.mi_grafa13_font9,
            this.mi_grafa13_font10,
            this.mi_grafa13_font11,
            this.mi_grafa13_font12,
            this.toolStripSeparator9,
            this.mi_grafa13_cut,
            this.mi_grafa13_copy,
            this.mi_grafa13_paste,
            this.mi_grafa13_delete,
            this.mi_grafa13_selectall,
            this.toolStripSeparator5,
            this.mi_grafa13_saveValue});
            this.cmsGrafa13.Name = "cmsGrafa13";
            resources.ApplyResources(this.cmsGrafa13, "cmsGrafa13");
            this.cmsGrafa13.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGrafa13_Opening);
            // 
            // mi_grafa13_font8
            // 
            this.mi_grafa13_font8.Name = "mi_grafa13_font8";
            resources.ApplyResources(this.mi_grafa13_font8, "mi_grafa13_font8");
            this.mi_grafa13_font8.Tag = "8";
            this.mi_grafa13_font8.Click += new System.EventHandler(this.mi_grafa13_font_Click);
            // 
            // mi_grafa13_font9
            // 
            this.mi_grafa13_font9.Name = "mi_grafa13_font9";
            resources.ApplyResources(this.mi_grafa13_font9, "mi_grafa13_font9");
            this.mi_grafa13_font9.Tag = "9";
            this.mi_grafa13_font9.Click += new System.EventHandler(this.mi_grafa13_font_Click);
            // 
            // mi_grafa13_font10
            // 
            this.mi_grafa13_font10.Name = "mi_grafa13_font10";
            resources.ApplyResources(this.mi_grafa13_font10, "mi_grafa13_font10");
            this.mi_grafa13_font10.Tag = "10";
            this.mi_grafa13_font10.Click += new System.EventHandler(this.mi_grafa13_font_Click);
            // 
            // mi_grafa13_font11
            // 
            this.mi_grafa13_font11.Name = "mi_grafa13_font11";
            resources.ApplyResources(this.mi_grafa13_font11, "mi_grafa13_font11");
            this.mi_grafa13_font11.Tag = "11";
            this.mi_grafa13_font11.Click += new System.EventHandler(this.mi_grafa13_font_Click);
            // 
            // mi_grafa13_font12
            // 
            this.mi_grafa13_font12.Name = "mi_grafa13_font12";
            resources.ApplyResources(this.mi_grafa13_font12, "mi_grafa13_font12");
            this.mi_grafa13_font12.Tag = "12";
            this.mi_grafa13_font12.Click += new System.EventHandler(this.mi_grafa13_font_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // mi_grafa13_cut
            // 
            this.mi_grafa13_cut.Name = "mi_grafa13_cut";
            resources.ApplyResources(this.mi_grafa13_cut, "mi_grafa13_cut");
            // 
            // mi_grafa13_copy
            // 
            this.mi_grafa13_copy.Name = "mi_grafa13_copy";
            resources.ApplyResources(this.mi_grafa13_copy, "mi_grafa13_copy");
            // 
            // mi_grafa13_paste
            // 
            this.mi_grafa13_paste.Name = "mi_grafa13_paste";
            resources.ApplyResources(this.mi_grafa13_paste, "mi_grafa13_paste");
            // 
            // mi_grafa13_delete
            // 
            this.mi_grafa13_delete.Name = "mi_grafa13_delete";
            resources.ApplyResources(this.mi_grafa13_delete, "mi_grafa13_delete");
            // 
            // mi_grafa13_selectall
            // 
            this.mi_grafa13_selectall.Name = "mi_grafa13_selectall";
            resources.ApplyResources(this.mi_grafa13_selectall, "mi_grafa13_selectall");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // mi_grafa13_saveValue
            // 
            this.mi_grafa13_saveValue.Name = "mi_grafa13_saveValue";
            resources.ApplyResources(this.mi_grafa13_saveValue, "mi_grafa13_saveValue");
            this.mi_grafa13_saveValue.Click += new System.EventHandler(this.mi_grafa13_saveValue_Click);
            // 
            // cmsGrafa12
            // 
            this.cmsGrafa12.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_grafa12_font8,
            this.mi_grafa12_font9,
            this.mi_grafa12_font10,
            this.mi_grafa12_font11,
            this.mi_grafa12_font12,
            this.toolStripSeparator10,
            this.mi_grafa12_cut,
            this.mi_grafa12_copy,
            this.mi_grafa12_paste,
            this.mi_grafa12_delete,
            this.mi_grafa12_selectall,
            this.toolStripSeparator2,
            this.mi_grafa12_saveValue});
            this.cmsGrafa12.Name = "cmsGrafa12";
            resources.ApplyResources(this.cmsGrafa12, "cmsGrafa12");
            this.cmsGrafa12.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGrafa12_Opening);
            // 
            // mi_grafa12_font8
            // 
            this.mi_grafa12_font8.Name = "mi_grafa12_font8";
            resources.ApplyResources(this.mi_grafa12_font8, "mi_grafa12_font8");
            this.mi_grafa12_font8.Tag = "8";
            this.mi_grafa12_font8.Click += new System.EventHandler(this.grafa12FontSize_Click);
            // 
            // mi_grafa12_font9
            // 
            this.mi_grafa12_font9.Name = "mi_grafa12_font9";
            resources.ApplyResources(this.mi_grafa12_font9, "mi_grafa12_font9");
            this.mi_grafa12_font9.Tag = "9";
            this.mi_grafa12_font9.Click += new System.EventHandler(this.grafa12FontSize_Click);
            // 
            // mi_grafa12_font10
            // 
            this.mi_grafa12_font10.Name = "mi_grafa12_font10";
            resources.ApplyResources(this.mi_grafa12_font10, "mi_grafa12_font10");
            this.mi_grafa12_font10.Tag = "10";
            this.mi_grafa12_font10.Click += new System.EventHandler(this.grafa12FontSize_Click);
            // 
            // mi_grafa12_font11
            // 
            this.mi_grafa12_font11.Name = "mi_grafa12_font11";
            resources.ApplyResources(this.mi_grafa12_font11, "mi_grafa12_font11");
            this.mi_grafa12_font11.Tag = "11";
            this.mi_grafa12_font11.Click += new System.EventHandler(this.grafa12FontSize_Click);
            // 
            // mi_grafa12_font12
            // 
            this.mi_grafa12_font12.Name = "mi_grafa12_font12";
            resources.ApplyResources(this.mi_grafa12_font12, "mi_grafa12_font12");
            this.mi_grafa12_font12.Tag = "12";
            this.mi_grafa12_font12.Click += new System.EventHandler(this.grafa12FontSize_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // mi_grafa12_cut
            // 
            this.mi_grafa12_cut.Name = "mi_grafa12_cut";
            resources.ApplyResources(this.mi_grafa12_cut, "mi_grafa12_cut");
            this.mi_grafa12_cut.Click += new System.EventHandler(this.mi_contragent_cut_Click);
            // 
            // mi_grafa12_copy
            // 
            this.mi_grafa12_copy.Name = "mi_grafa12_copy";
            resources.ApplyResources(this.mi_grafa12_copy, "mi_grafa12_copy");
            this.mi_grafa12_copy.Click += new System.EventHandler(this.mi_contragent_copy_Click);
            // 
            // mi_grafa12_paste
            // 
            this.mi_grafa12_paste.Name = "mi_grafa12_paste";
            resources.ApplyResources(this.mi_grafa12_paste, "mi_grafa12_paste");
            this.mi_grafa12_paste.Click += new System.EventHandler(this.mi_contragent_paste_Click);
            // 
            // mi_grafa12_delete
            // 
            this.mi_grafa12_delete.Name = "mi_grafa12_delete";
            resources.ApplyResources(this.mi_grafa12_delete, "mi_grafa12_delete");
            this.mi_grafa12_delete.Click += new System.EventHandler(this.mi_contragent_delete_Click);
            // 
            // mi_grafa12_selectall
            // 
            this.mi_grafa12_selectall.Name = "mi_grafa12_selectall";
            resources.ApplyResources(this.mi_grafa12_selectall, "mi_grafa12_selectall");
            this.mi_grafa12_selectall.Click += new System.EventHandler(this.mi_contragent_selectall_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mi_grafa12_saveValue
            // 
            this.mi_grafa12_saveValue.Name = "mi_grafa12_saveValue";
            resources.ApplyResources(this.mi_grafa12_saveValue, "mi_grafa12_saveValue");
            this.mi_grafa12_saveValue.Click += new System.EventHandler(this.mi_grafa12_saveValue_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.previewControl1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // previewControl1
            // 
            this.previewControl1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.previewControl1, "previewControl1");
            this.previewControl1.Name = "previewControl1";
            this.previewControl1.PageOffset = new System.Drawing.Point(10, 10);
            this.previewControl1.UIStyle = FastReport.Utils.UIStyle.Office2007Black;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");

            this.panel1.AutoScrollHorizontalMaximum = 100;
            this.panel1.AutoScrollHorizontalMinimum = 0;
            this.panel1.AutoScrollHPos = 0;
            this.panel1.AutoScrollVerticalMaximum = 100;
            this.panel1.AutoScrollVerticalMinimum = 0;
            this.panel1.AutoScrollVPos = 926;
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.tlpMain);
            this.panel1.EnableAutoScrollHorizontal = true;
            this.panel1.EnableAutoScrollVertical = true;
            this.panel1.Name = "panel1";
            this.panel1.VisibleAutoScrollHorizontal = true;
            this.panel1.VisibleAutoScrollVertical = true;
            this.panel1.Validating += new System.ComponentModel.CancelEventHandler(this.panel1_Validating);
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.BackColor = System.Drawing.SystemColors.Window;
            this.tlpMain.Controls.Add(this.tlpGrafa14, 0, 5);
            this.tlpMain.Controls.Add(this.tlpGrafa4, 1, 0);
            this.tlpMain.Controls.Add(this.tlpTable, 0, 3);
            this.tlpMain.Controls.Add(this.tlpGrafa1, 0, 0);
            this.tlpMain.Controls.Add(this.tlpGrafa2, 0, 1);
            this.tlpMain.Controls.Add(this.tlpGrafa3, 0, 2);
            this.tlpMain.Controls.Add(this.tlpGrafa5, 1, 2);
            this.tlpMain.Controls.Add(this.tlpGrafa12, 1, 4);
            this.tlpMain.Controls.Add(this.tlpGrafa11, 0, 4);
            this.tlpMain.Controls.Add(this.tableLayoutPanel1, 0, 6);
            this.tlpMain.MaximumSize = new System.Drawing.Size(797, 0);
            this.tlpMain.MinimumSize = new System.Drawing.Size(797, 1125);
            this.tlpMain.Name = "tlpMain";
            // 
            // tlpGrafa14
            // 
            resources.ApplyResources(this.tlpGrafa14, "tlpGrafa14");
            this.tlpMain.SetColumnSpan(this.tlpGrafa14, 2);
            this.tlpGrafa14.Controls.Add(this.lbGrafa14_2, 0, 2);
            this.tlpGrafa14.Controls.Add(this.rtbFileComment, 1, 2);
            this.tlpGrafa14.Controls.Add(this.lbGrafa14_1, 0, 0);
            this.tlpGrafa14.Controls.Add(this.tlpGrafa13_1, 0, 1);
            this.tlpGrafa14.Name = "tlpGrafa14";
            // 
            // lbGrafa14_2
            // 
            resources.ApplyResources(this.lbGrafa14_2, "lbGrafa14_2");
            this.lbGrafa14_2.Name = "lbGrafa14_2";
            // 
            // rtbFileComment
            // 
            this.rtbFileComment.BackColor = System.Drawing.SystemColors.Info;
            this.rtbFileComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbFileComment.ContextMenuStrip = this.cmsContragent;
            resources.ApplyResources(this.rtbFileComment, "rtbFileComment");
            this.rtbFileComment.Name = "rtbFileComment";
            // 
            // lbGrafa14_1
            // 
            resources.ApplyResources(this.lbGrafa14_1, "lbGrafa14_1");
            this.lbGrafa14_1.Name = "lbGrafa14_1";
            // 
            // tlpGrafa13_1
            // 
            resources.ApplyResources(this.tlpGrafa13_1, "tlpGrafa13_1");
            this.tlpGrafa14.SetColumnSpan(this.tlpGrafa13_1, 2);
            this.tlpGrafa13_1.Controls.Add(this.btnDeleteFile, 2, 0);
            this.tlpGrafa13_1.Controls.Add(this.tbFileName, 0, 0);
            this.tlpGrafa13_1.Controls.Add(this.btnUploadFile1, 1, 0);
            this.tlpGrafa13_1.MinimumSize = new System.Drawing.Size(0, 30);
            this.tlpGrafa13_1.Name = "tlpGrafa13_1";
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnDeleteFile, "btnDeleteFile");
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.UseVisualStyleBackColor = false;
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
            // 
            // tbFileName
            // 
            this.tbFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbFileName, "tbFileName");
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.ReadOnly = true;
            // 
            // btnUploadFile1
            // 
            this.btnUploadFile1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnUploadFile1, "btnUploadFile1");
            this.btnUploadFile1.Name = "btnUploadFile1";
            this.btnUploadFile1.UseVisualStyleBackColor = false;
            this.btnUploadFile1.Click += new System.EventHandler(this.btnUploadFile1_Click);
            // 
            // tlpGrafa4
            // 
            resources.ApplyResources(this.tlpGrafa4, "tlpGrafa4");
            this.tlpGrafa4.Controls.Add(this.tlpGrafa4_1, 0, 0);
            this.tlpGrafa4.Name = "tlpGrafa4";
            this.tlpMain.SetRowSpan(this.tlpGrafa4, 2);
            // 
            // tlpGrafa4_1
            // 
            resources.ApplyResources(this.tlpGrafa4_1, "tlpGrafa4_1");
            this.tlpGrafa4_1.Controls.Add(this.lbGrafa4_nameOfCountry2, 0, 6);
            this.tlpGrafa4_1.Controls.Add(this.tlpGrafa4_1_1, 0, 0);
            this.tlpGrafa4_1.Controls.Add(this.tbBlankNr, 0, 1);
            this.tlpGrafa4_1.Controls.Add(this.lbGrafa4_2, 0, 2);
            this.tlpGrafa4_1.Controls.Add(this.tlpGrafa4_2, 0, 3);
            this.tlpGrafa4_1.Controls.Add(this.lbGrafa4_nameOfCountry1, 0, 4);
            this.tlpGrafa4_1.Controls.Add(this.tlpGrafa4_3, 0, 5);
            this.tlpGrafa4_1.Name = "tlpGrafa4_1";
            // 
            // lbGrafa4_nameOfCountry2
            // 
            resources.ApplyResources(this.lbGrafa4_nameOfCountry2, "lbGrafa4_nameOfCountry2");
            this.lbGrafa4_nameOfCountry2.Name = "lbGrafa4_nameOfCountry2";
            // 
            // tlpGrafa4_1_1
            // 
            resources.ApplyResources(this.tlpGrafa4_1_1, "tlpGrafa4_1_1");
            this.tlpGrafa4_1_1.Controls.Add(this.tbRefNoCountryFor, 2, 0);
            this.tlpGrafa4_1_1.Controls.Add(this.tbRefNoNr, 5, 0);
            this.tlpGrafa4_1_1.Controls.Add(this.tbRefNoBelmevelNr, 4, 0);
            this.tlpGrafa4_1_1.Controls.Add(this.lbGrafa4_nr, 0, 0);
            this.tlpGrafa4_1_1.Controls.Add(this.tbRefNoYNr, 3, 0);
            this.tlpGrafa4_1_1.Name = "tlpGrafa4_1_1";
            // 
            // tbRefNoCountryFor
            // 
            this.tbRefNoCountryFor.BackColor = System.Drawing.SystemColors.Info;
            this.tbRefNoCountryFor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRefNoCountryFor, "tbRefNoCountryFor");
            this.tbRefNoCountryFor.Name = "tbRefNoCountryFor";
            // 
            // tbRefNoNr
            // 
            this.tbRefNoNr.BackColor = System.Drawing.SystemColors.Info;
            this.tbRefNoNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbRefNoNr.ContextMenuStrip = this.cmsEmpty;
            resources.ApplyResources(this.tbRefNoNr, "tbRefNoNr");
            this.tbRefNoNr.Name = "tbRefNoNr";
            // 
            // tbRefNoBelmevelNr
            // 
            this.tbRefNoBelmevelNr.BackColor = System.Drawing.SystemColors.Info;
            this.tbRefNoBelmevelNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRefNoBelmevelNr, "tbRefNoBelmevelNr");
            this.tbRefNoBelmevelNr.Name = "tbRefNoBelmevelNr";
            // 
            // lbGrafa4_nr
            // 
            resources.ApplyResources(this.lbGrafa4_nr, "lbGrafa4_nr");
            this.lbGrafa4_nr.Name = "lbGrafa4_nr";
            // 
            // tbRefNoYNr
            // 
            this.tbRefNoYNr.BackColor = System.Drawing.SystemColors.Info;
            this.tbRefNoYNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRefNoYNr, "tbRefNoYNr");
            this.tbRefNoYNr.Name = "tbRefNoYNr";
            // 
            // tbBlankNr
            // 
            resources.ApplyResources(this.tbBlankNr, "tbBlankNr");
            this.tbBlankNr.BackColor = System.Drawing.SystemColors.Info;
            this.tbBlankNr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbBlankNr.ContextMenuStrip = this.cmsEmpty;
            this.tbBlankNr.Name = "tbBlankNr";
            // 
            // lbGrafa4_2
            // 
            resources.ApplyResources(this.lbGrafa4_2, "lbGrafa4_2");
            this.lbGrafa4_2.Name = "lbGrafa4_2";
            // 
            // tlpGrafa4_2
            // 
            resources.ApplyResources(this.tlpGrafa4_2, "tlpGrafa4_2");
            this.tlpGrafa4_2.Controls.Add(this.lbGrafa4_IssuedIn, 0, 0);
            this.tlpGrafa4_2.Controls.Add(this.tbIssuedCountry, 1, 0);
            this.tlpGrafa4_2.Name = "tlpGrafa4_2";
            // 
            // lbGrafa4_IssuedIn
            // 
            resources.ApplyResources(this.lbGrafa4_IssuedIn, "lbGrafa4_IssuedIn");
            this.lbGrafa4_IssuedIn.Name = "lbGrafa4_IssuedIn";
            // 
            // tbIssuedCountry
            // 
            this.tbIssuedCountry.BackColor = System.Drawing.SystemColors.Info;
            this.tbIssuedCountry.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbIssuedCountry, "tbIssuedCountry");
            this.tbIssuedCountry.Name = "tbIssuedCountry";
            this.tbIssuedCountry.ReadOnly = true;
            // 
            // lbGrafa4_nameOfCountry1
            // 
            resources.ApplyResources(this.lbGrafa4_nameOfCountry1, "lbGrafa4_nameOfCountry1");
            this.lbGrafa4_nameOfCountry1.Name = "lbGrafa4_nameOfCountry1";
            // 
            // tlpGrafa4_3
            // 
            resources.ApplyResources(this.tlpGrafa4_3, "tlpGrafa4_3");
            this.tlpGrafa4_3.Controls.Add(this.lbGrafa4_forCountry, 0, 0);
            this.tlpGrafa4_3.Controls.Add(this.tbForCountry, 1, 0);
            this.tlpGrafa4_3.Name = "tlpGrafa4_3";
            // 
            // lbGrafa4_forCountry
            // 
            resources.ApplyResources(this.lbGrafa4_forCountry, "lbGrafa4_forCountry");
            this.lbGrafa4_forCountry.Name = "lbGrafa4_forCountry";
            // 
            // tbForCountry
            // 
            this.tbForCountry.BackColor = System.Drawing.SystemColors.Info;
            this.tbForCountry.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbForCountry, "tbForCountry");
            this.tbForCountry.Name = "tbForCountry";
            this.tbForCountry.ReadOnly = true;
            // 
            // tlpTable
            // 
            resources.ApplyResources(this.tlpTable, "tlpTable");
            this.tlpMain.SetColumnSpan(this.tlpTable, 2);
            this.tlpTable.Controls.Add(this.lbGrafa9, 3, 0);
            this.tlpTable.Controls.Add(this.lbGrafa11, 5, 0);
            this.tlpTable.Controls.Add(this.lbGrafa10, 4, 0);
            this.tlpTable.Controls.Add(this.lbGrafa8, 2, 0);
            this.tlpTable.Controls.Add(this.lbGrafa6, 0, 0);
            this.tlpTable.Controls.Add(this.lbGrafa7, 1, 0);
            this.tlpTable.Controls.Add(this.tlpTable_1, 0, 1);
            this.tlpTable.MinimumSize = new System.Drawing.Size(0, 84);
            this.tlpTable.Name = "tlpTable";
            // 
            // lbGrafa9
            // 
            resources.ApplyResources(this.lbGrafa9, "lbGrafa9");
            this.lbGrafa9.Name = "lbGrafa9";
            // 
            // lbGrafa11
            // 
            resources.ApplyResources(this.lbGrafa11, "lbGrafa11");
            this.lbGrafa11.Name = "lbGrafa11";
            // 
            // lbGrafa10
            // 
            resources.ApplyResources(this.lbGrafa10, "lbGrafa10");
            this.lbGrafa10.Name = "lbGrafa10";
            // 
            // lbGrafa8
            // 
            resources.ApplyResources(this.lbGrafa8, "lbGrafa8");
            this.lbGrafa8.Name = "lbGrafa8";
            // 
            // lbGrafa6
            // 
            resources.ApplyResources(this.lbGrafa6, "lbGrafa6");
            this.lbGrafa6.Name = "lbGrafa6";
            // 
            // lbGrafa7
            // 
            resources.ApplyResources(this.lbGrafa7, "lbGrafa7");
            this.lbGrafa7.Name = "lbGrafa7";
            // 
            // tlpTable_1
            // 
            resources.ApplyResources(this.tlpTable_1, "tlpTable_1");
            this.tlpTable.SetColumnSpan(this.tlpTable_1, 6);
            this.tlpTable_1.MinimumSize = new System.Drawing.Size(0, 480);
            this.tlpTable_1.Name = "tlpTable_1";
            // 
            // tlpGrafa1
            // 
            resources.ApplyResources(this.tlpGrafa1, "tlpGrafa1");
            this.tlpGrafa1.Controls.Add(this.lbGrafa1, 0, 0);
            this.tlpGrafa1.Controls.Add(this.tbSender, 0, 1);
            this.tlpGrafa1.Name = "tlpGrafa1";
            // 
            // lbGrafa1
            // 
            resources.ApplyResources(this.lbGrafa1, "lbGrafa1");
            this.lbGrafa1.Name = "lbGrafa1";
            // 
            // tbSender
            // 
            this.tbSender.BackColor = System.Drawing.SystemColors.Info;
            this.tbSender.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSender.ContextMenuStrip = this.cmsContragent;
            resources.ApplyResources(this.tbSender, "tbSender");
            this.tbSender.Name = "tbSender";
            this.tbSender.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // tlpGrafa2
            // 
            resources.ApplyResources(this.tlpGrafa2, "tlpGrafa2");
            this.tlpGrafa2.Controls.Add(this.lbGrafa2, 0, 0);
            this.tlpGrafa2.Controls.Add(this.tbRecipient, 0, 1);
            this.tlpGrafa2.Name = "tlpGrafa2";
            // 
            // lbGrafa2
            // 
            resources.ApplyResources(this.lbGrafa2, "lbGrafa2");
            this.lbGrafa2.Name = "lbGrafa2";
            // 
            // tbRecipient
            // 
            this.tbRecipient.BackColor = System.Drawing.SystemColors.Info;
            this.tbRecipient.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbRecipient.ContextMenuStrip = this.cmsContragent;
            resources.ApplyResources(this.tbRecipient, "tbRecipient");
            this.tbRecipient.Name = "tbRecipient";
            this.tbRecipient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // tlpGrafa3
            // 
            resources.ApplyResources(this.tlpGrafa3, "tlpGrafa3");
            this.tlpGrafa3.Controls.Add(this.lbGrafa3, 0, 0);
            this.tlpGrafa3.Controls.Add(this.tbTransport, 0, 1);
            this.tlpGrafa3.Name = "tlpGrafa3";
            // 
            // lbGrafa3
            // 
            resources.ApplyResources(this.lbGrafa3, "lbGrafa3");
            this.lbGrafa3.Name = "lbGrafa3";
            // 
            // tbTransport
            // 
            this.tbTransport.BackColor = System.Drawing.SystemColors.Info;
            this.tbTransport.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbTransport.ContextMenuStrip = this.cmsContragent;
            resources.ApplyResources(this.tbTransport, "tbTransport");
            this.tbTransport.Name = "tbTransport";
            // 
            // tlpGrafa5
            // 
            resources.ApplyResources(this.tlpGrafa5, "tlpGrafa5");
            this.tlpGrafa5.Controls.Add(this.lbGrafa5, 0, 0);
            this.tlpGrafa5.Controls.Add(this.tbServiceMark, 0, 1);
            this.tlpGrafa5.Name = "tlpGrafa5";
            // 
            // lbGrafa5
            // 
            resources.ApplyResources(this.lbGrafa5, "lbGrafa5");
            this.lbGrafa5.Name = "lbGrafa5";
            // 
            // tbServiceMark
            // 
            this.tbServiceMark.BackColor = System.Drawing.SystemColors.Info;
            this.tbServiceMark.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbServiceMark.ContextMenuStrip = this.cmsContragent;
            resources.ApplyResources(this.tbServiceMark, "tbServiceMark");
            this.tbServiceMark.Name = "tbServiceMark";
            this.tbServiceMark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // tlpGrafa12
            // 
            resources.ApplyResources(this.tlpGrafa12, "tlpGrafa12");
            this.tlpGrafa12.Controls.Add(this.tbMadeIn, 0, 1);
            this.tlpGrafa12.Controls.Add(this.lbGrafa13_1, 0, 0);
            this.tlpGrafa12.Controls.Add(this.lbGrafa13_country, 0, 2);
            this.tlpGrafa12.Controls.Add(this.lbGrafa13_2, 0, 3);
            this.tlpGrafa12.Controls.Add(this.tlpGrafa12_1, 0, 6);
            this.tlpGrafa12.Controls.Add(this.tlpGrafa12_2, 0, 5);
            this.tlpGrafa12.Controls.Add(this.tbDeclaratorFio, 0, 4);
            this.tlpGrafa12.Name = "tlpGrafa12";
            // 
            // tbMadeIn
            // 
            this.tbMadeIn.BackColor = System.Drawing.SystemColors.Info;
            this.tbMadeIn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbMadeIn.ContextMenuStrip = this.cmsMadeIn;
            resources.ApplyResources(this.tbMadeIn, "tbMadeIn");
            this.tbMadeIn.Name = "tbMadeIn";
            this.tbMadeIn.ReadOnly = true;
            // 
            // lbGrafa13_1
            // 
            resources.ApplyResources(this.lbGrafa13_1, "lbGrafa13_1");
            this.lbGrafa13_1.Name = "lbGrafa13_1";
            // 
            // lbGrafa13_country
            // 
            resources.ApplyResources(this.lbGrafa13_country, "lbGrafa13_country");
            this.lbGrafa13_country.Name = "lbGrafa13_country";
            // 
            // lbGrafa13_2
            // 
            resources.ApplyResources(this.lbGrafa13_2, "lbGrafa13_2");
            this.lbGrafa13_2.Name = "lbGrafa13_2";
            // 
            // tlpGrafa12_1
            // 
            resources.ApplyResources(this.tlpGrafa12_1, "tlpGrafa12_1");
            this.tlpGrafa12_1.Controls.Add(this.lbGrafa13_date, 1, 0);
            this.tlpGrafa12_1.Controls.Add(this.lbGrafa13_place, 0, 0);
            this.tlpGrafa12_1.Name = "tlpGrafa12_1";
            // 
            // lbGrafa13_date
            // 
            resources.ApplyResources(this.lbGrafa13_date, "lbGrafa13_date");
            this.lbGrafa13_date.Name = "lbGrafa13_date";
            // 
            // lbGrafa13_place
            // 
            resources.ApplyResources(this.lbGrafa13_place, "lbGrafa13_place");
            this.lbGrafa13_place.Name = "lbGrafa13_place";
            // 
            // tlpGrafa12_2
            // 
            resources.ApplyResources(this.tlpGrafa12_2, "tlpGrafa12_2");
            this.tlpGrafa12_2.Controls.Add(this.tbDeclaratorCity, 0, 0);
            this.tlpGrafa12_2.Controls.Add(this.dtDeclarationDate, 1, 0);
            this.tlpGrafa12_2.Name = "tlpGrafa12_2";
            // 
            // tbDeclaratorCity
            // 
            this.tbDeclaratorCity.BackColor = System.Drawing.SystemColors.Info;
            this.tbDeclaratorCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbDeclaratorCity.ContextMenuStrip = this.cmsGrafa13;
            resources.ApplyResources(this.tbDeclaratorCity, "tbDeclaratorCity");
            this.tbDeclaratorCity.FocusSelect = true;
            this.tbDeclaratorCity.Name = "tbDeclaratorCity";
            this.tbDeclaratorCity.PromptFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbDeclaratorCity.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.tbDeclaratorCity.PromptText = "Место выдачи";
            // 
            // dtDeclarationDate
            // 
            resources.ApplyResources(this.dtDeclarationDate, "dtDeclarationDate");
            this.dtDeclarationDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDeclarationDate.Name = "dtDeclarationDate";
            // 
            // tbDeclaratorFio
            // 
            this.tbDeclaratorFio.BackColor = System.Drawing.SystemColors.Info;
            this.tbDeclaratorFio.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbDeclaratorFio.ContextMenuStrip = this.cmsGrafa13;
            resources.ApplyResources(this.tbDeclaratorFio, "tbDeclaratorFio");
            this.tbDeclaratorFio.FocusSelect = true;
            this.tbDeclaratorFio.Name = "tbDeclaratorFio";
            this.tbDeclaratorFio.PromptFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbDeclaratorFio.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.tbDeclaratorFio.PromptText = "ФИО декларанта";
            // 
            // tlpGrafa11
            // 
            resources.ApplyResources(this.tlpGrafa11, "tlpGrafa11");
            this.tlpGrafa11.Controls.Add(this.lbBelmevelInfo, 0, 1);
            this.tlpGrafa11.Controls.Add(this.lbGrafa12, 0, 0);
            this.tlpGrafa11.Controls.Add(this.tbExpert, 0, 2);
            this.tlpGrafa11.Controls.Add(this.tlpGrafa11_1, 0, 3);
            this.tlpGrafa11.Controls.Add(this.tlpGrafa11_2, 0, 4);
            this.tlpGrafa11.Name = "tlpGrafa11";
            // 
            // lbBelmevelInfo
            // 
            resources.ApplyResources(this.lbBelmevelInfo, "lbBelmevelInfo");
            this.lbBelmevelInfo.Name = "lbBelmevelInfo";
            this.lbBelmevelInfo.UseMnemonic = false;
            // 
            // lbGrafa12
            // 
            resources.ApplyResources(this.lbGrafa12, "lbGrafa12");
            this.lbGrafa12.Name = "lbGrafa12";
            // 
            // tbExpert
            // 
            this.tbExpert.BackColor = System.Drawing.SystemColors.Info;
            this.tbExpert.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExpert.ContextMenuStrip = this.cmsGrafa12;
            resources.ApplyResources(this.tbExpert, "tbExpert");
            this.tbExpert.FocusSelect = true;
            this.tbExpert.Name = "tbExpert";
            this.tbExpert.PromptFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbExpert.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.tbExpert.PromptText = "ФИО эксперта";
            // 
            // tlpGrafa11_1
            // 
            resources.ApplyResources(this.tlpGrafa11_1, "tlpGrafa11_1");
            this.tlpGrafa11_1.Controls.Add(this.tbBelmevelCity, 0, 0);
            this.tlpGrafa11_1.Controls.Add(this.dtIssued, 1, 0);
            this.tlpGrafa11_1.Name = "tlpGrafa11_1";
            // 
            // tbBelmevelCity
            // 
            this.tbBelmevelCity.BackColor = System.Drawing.SystemColors.Info;
            this.tbBelmevelCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbBelmevelCity.ContextMenuStrip = this.cmsGrafa12;
            resources.ApplyResources(this.tbBelmevelCity, "tbBelmevelCity");
            this.tbBelmevelCity.FocusSelect = true;
            this.tbBelmevelCity.Name = "tbBelmevelCity";
            this.tbBelmevelCity.PromptFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbBelmevelCity.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.tbBelmevelCity.PromptText = "Место выдачи";
            // 
            // dtIssued
            // 
            resources.ApplyResources(this.dtIssued, "dtIssued");
            this.dtIssued.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtIssued.Name = "dtIssued";
            // 
            // tlpGrafa11_2
            // 
            resources.ApplyResources(this.tlpGrafa11_2, "tlpGrafa11_2");
            this.tlpGrafa11_2.Controls.Add(this.lbGrafa12_date, 0, 0);
            this.tlpGrafa11_2.Controls.Add(this.lbGrafa12_place, 0, 0);
            this.tlpGrafa11_2.Name = "tlpGrafa11_2";
            // 
            // lbGrafa12_date
            // 
            resources.ApplyResources(this.lbGrafa12_date, "lbGrafa12_date");
            this.lbGrafa12_date.Name = "lbGrafa12_date";
            // 
            // lbGrafa12_place
            // 
            resources.ApplyResources(this.lbGrafa12_place, "lbGrafa12_place");
            this.lbGrafa12_place.Name = "lbGrafa12_place";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tlpMain.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dtActDate, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbActDate, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbActNotPresent, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbActNumber, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbActNumber, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // dtActDate
            // 
            resources.ApplyResources(this.dtActDate, "dtActDate");
            this.dtActDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtActDate.Name = "dtActDate";
            // 
            // lbActDate
            // 
            resources.ApplyResources(this.lbActDate, "lbActDate");
            this.lbActDate.Name = "lbActDate";
            // 
            // cbActNotPresent
            // 
            resources.ApplyResources(this.cbActNotPresent, "cbActNotPresent");
            this.cbActNotPresent.Name = "cbActNotPresent";
            this.cbActNotPresent.UseVisualStyleBackColor = true;
            this.cbActNotPresent.CheckedChanged += new System.EventHandler(this.cbActNotPresent_CheckedChanged);
            // 
            // lbActNumber
            // 
            resources.ApplyResources(this.lbActNumber, "lbActNumber");
            this.lbActNumber.Name = "lbActNumber";
            // 
            // tbActNumber
            // 
            this.tbActNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbActNumber, "tbActNumber");
            this.tbActNumber.Name = "tbActNumber";
            // 
            // m_ErrorProvider
            // 
            this.m_ErrorProvider.ContainerControl = this;
            // 
            // FrmEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tsMain);
            this.Name = "FrmEditor";
            this.ShowIcon = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmEditor_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmEditor_FormClosed);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsCertificate)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.cmsContragent.ResumeLayout(false);
            this.cmsMadeIn.ResumeLayout(false);
            this.cmsGrafa13.ResumeLayout(false);
            this.cmsGrafa12.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpGrafa14.ResumeLayout(false);
            this.tlpGrafa14.PerformLayout();
            this.tlpGrafa13_1.ResumeLayout(false);
            this.tlpGrafa13_1.PerformLayout();
            this.tlpGrafa4.ResumeLayout(false);
            this.tlpGrafa4_1.ResumeLayout(false);
            this.tlpGrafa4_1.PerformLayout();
            this.tlpGrafa4_1_1.ResumeLayout(false);
            this.tlpGrafa4_1_1.PerformLayout();
            this.tlpGrafa4_2.ResumeLayout(false);
            this.tlpGrafa4_2.PerformLayout();
            this.tlpGrafa4_3.ResumeLayout(false);
            this.tlpGrafa4_3.PerformLayout();
            this.tlpTable.ResumeLayout(false);
            this.tlpTable.PerformLayout();
            this.tlpGrafa1.ResumeLayout(false);
            this.tlpGrafa1.PerformLayout();
            this.tlpGrafa2.ResumeLayout(false);
            this.tlpGrafa2.PerformLayout();
            this.tlpGrafa3.ResumeLayout(false);
            this.tlpGrafa3.PerformLayout();
            this.tlpGrafa5.ResumeLayout(false);
            this.tlpGrafa5.PerformLayout();
            this.tlpGrafa12.ResumeLayout(false);
            this.tlpGrafa12.PerformLayout();
            this.tlpGrafa12_1.ResumeLayout(false);
            this.tlpGrafa12_1.PerformLayout();
            this.tlpGrafa12_2.ResumeLayout(false);
            this.tlpGrafa12_2.PerformLayout();
            this.tlpGrafa11.ResumeLayout(false);
            this.tlpGrafa11.PerformLayout();
            this.tlpGrafa11_1.ResumeLayout(false);
            this.tlpGrafa11_1.PerformLayout();
            this.tlpGrafa11_2.ResumeLayout(false);
            this.tlpGrafa11_2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.BindingSource bsCertificate;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private controls.ScrollablePanel panel1;
        private System.Windows.Forms.TabPage tabPage2;
        private JalvaTor.EAV.Forms.controls.ErrorProvider m_ErrorProvider;
        private System.Windows.Forms.ContextMenuStrip cmsContragent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mi_contragent_font8;
        private System.Windows.Forms.ToolStripMenuItem mi_contragent_font9;
        private System.Windows.Forms.ToolStripMenuItem mi_contragent_font10;
        private System.Windows.Forms.ToolStripMenuItem mi_contragent_font11;
        private System.Windows.Forms.ToolStripMenuItem mi_contragent_font12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mi_contragent_cut;
        private System.Windows.Forms.ToolStripMenuItem mi_contragent_copy;
        private System.Windows.Forms.ToolStripMenuItem mi_contragent_paste;
        private System.Windows.Forms.ToolStripMenuItem mi_contragent_delete;
        private System.Windows.Forms.ToolStripMenuItem mi_contragent_selectall;
        private FastReport.Preview.PreviewControl previewControl1;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa4;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa4_1;
        private System.Windows.Forms.Label lbGrafa4_nameOfCountry2;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa4_1_1;
        private System.Windows.Forms.MaskedTextBox tbRefNoNr;
        private System.Windows.Forms.MaskedTextBox tbRefNoBelmevelNr;
        private System.Windows.Forms.Label lbGrafa4_nr;
        private System.Windows.Forms.MaskedTextBox tbRefNoYNr;
        private System.Windows.Forms.MaskedTextBox tbBlankNr;
        private System.Windows.Forms.Label lbGrafa4_2;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa4_2;
        private System.Windows.Forms.Label lbGrafa4_IssuedIn;
        private System.Windows.Forms.MaskedTextBox tbIssuedCountry;
        private System.Windows.Forms.Label lbGrafa4_nameOfCountry1;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa4_3;
        private System.Windows.Forms.Label lbGrafa4_forCountry;
        private System.Windows.Forms.TextBox tbForCountry;
        private System.Windows.Forms.TableLayoutPanel tlpTable;
        private System.Windows.Forms.Label lbGrafa11;
        private System.Windows.Forms.Label lbGrafa10;
        private System.Windows.Forms.Label lbGrafa8;
        private System.Windows.Forms.Label lbGrafa6;
        private System.Windows.Forms.Label lbGrafa7;
        protected System.Windows.Forms.TableLayoutPanel tlpTable_1;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa1;
        private System.Windows.Forms.Label lbGrafa1;
        public System.Windows.Forms.RichTextBox tbSender;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa2;
        private System.Windows.Forms.Label lbGrafa2;
        private System.Windows.Forms.RichTextBox tbRecipient;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa3;
        private System.Windows.Forms.Label lbGrafa3;
        private System.Windows.Forms.RichTextBox tbTransport;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa5;
        private System.Windows.Forms.Label lbGrafa5;
        private System.Windows.Forms.RichTextBox tbServiceMark;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa12;
        private JalvaTor.EAV.Forms.controls.PromptedTextBox tbMadeIn;
        private System.Windows.Forms.Label lbGrafa13_1;
        private System.Windows.Forms.Label lbGrafa13_country;
        private System.Windows.Forms.Label lbGrafa13_2;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa12_1;
        private System.Windows.Forms.Label lbGrafa13_date;
        private System.Windows.Forms.Label lbGrafa13_place;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa12_2;
        private System.Windows.Forms.DateTimePicker dtDeclarationDate;
        private controls.PromptedTextBox tbDeclaratorFio;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa11;
        private System.Windows.Forms.Label lbBelmevelInfo;
        private System.Windows.Forms.Label lbGrafa12;
        private controls.PromptedTextBox tbExpert;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa11_1;
        private System.Windows.Forms.DateTimePicker dtIssued;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa11_2;
        private System.Windows.Forms.Label lbGrafa12_date;
        private System.Windows.Forms.Label lbGrafa12_place;
        private System.Windows.Forms.ContextMenuStrip cmsMadeIn;
        private System.Windows.Forms.ToolStripMenuItem mi_choose_madein;
        private System.Windows.Forms.ContextMenuStrip cmsEmpty;
        private System.Windows.Forms.ContextMenuStrip cmsGrafa12;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_font11;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_font12;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_font8;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_font9;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_font10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_cut;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_copy;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_paste;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_delete;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_selectall;
        private System.Windows.Forms.ContextMenuStrip cmsGrafa13;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_font8;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_font9;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_font10;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_font11;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_font12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_cut;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_copy;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_paste;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_delete;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_selectall;
        private System.Windows.Forms.ToolStripButton btnExcel;
        private System.Windows.Forms.MaskedTextBox tbRefNoCountryFor;
        private System.Windows.Forms.ToolStripButton btnSim;
        private System.Windows.Forms.Label lbGrafa9;
        private controls.PromptedTextBox tbDeclaratorCity;
        private controls.PromptedTextBox tbBelmevelCity;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa12_saveValue;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mi_grafa13_saveValue;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa14;
        private System.Windows.Forms.Label lbGrafa14_2;
        private System.Windows.Forms.RichTextBox rtbFileComment;
        private System.Windows.Forms.Label lbGrafa14_1;
        private System.Windows.Forms.TableLayoutPanel tlpGrafa13_1;
        private System.Windows.Forms.Button btnDeleteFile;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.Button btnUploadFile1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox cbActNotPresent;
        private System.Windows.Forms.Label lbActDate;
        private System.Windows.Forms.Label lbActNumber;
        private System.Windows.Forms.TextBox tbActNumber;
        private System.Windows.Forms.DateTimePicker dtActDate;
    }
}
