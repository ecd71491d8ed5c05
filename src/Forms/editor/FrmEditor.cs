/*
 * Edits one certificate in a window whose mode is stored in Tag as a uint: 0 creates, 1 edits, 2
 * and 3 take other save paths, and 4 leaves most controls disabled. The constructor stores the
 * certificate and sets the title. Load then builds one CertificateItemString row per certificate
 * item into tlpTable_1, decides which controls are enabled, and binds the header fields through
 * bsCertificate. Every add, insert and delete keeps itemStrings index-aligned with the
 * certificate's Items. Save commits pending edits, validates, stores through currentAction or
 * currentManager, writes ARM settings and closes. The second tab previews the report built by
 * frmCertificates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Globalization;
using JalvaTor.EAV.action;
using JalvaTor.Framework.action;
using JalvaTor.EAV.util;
using JalvaTor.Framework.connection;
using log4net;
using JalvaTor.Framework.exception;
using JalvaTor.EAV.Forms.messages;
using JalvaTor.EAV.util.exception;
using JalvaTor.EAV.Forms.certificate;
using JalvaTor.EAV.Forms.reference;

using JalvaTor.Framework.util.enumeration;
using JalvaTor.EAV.models;
using fastReport = FastReport;
using System.Threading;
using System.IO;
using JalvaTor.EAV.Forms.events;

using JalvaTor.Framework.service;
using JalvaTor.Framework.settings;
using JalvaTor.EAV.manager;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.util;
using JalvaTor.EAV.util.helper;

namespace JalvaTor.EAV.Forms.editor
{
    public partial class FrmEditor : Form
    {
        /// <summary>
        /// Created by both constructors and used only on the mode 3 duplicate path in
        /// btnSave_Click.
        /// </summary>
        public ICertificateManager currentManager;
        /// <summary>
        /// Holds one row control per certificate item, in the same order as the certificate's
        /// Items. An index in this list is therefore also the item index passed to
        /// RemoveCertificateItem and InsertCertificateItem. The capacity starts at ITEM_LIMIT,
        /// which is also the add and insert cap.
        /// </summary>
        private IList<controls.CertificateItemString> itemStrings = new List<controls.CertificateItemString>(ITEM_LIMIT);
        /// <summary>
        /// Текущий объект список сертификатов
        /// </summary>
        public CertificateListAction currentAction;

        /// <summary>
        /// Текущий объект - сертификат ЕАВ
        /// </summary>
        public Certificate currentCertificate;

        private System.Resources.ResourceManager localRm;

        /// <summary>
        /// Used by the two save-as-default handlers, which log failures instead of showing them.
        /// </summary>
        public static readonly ILog log = LogManager.GetLogger(typeof(FrmEditor));

        #region Constructor
        /// <summary>
        /// Maximum number of item rows. OnAddCertificateItemString and
        /// OnInsertCertificateItemString both refuse to go past it, so at 300 rows a further add
        /// only shows a warning.
        /// </summary>
        private const int ITEM_LIMIT = 300;

        /// <summary>
        /// Size used when a font binding holds an empty value or a size menu item has no Tag.
        /// </summary>
        private const float DEFAULT_FONT_SIZE = 10f;

        /// <summary>
        /// These five choose/add items are built in DataBinding and inserted at the top of
        /// cmsContragent. cmsContragent_Opening shows only the ones that match the box the menu was
        /// opened on.
        /// </summary>
        private ToolStripMenuItem mi_choose_recipient;
        private ToolStripMenuItem mi_add_recipient;
        private ToolStripMenuItem mi_choose_sender;
        private ToolStripMenuItem mi_add_sender;

        private FormSettings currentSettings;
        private ToolStripMenuItem mi_choose_servicemark;


        /// <summary>
        /// Supplies the print report for the preview tab; only the public constructor sets it.
        /// </summary>
        private FrmCertificates frmCertificates;
        /// <summary>
        /// Full path of the file picked as the attachment. It is passed to
        /// SaveCertificateFromEditor together with tbFileName's text when fileChange is set.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Set by upload and by delete, and cleared after a successful save in modes 0 and 1. It
        /// decides which SaveCertificateFromEditor overload runs.
        /// </summary>
        private bool fileChange = false;


        /// <summary>
        /// Base constructor that both other constructors chain to.
        /// </summary>
        private FrmEditor()
            : base()
        {
            // The culture must be set before InitializeComponent because ApplyResources reads the
            // localized text and layout for the current UI culture. It also governs every
            // float.Parse of font sizes in this form.
            SetCultureInfo(Program.appSettings.Culture);
            this.InitializeComponent();

            this.localRm = new System.Resources.ResourceManager(typeof(FrmEditor));
            // Hides FastReport's own preview toolbar on the second tab.
            previewControl1.ToolbarVisible = false;
        }

        /// <summary>
        /// Unlike the public constructor, this one leaves frmCertificates unset and does not
        /// subscribe to dtIssued. The year part of the reference number then does not follow the
        /// issue date.
        /// </summary>
        private FrmEditor(uint formMode, Certificate certificate)
            : this()
        {
            // Tag carries the mode as a boxed uint. btnSave_Click, Load and RefreshFormAfterImport
            // unbox it with (uint), so any other type stored here would throw
            // InvalidCastException.
            this.Tag = formMode;
            this.currentManager = new CertificateManager();
            this.currentCertificate = certificate;
            this.InitFrom(formMode);
        }

        public FrmEditor(uint formMode, Certificate certificate, FrmCertificates frmCertificates)
            : this()
        {
            this.frmCertificates = frmCertificates;
            this.Tag = formMode;
            this.currentManager = new CertificateManager();
            this.currentCertificate = certificate;
            // Subscribed before Load binds dtIssued, so any later change of the issue date reaches
            // the year part of the reference number.
            this.dtIssued.ValueChanged += new EventHandler(dtIssued_ValueChanged);
            this.InitFrom(formMode);
        }

        /// <summary>
        /// Applies the named culture to both formatting and UI resources of the calling thread. An
        /// unknown culture name makes the CultureInfo constructor throw, which aborts creating the
        /// form.
        /// </summary>
        private void SetCultureInfo(string culture)
        {
            CultureInfo ci = new CultureInfo(culture);
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
        }

        private void InitFrom(uint formMode)
        {
            // CT_3 is shown as the fixed title "СТ-3"; every other type uses its enum name.
            this.Text = this.currentCertificate.CertificateType.Equals(CertificateType.CT_3) ? "СТ-3" : this.currentCertificate.CertificateType.ToString();
            // Only modes 0 and 1 add a suffix; every other mode keeps the bare type title.
            switch (formMode)
            {
                case 0://Создать сертификат
                    this.Text += ". Новый сертификат.";
                    break;
                case 1://Редактировать сертификат
                    this.Text += ". Редактирование сертификата.";
                    break;

            }
            // Every mode except 4 gets at least one item, so the table never opens empty for
            // editing. In mode 4 an empty certificate stays empty.
            if (formMode != 4 && this.currentCertificate.Items.Count == 0)
            {
                this.currentCertificate.AddCertificateItem();
            }
            // Excel import is offered in modes 0, 1 and 2 only.
            this.btnExcel.Visible = formMode <= 2;
            // Both header labels are chosen by the same test: EAV gets one text, and every other
            // type gets the other.
            lbGrafa4_2.Text = this.currentCertificate.CertificateType.Equals(CertificateType.EAV) ? "EAEU-VN FTA\nCertificate of Origin\nForm EAV" : "EAEU-IRAN FTA\nCertificate of Origin\nForm СТ-3";
            lbGrafa13_2.Text = this.currentCertificate.CertificateType.Equals(CertificateType.EAV) ? "and that they comply with the rules of origin as provided for\nin Chapter 4 (Rules of Origin) of the EAEU-VN FTA" :
                "and that they comply with the rules of origin as provided\nin Chapter 6 (Rules of Origin) of the EAEU-IRAN FTA";

        }

        /// <summary>
        /// Builds the row controls for the current certificate items and sets which controls may be
        /// edited. It expects itemStrings to be empty on entry, because row i is looked up by the
        /// loop counter. Load calls it once, and RefreshFormAfterImport clears the list before
        /// calling it again.
        /// </summary>
        private void InitPages(uint formMode)
        {
            int i = 0;
            foreach (CertificateItem item in this.currentCertificate.Items)
            {
                this.AddCertificateItemWithoutRender(item);
                // Every row gets the single FSize6 size, parsed with the thread culture, so "9"
                // gives 9 pt in all rows.
                this.itemStrings[i].FontChange(float.Parse(this.currentCertificate.FSize6));
                i++;
            }
            // Rows are added without layout and laid out once here, instead of once per item.
            this.RenderedItemsTable();

            //Назначение доступа
            this.tbSender.Enabled = formMode < 3;
            // Modes 0 to 2 may edit the content text. Modes 0 to 3 may edit numbers, names and
            // dates. Only modes 0 and 1 may change the attached file.
            this.tbRecipient.Enabled = formMode < 3;
            this.tbServiceMark.Enabled = formMode < 3;
            this.tbBlankNr.Enabled = formMode < 4;
            // The country, year and Belmevel parts of the reference number are never editable.
            // They are filled from the certificate in DataBinding, and the year also by
            // dtIssued_ValueChanged.
            this.tbRefNoCountryFor.Enabled = false;
            this.tbRefNoYNr.Enabled = false;
            this.tbRefNoBelmevelNr.Enabled = false;
            this.tbRefNoNr.Enabled = formMode < 4;
            this.tbExpert.Enabled = formMode < 4;
            this.dtIssued.Enabled = formMode < 4;
            this.tbMadeIn.Enabled = formMode < 3;
            this.tbDeclaratorFio.Enabled = formMode < 4;
            this.dtDeclarationDate.Enabled = formMode < 4;
            this.tbTransport.Enabled = formMode < 3;
            this.tbBelmevelCity.Enabled = formMode < 4;
            this.tbDeclaratorCity.Enabled = formMode < 4;
            this.rtbFileComment.Enabled = formMode <= 1;
            this.btnUploadFile1.Enabled = formMode <= 1;
            this.btnDeleteFile.Enabled = formMode <= 1;
        }

        /// <summary>
        /// Binds the certificate's header fields to the controls through bsCertificate and adds the
        /// code-built menu items. Most text bindings use OnValidation, so a typed value reaches the
        /// certificate only when its box validates. That is why the menu and save handlers call
        /// Validate or WriteValue. Load runs this once, after InitPages.
        /// </summary>
        private void DataBinding()
        {
            bsCertificate.DataSource = this.currentCertificate;
            // Font bindings store only a size string in the FSizeN properties. FontFormat turns
            // that string into a Font for display, and FontSizeParse turns the Font back into its
            // size.
            Binding fb1 = new Binding("Font", bsCertificate, "FSize1", false, DataSourceUpdateMode.OnValidation);
            fb1.Format += new ConvertEventHandler(this.FontFormat);
            fb1.Parse += new ConvertEventHandler(this.FontSizeParse);
            tbSender.DataBindings.Add(fb1);
            tbSender.DataBindings.Add("Text", bsCertificate, "Sender", false, DataSourceUpdateMode.OnValidation);
            // Wheel handling moves focus away from the box; see OnRichTextBox_MouseWheel.
            this.tbSender.MouseWheel += new MouseEventHandler(OnRichTextBox_MouseWheel);

            tbRecipient.DataBindings.Add("Text", bsCertificate, "Recipient", false, DataSourceUpdateMode.OnValidation);
            Binding fb2 = new Binding("Font", bsCertificate, "FSize2", false, DataSourceUpdateMode.OnValidation);
            fb2.Format += new ConvertEventHandler(this.FontFormat);
            fb2.Parse += new ConvertEventHandler(this.FontSizeParse);
            tbRecipient.DataBindings.Add(fb2);
            this.tbRecipient.MouseWheel += new MouseEventHandler(OnRichTextBox_MouseWheel);

            tbTransport.DataBindings.Add("Text", bsCertificate, "Transport", false, DataSourceUpdateMode.OnValidation);
            Binding fb3 = new Binding("Font", bsCertificate, "FSize3", false, DataSourceUpdateMode.OnValidation);
            fb3.Format += new ConvertEventHandler(this.FontFormat);
            fb3.Parse += new ConvertEventHandler(this.FontSizeParse);
            tbTransport.DataBindings.Add(fb3);
            this.tbTransport.MouseWheel += new MouseEventHandler(OnRichTextBox_MouseWheel);

            Binding sb = new Binding("Text", bsCertificate, "SupportInfo", false, DataSourceUpdateMode.OnValidation);
            tbServiceMark.DataBindings.Add(sb);
            Binding fb5 = new Binding("Font", bsCertificate, "FSize5", false, DataSourceUpdateMode.OnValidation);
            fb5.Format += new ConvertEventHandler(this.FontFormat);
            fb5.Parse += new ConvertEventHandler(this.FontSizeParse);
            tbServiceMark.DataBindings.Add(fb5);
            this.tbServiceMark.MouseWheel += new MouseEventHandler(OnRichTextBox_MouseWheel);

            // Formatting is enabled and the update mode is OnPropertyChanged, so every keystroke
            // runs BlankNoToInt and writes BlankNo at once.
            Binding blankNoBinding = new Binding("Text", this.bsCertificate, "BlankNo", true, DataSourceUpdateMode.OnPropertyChanged);
            blankNoBinding.Format += new ConvertEventHandler(BlankNoToString);
            blankNoBinding.Parse += new ConvertEventHandler(BlankNoToInt);
            tbBlankNr.DataBindings.Add(blankNoBinding);

            // These values are copied once rather than bound. tbRefNoYNr is later kept current by
            // dtIssued_ValueChanged, and panel1_Validating rebuilds ReferenceNo from all four
            // reference boxes.
            tbForCountry.Text = (this.bsCertificate.DataSource as Certificate).ForCountry;
            tbIssuedCountry.Text = (this.bsCertificate.DataSource as Certificate).IssuedIn;
            tbRefNoCountryFor.Text = (this.bsCertificate.DataSource as Certificate).GetRefNoCountryFor();
            tbRefNoYNr.Text = (this.bsCertificate.DataSource as Certificate).GetRefNoYNr();
            tbRefNoBelmevelNr.Text = (this.bsCertificate.DataSource as Certificate).GetRefNoBelmevelNr();
            // Only the number part is trimmed here; panel1_Validating trims all four parts when it
            // joins them.
            tbRefNoNr.Text = (this.bsCertificate.DataSource as Certificate).GetRefNoNr().Trim();



            //лбЭксперт
            Binding eb1 = new Binding("Text", bsCertificate, "Expert", false, DataSourceUpdateMode.OnValidation);
            tbExpert.DataBindings.Add(eb1);
            // Both tbExpert and tbBelmevelCity read FSize12 with DataSourceUpdateMode.Never, so they
            // never write it. Only lbBelmevelInfo's binding below writes FSize12, through
            // grafa12FontSize_Click.
            Binding eb2 = new Binding("Font", bsCertificate, "FSize12", false, DataSourceUpdateMode.Never);
            eb2.Format += new ConvertEventHandler(this.FontFormat);
            eb2.Parse += new ConvertEventHandler(this.FontSizeParse);
            tbExpert.DataBindings.Add(eb2);
            // BelmevelInfo is only shown, never written back.
            lbBelmevelInfo.DataBindings.Add("Text", bsCertificate, "BelmevelInfo", false, DataSourceUpdateMode.Never);
            Binding eb3 = new Binding("Font", bsCertificate, "FSize12", false, DataSourceUpdateMode.OnValidation);
            eb3.Format += new ConvertEventHandler(this.FontFormat);
            eb3.Parse += new ConvertEventHandler(this.FontSizeParse);
            lbBelmevelInfo.DataBindings.Add(eb3);
            // The issue date is bound through the picker's Text, so the certificate's Issued value
            // travels as text and is written on validation.
            dtIssued.DataBindings.Add("Text", bsCertificate, "Issued", false, DataSourceUpdateMode.OnValidation);

            // tbMadeIn is read-only, so its value arrives only from OnChooseCountry, which writes
            // it straight back.
            tbMadeIn.DataBindings.Add("Text", this.bsCertificate, "MadeIn", false, DataSourceUpdateMode.OnPropertyChanged);

            tbDeclaratorFio.DataBindings.Add("Text", bsCertificate, "DeclaratorFio", false, DataSourceUpdateMode.OnValidation);
            Binding fbDeclaratorFio = new Binding("Font", bsCertificate, "FSize13", false, DataSourceUpdateMode.OnValidation);
            fbDeclaratorFio.Format += new ConvertEventHandler(this.FontFormat);
            fbDeclaratorFio.Parse += new ConvertEventHandler(this.FontSizeParse);
            this.tbDeclaratorFio.DataBindings.Add(fbDeclaratorFio);

            // The declaration date is written as soon as the picker changes, unlike the issue
            // date, which waits for validation.
            this.dtDeclarationDate.DataBindings.Add("Text", this.bsCertificate, "Declaration", false, DataSourceUpdateMode.OnPropertyChanged);

            this.tbBelmevelCity.DataBindings.Add("Text", this.bsCertificate, "BelmevelCity", false, DataSourceUpdateMode.OnValidation);
            Binding fbBelmevelCity = new Binding("Font", this.bsCertificate, "FSize12", false, DataSourceUpdateMode.Never);
            fbBelmevelCity.Format += new ConvertEventHandler(this.FontFormat);
            fbBelmevelCity.Parse += new ConvertEventHandler(this.FontSizeParse);
            this.tbBelmevelCity.DataBindings.Add(fbBelmevelCity);

            this.tbDeclaratorCity.DataBindings.Add("Text", this.bsCertificate, "DeclaratorCity", false, DataSourceUpdateMode.OnValidation);
            // tbDeclaratorCity only reads FSize13. tbDeclaratorFio's binding is the one that
            // writes it, through mi_grafa13_font_Click.
            Binding fbDeclaratorCity = new Binding("Font", this.bsCertificate, "FSize13", false, DataSourceUpdateMode.Never);
            fbDeclaratorCity.Format += new ConvertEventHandler(this.FontFormat);
            fbDeclaratorCity.Parse += new ConvertEventHandler(this.FontSizeParse);
            this.tbDeclaratorCity.DataBindings.Add(fbDeclaratorCity);

            //Данные по графе 14
            this.rtbFileComment.DataBindings.Add("Text", this.bsCertificate, "FileComment", false, DataSourceUpdateMode.OnValidation);
            // The file name is shown as plain text, not bound. btnUploadFile1_Click and
            // btnDeleteFile_Click change it, and save passes it to SaveCertificateFromEditor.
            this.tbFileName.Text = this.currentCertificate.FileName;
            this.tbActNumber.DataBindings.Add("Text", this.bsCertificate, "ActNumber", false, DataSourceUpdateMode.OnValidation);
            // ActPresent 0 means there is no act. When this turns the box on,
            // cbActNotPresent_CheckedChanged hides the act number and date controls. A missing
            // ActDate shows today's date.
            this.cbActNotPresent.Checked = currentCertificate.ActPresent == 0;
            this.dtActDate.Value = currentCertificate.ActDate ?? DateTime.Now;

            #region Context menu
            // The choose and add items get their text from the resource keys "mi_choose" and
            // "mi_add". The three choose items share one Name and the two add items share another,
            // so none of them is looked up by name.
            this.mi_choose_sender = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_choose_sender.Click += new System.EventHandler(this.mi_choose_sender_Click);
            this.mi_choose_sender.Name = "mi_choose";
            System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditor));
            rm.ApplyResources(this.mi_choose_sender, "mi_choose");

            this.mi_choose_recipient = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_choose_recipient.Click += new System.EventHandler(this.mi_choose_recipient_Click);
            this.mi_choose_recipient.Name = "mi_choose";
            rm.ApplyResources(this.mi_choose_recipient, "mi_choose");

            this.mi_choose_servicemark = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_choose_servicemark.Click += new System.EventHandler(this.mi_choose_servicemark_Click);
            this.mi_choose_servicemark.Name = "mi_choose";
            rm.ApplyResources(this.mi_choose_servicemark, "mi_choose");

            this.mi_add_recipient = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_add_recipient.Click += new System.EventHandler(this.mi_add_recipient_Click);
            this.mi_add_recipient.Name = "mi_add";
            rm.ApplyResources(this.mi_add_recipient, "mi_add");

            this.mi_add_sender = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_add_sender.Click += new System.EventHandler(this.mi_add_sender_Click);
            this.mi_add_sender.Name = "mi_add";
            rm.ApplyResources(this.mi_add_sender, "mi_add");

            // Inserted in front of toolStripSeparator3. The resulting order is choose sender,
            // choose recipient, choose service mark, add sender, add recipient, then the separator
            // and the font sizes.
            this.cmsContragent.Items.Insert(0, this.mi_choose_sender); //Выбрать
            this.cmsContragent.Items.Insert(1, mi_choose_recipient);
            this.cmsContragent.Items.Insert(2, mi_choose_servicemark);
            this.cmsContragent.Items.Insert(3, mi_add_sender);
            this.cmsContragent.Items.Insert(4, mi_add_recipient);
            #endregion
        }

        /// <summary>
        /// Shows BlankNo left-padded with zeros to seven characters: 42 becomes "0000042". A value
        /// of eight or more digits is left unchanged.
        /// </summary>
        private void BlankNoToString(object sender, ConvertEventArgs cevent)
        {
            // Only conversions to string are handled; any other target type passes through
            // unchanged.
            if (cevent.DesiredType != typeof(string))
                return;
            StringBuilder value = new StringBuilder(cevent.Value.ToString());
            while (value.Length < 7)
            {
                value.Insert(0, "0");
            }
            cevent.Value = value.ToString();
        }

        /// <summary>
        /// Turns the typed blank number back into an int, so "0000042" is stored as 42. Non-numeric
        /// text makes int.Parse throw FormatException.
        /// </summary>
        private void BlankNoToInt(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(int))
                return;
            cevent.Value = int.Parse(cevent.Value.ToString(), NumberStyles.Integer);
        }
        #endregion

        #region Save
        /// <summary>
        /// Validate(false) commits the focused control's pending OnValidation value before anything
        /// reads the certificate. Mono's Validate does nothing and a tool strip button takes no
        /// focus, so the focus then moves to the tab control, which validates the box it leaves
        /// and the panels around it. Each failure path returns, which leaves the form open and
        /// skips the ARM settings write.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Validate(false);
            this.tabControl1.Focus();
            // The current ARM is fetched and its settings loaded before saving. They are written
            // back at the end only if no branch returned early.
            Framework.model.Arm arm = JalvaTor.Framework.service.GlobalContextService.GetCurrentArm();
            IArmManager amanager = ArmManager.Instance;
            amanager.LoadArmSettings(arm);
            // Modes 0 and 1 run full validation, then save. When a file was picked or removed, its
            // name and path are saved with the certificate.
            if (((uint)this.Tag) == 0 || ((uint)this.Tag) == 1) //add, edit
            {
                try
                {
                    // BeforeSave runs first and copies the act controls into the certificate, so
                    // ValidateForm's ActNumber and ActDate checks see the current values.
                    BeforeSave();
                    ValidateForm();

                    if (fileChange)
                        currentAction.SaveCertificateFromEditor(currentCertificate, tbFileName.Text, this.filePath);
                    else
                        currentAction.SaveCertificateFromEditor(currentCertificate);
                    // Cleared only after a successful save, so a failed save keeps the pending
                    // file change for the next try.
                    fileChange = false;
                }
                catch (AppValidateException ve)
                {
                    // Validation errors carry their own message. The return leaves the form open
                    // with the marks that ValidateForm set.
                    ErrorMessage.ShowAndLog(ve.Message, ve);
                    return;
                }
                catch (AppException lde)
                {
                    ErrorMessage.ShowAndLog(lde.Message, lde);
                    return;
                }
                catch (Exception lde)
                {
                    // Unexpected exceptions are reported through a resource key rather than their
                    // own message.
                    ErrorMessage.ShowAndLog("error_certificate_save_newcertificate", lde);
                    return;
                }
            }
            else if (((uint)this.Tag) == 2) //sendtotpp
            {
                // Mode 2 saves the same way but never passes a file, and it reports
                // AppSyncException through its own branch.
                try
                {
                    BeforeSave();
                    ValidateForm();
                    currentAction.SaveCertificateFromEditor(currentCertificate);
                }
                catch (AppValidateException ve)
                {
                    ErrorMessage.ShowAndLog(ve.Message, ve);
                    return;
                }
                catch (AppSyncException se)
                {
                    ErrorMessage.ShowAndLog(se.Message, se);
                    return;
                }
                catch (AppException lde)
                {
                    ErrorMessage.ShowAndLog(lde.Message, lde);
                    return;
                }
                catch (Exception lde)
                {
                    ErrorMessage.ShowAndLog("error_certificate_save_certificate", lde);
                    return;
                }
            }
            else if (((uint)this.Tag) == 3)
            {
                // Mode 3 checks only the reference number, declarant and expert, then asks the
                // manager to create the duplicate for the current ARM.
                try
                {
                    BeforeSave();
                    ValidateFormDuplicate();
                    this.currentManager.CreateDuplicateCertificateOnline(this.currentCertificate, arm);
                }
                catch (AppValidateException ve)
                {
                    ErrorMessage.ShowAndLog(ve.Message, ve);
                    return;
                }
                catch (AppException lde)
                {
                    ErrorMessage.ShowAndLog(lde.Message, lde);
                    return;
                }
                catch (Exception lde)
                {
                    ErrorMessage.ShowAndLog("error_certificate_save_newcertificate", lde);
                    return;
                }
            }

            // Reached after any successful branch. Modes outside 0 to 3 also get here: they save
            // nothing but still write ARM settings and close.
            if (arm != null)
            {
                // In every mode except 1, the last used blank number is remembered per type, with
                // EAV under one key and every other type under the other. The number is read from
                // currentAction's model, not from currentCertificate.
                if ((uint)this.Tag != 1)
                { //не редактирование
                    //сохранение последнего использованного бланка
                    if (this.currentCertificate.CertificateType.Equals(CertificateType.EAV))
                        arm.ArmSettings.SetInt("Eav_LastBlankNr", this.currentAction.getModel().BlankNo);
                    else
                        arm.ArmSettings.SetInt("Ct3_LastBlankNr", this.currentAction.getModel().BlankNo);
                }
                // The ARM is saved and set again as current, so later reads see the updated last
                // blank number.
                amanager.SaveArmSettings(arm);
                GlobalContextService.SetCurrentArm(arm);
            }
            // The form is closed first, and CertificateChanged listeners are notified only on this
            // successful path.
            this.Close();
            OnCertificateChanged();
        }

        /// <summary>
        /// Copies the act part of the form into the certificate. With the no-act box checked,
        /// ActPresent becomes 0 and both act fields are set to null, so values typed before
        /// checking the box are dropped. Otherwise ActPresent is 1 and the picker and box values
        /// are copied.
        /// </summary>
        private void BeforeSave()
        {
            this.currentCertificate.ActPresent = (uint)(this.cbActNotPresent.Checked ? 0 : 1);
            if (this.currentCertificate.ActPresent == 0)
            {
                this.currentCertificate.ActDate = null;
                this.currentCertificate.ActNumber = null;
                return;
            }

            this.currentCertificate.ActDate = this.dtActDate.Value;
            this.currentCertificate.ActNumber = this.tbActNumber.Text;
        }
        #endregion

        #region DataOnForm

        /// <summary>
        /// The order matters: EditorOpen listeners run first, the rows are built before the
        /// bindings, and the layout is placed after both.
        /// </summary>
        private void FrmEditor_Load(object sender, EventArgs e)
        {
            this.OnEditorOpen();
            this.InitPages((uint)this.Tag);
            this.DataBinding();
            // Centres the 797-pixel-wide table in the panel, so a 1000-pixel panel gives x = 101.
            // The top is the panel padding plus the current scroll offset, which is zero or
            // negative.
            this.tlpMain.Location = new System.Drawing.Point((panel1.Width - this.tlpMain.MinimumSize.Width) / 2, panel1.Padding.Top + panel1.AutoScrollPosition.Y);
            // Starts the view at the top, overriding the scroll position of 926 set in the
            // designer.
            this.panel1.VerticalScroll.Value = 0;
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Closes without saving. Values already written into currentCertificate through the
        /// bindings stay in that object.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Raised by a row control, whose sender is the row to delete.
        /// </summary>
        public void OnDeleteCertificateItemString(object sender, EventArgs e)
        {
            this.DeleteCertificateItemString(sender as controls.CertificateItemString);
        }

        /// <summary>
        /// The index is taken before the row leaves the list, so the same position is removed from
        /// the certificate and the two lists stay aligned. A row not in the list only triggers a
        /// relayout. If the last item goes, a fresh empty item is added, so the table always keeps
        /// one row.
        /// </summary>
        private void DeleteCertificateItemString(controls.CertificateItemString currentItemString)
        {
            if (this.itemStrings.Contains(currentItemString))
            {
                int index = this.itemStrings.IndexOf(currentItemString);
                this.itemStrings.Remove(currentItemString);
                (this.bsCertificate.DataSource as Certificate).RemoveCertificateItem(index);
            }
            if ((this.bsCertificate.DataSource as Certificate).Items.Count == 0)
            {
                this.AddCertificateItem();
            }
            this.RenderedItemsTable();
        }


        /// <summary>
        /// Raised at the start of Load, before any rows or bindings exist.
        /// </summary>
        public event EditorOpenEventHandler EditorOpen;
        public delegate void EditorOpenEventHandler(object sender, EventArgs e);
        public virtual void OnEditorOpen()
        {
            if (EditorOpen != null)
            {
                EditorOpen(this, new EventArgs());
            }
        }


        /// <summary>
        /// Raised from FormClosed, whether the form was saved or cancelled.
        /// </summary>
        public event EditorCloseEventHandler EditorClose;
        public delegate void EditorCloseEventHandler(object sender, EventArgs e);
        public virtual void OnEditorClose()
        {
            if (EditorClose != null)
            {
                EditorClose(this, new EventArgs());
            }
        }

        private void FrmEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.OnEditorClose();
        }


        /// <summary>
        /// Raised only by btnSave_Click, after a successful save and Close.
        /// </summary>
        public event CertificateChangedEventHandler CertificateChanged;
        public delegate void CertificateChangedEventHandler(object sender, EventArgs e);
        public virtual void OnCertificateChanged()
        {
            if (CertificateChanged != null)
            {
                CertificateChanged(this, new EventArgs());
            }
        }


        public event SyncDuplicateEventHandler SyncDuplicate;
        public delegate void SyncDuplicateEventHandler(object sender, EventArgs e);
        public virtual void OnSyncDuplicate()
        {
            if (SyncDuplicate != null)
            {
                SyncDuplicate(this, new EventArgs());
            }
        }

        /// <summary>
        /// Sets the sender's height to the new content height. The sender must be a RichTextBox;
        /// otherwise the cast gives null and the assignment throws.
        /// </summary>
        public void richTextBox_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            (sender as RichTextBox).Height = e.NewRectangle.Height;
        }

        /// <summary>
        /// Moving focus to the panel takes it from the rich text box, so further wheel turns scroll
        /// the whole panel. Leaving the box also validates it, which commits its OnValidation
        /// bindings.
        /// </summary>
        public void OnRichTextBox_MouseWheel(object sender, MouseEventArgs e)
        {
            this.panel1.Focus();
        }

        /// <summary>
        /// Imports fields and items from an xlsx file, and returns early if the dialog is
        /// cancelled. The certificate the action returns replaces currentCertificate and is rebound
        /// by RefreshFormAfterImport. On error the current certificate stays as it was.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            string fileName;
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "XLSX|*.xlsx";
            open.Title = "Выбирите Excel-файл";
            open.RestoreDirectory = true;
            if (open.ShowDialog() == DialogResult.OK)
                fileName = open.FileName;
            else
                fileName = String.Empty;

            if (String.IsNullOrEmpty(fileName))
                return;

            try
            {
                this.currentCertificate = this.currentAction.ImportCertificateFromExcel(fileName, this.currentCertificate);
                this.RefreshFormAfterImport();
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
            catch (Exception ex)
            {
                ErrorMessage.ShowAndLog("error_import_document", ex);
            }
        }

        /// <summary>
        /// Opens the connection dialog modally. A downloaded document comes back through
        /// OnSimDownloadDocument while the dialog is still open.
        /// </summary>
        private void btnSim_Click(object sender, EventArgs e)
        {
            FrmSimConnection f = new FrmSimConnection(this.currentCertificate.CertificateType);
            f.Owner = this;
            f.SimDownloadDocument += new FrmSimConnection.SimDownloadDocumentEventHandler(this.OnSimDownloadDocument);
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Builds a new certificate from the downloaded document, keeping this certificate's blank
        /// number, reference number and type. It then refreshes the form the same way as the Excel
        /// import.
        /// </summary>
        private void OnSimDownloadDocument(object sender, SimDownloadDocumentEventArgs e)
        {
            try
            {
                this.currentCertificate = this.currentAction.SimDocumentPrepare(e.Document, this.currentCertificate.BlankNo, this.currentCertificate.ReferenceNo, this.currentCertificate.CertificateType);
                this.RefreshFormAfterImport();
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
            catch (Exception ex)
            {
                ErrorMessage.ShowAndLog("message_error", ex);
            }
        }

        /// <summary>
        /// Replaces the rows and bound values with those of the new currentCertificate. The list is
        /// cleared first because InitPages indexes rows by position. ResetBindings(false) makes
        /// every bound control reread its value, with the schema unchanged. InitPages then rebuilds
        /// the rows and re-applies the enabled state.
        /// </summary>
        private void RefreshFormAfterImport()
        {
            this.itemStrings.Clear();
            if (this.currentCertificate.Items.Count == 0)
            {
                this.currentCertificate.AddCertificateItem();
            }
            this.bsCertificate.DataSource = this.currentCertificate;
            this.bsCertificate.ResetBindings(false);
            this.InitPages((uint)this.Tag);
        }
        #endregion

        #region Rendered
        /// <summary>
        /// Wraps an item that is already in the certificate and relays out the table; the
        /// certificate itself is not changed.
        /// </summary>
        private void AddCertificateItem(CertificateItem item)
        {
            controls.CertificateItemString controlItem = new controls.CertificateItemString(this, item, this.currentCertificate);
            this.itemStrings.Add(controlItem);
            this.RenderedItemsTable();
        }

        /// <summary>
        /// Adds a new item to the certificate first and then its row, so the two lists grow
        /// together.
        /// </summary>
        private void AddCertificateItem()
        {
            CertificateItem item = (this.bsCertificate.DataSource as Certificate).AddCertificateItem();

            controls.CertificateItemString controlItem = new controls.CertificateItemString(this, item, this.currentCertificate);
            this.itemStrings.Add(controlItem);

            this.RenderedItemsTable();
        }

        /// <summary>
        /// Same as AddCertificateItem(CertificateItem) but without layout, for loops that render
        /// once at the end.
        /// </summary>
        private void AddCertificateItemWithoutRender(CertificateItem item)
        {
            controls.CertificateItemString controlItem = new controls.CertificateItemString(this, item, this.currentCertificate);
            this.itemStrings.Add(controlItem);
        }

        /// <summary>
        /// Rebuilds tlpTable_1 from itemStrings: all row controls are removed and re-added in list
        /// order, with one auto-sized row each. Layout of both tables is suspended so the rows are
        /// placed in a single pass.
        /// </summary>
        private void RenderedItemsTable()
        {
            this.tlpMain.SuspendLayout();
            this.tlpTable_1.SuspendLayout();
            this.tlpTable_1.Controls.Clear();
            this.tlpTable_1.RowCount = this.itemStrings.Count;
            tlpTable_1.RowStyles.Clear();
            // One style per row: Mono spreads the rows that have none over the table's height.
            foreach (controls.CertificateItemString row in this.itemStrings)
                tlpTable_1.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            for (int i = 0; i < this.itemStrings.Count; i++)
            {
                this.tlpTable_1.Controls.Add(this.itemStrings[i], 0, i);
                // Docked to the top and sized to the table, so each row fills the full width.
                this.itemStrings[i].Dock = DockStyle.Top;
                this.itemStrings[i].Width = this.tlpTable_1.Width;

                // Each row copies the column widths of tlpTable, whose first row holds the labels
                // lbGrafa6 to lbGrafa11, so the item cells line up under them.
                this.itemStrings[i].AttachStyleColumn(this.tlpTable.ColumnStyles);
            }
            this.tlpTable_1.ResumeLayout();
            this.tlpMain.ResumeLayout();
        }
        #endregion

        #region Validation
        /// <summary>
        /// Marks each invalid header field with the certificate's error text for that property, and
        /// asks each row to validate itself. Marks from an earlier attempt are cleared first. If
        /// any field or row failed, it throws AppValidateException, which btnSave_Click shows while
        /// keeping the form open.
        /// </summary>
        private void ValidateForm()
        {
            bool columnsFilled = true;
            Certificate cert = this.bsCertificate.DataSource as Certificate;
            if (cert != null)
            {
                this.ResetValidationErrors();
                this.m_ErrorProvider.SetError(this.tbRefNoNr, cert["ReferenceNo"]);
                this.m_ErrorProvider.SetError(this.tbSender, cert["Sender"]);
                this.m_ErrorProvider.SetError(this.tbRecipient, cert["Recipient"]);
                this.m_ErrorProvider.SetError(this.tbDeclaratorFio, cert["DeclaratorFio"]);
                this.m_ErrorProvider.SetError(this.tbExpert, cert["Expert"]);
                this.m_ErrorProvider.SetError(this.tbMadeIn, cert["MadeIn"]);
                this.m_ErrorProvider.SetError(this.tbTransport, cert["Transport"]);
                this.m_ErrorProvider.SetError(this.tbServiceMark, cert["SupportInfo"]);
                this.m_ErrorProvider.SetError(this.tbBelmevelCity, cert["BelmevelCity"]);
                this.m_ErrorProvider.SetError(this.tbDeclaratorCity, cert["DeclaratorCity"]);

                // The act fields are checked only when the no-act box is clear, matching
                // BeforeSave, which sets them to null otherwise.
                if (!this.cbActNotPresent.Checked)
                {
                    this.m_ErrorProvider.SetError(this.tbActNumber, cert["ActNumber"]);
                    this.m_ErrorProvider.SetError(this.dtActDate, cert["ActDate"]);
                }

                // Every row is validated without stopping at the first failure, so each bad row
                // gets its own marks.
                foreach (controls.CertificateItemString cis in itemStrings)
                {
                    if (!cis.ValidateStringError())
                    {
                        columnsFilled = false;
                    }
                }

                if (!columnsFilled || this.m_ErrorProvider.HasErrors)
                {
                    throw new AppValidateException("Не все данные заполнены правильно");
                }
            }
        }

        /// <summary>
        /// Checks only the reference number, declarant and expert; item rows are not validated in
        /// this path.
        /// </summary>
        private void ValidateFormDuplicate()
        {
            Certificate cert = this.bsCertificate.DataSource as Certificate;
            if (cert != null)
            {
                this.ResetValidationErrors();
                this.m_ErrorProvider.SetError(this.tbRefNoNr, cert["ReferenceNo"]);
                this.m_ErrorProvider.SetError(this.tbDeclaratorFio, cert["DeclaratorFio"]);
                this.m_ErrorProvider.SetError(this.tbExpert, cert["Expert"]);

                if (this.m_ErrorProvider.HasErrors)
                {
                    throw new AppValidateException("Не все данные заполнены правильно");
                }
            }
        }
        #endregion

        #region Форматирование текста
        /// <summary>
        /// Prepares the shared text menu for the box it was opened on. Validate first commits the
        /// focused box's pending value. A font item is checked only when its Tag equals the box's
        /// size exactly: a 10 pt box checks "10", while an 8.25 pt box checks none. Items without a
        /// Tag, such as cut or choose, are unchecked.
        /// </summary>
        private void cmsContragent_Opening(object sender, CancelEventArgs e)
        {
            this.Validate();
            float fontSize = (sender as ContextMenuStrip).SourceControl.Font.Size;
            foreach (ToolStripItem item in (sender as ContextMenuStrip).Items)
            {
                if (!(item is System.Windows.Forms.ToolStripSeparator))
                {
                    if (item.Tag != null && float.Parse(item.Tag as String) == fontSize)
                    {
                        (item as ToolStripMenuItem).Checked = true;
                    }
                    else
                    {
                        (item as ToolStripMenuItem).Checked = false;
                    }
                }
            }
            (sender as ContextMenuStrip).SourceControl.Focus();

            // Cut, copy and delete need a selection; paste and select all are never disabled here.
            if ((sender as ContextMenuStrip).SourceControl is System.Windows.Forms.TextBoxBase)
            {
                if ((((sender as ContextMenuStrip).SourceControl as TextBoxBase).SelectedText.Length == 0))
                {
                    this.cmsContragent.Items["mi_contragent_cut"].Enabled = false;
                    this.cmsContragent.Items["mi_contragent_copy"].Enabled = false;
                    this.cmsContragent.Items["mi_contragent_delete"].Enabled = false;
                }
                else
                {
                    this.cmsContragent.Items["mi_contragent_cut"].Enabled = true;
                    this.cmsContragent.Items["mi_contragent_copy"].Enabled = true;
                    this.cmsContragent.Items["mi_contragent_delete"].Enabled = true;
                }
            }
            // The sender and recipient get choose and add, and the service mark gets only choose.
            // Transport and any other box, such as the file comment, get neither, and the
            // separator below them is hidden too.
            if ((sender as ContextMenuStrip).SourceControl.Equals(this.tbSender))
            {
                this.mi_choose_sender.Visible = true;
                this.mi_add_sender.Visible = true;
                this.mi_choose_recipient.Visible = false;
                this.mi_add_recipient.Visible = false;
                this.mi_choose_servicemark.Visible = false;
                this.toolStripSeparator3.Visible = true;
            }
            else if ((sender as ContextMenuStrip).SourceControl.Equals(this.tbRecipient))
            {
                this.mi_choose_sender.Visible = false;
                this.mi_add_sender.Visible = false;
                this.mi_choose_recipient.Visible = true;
                this.mi_add_recipient.Visible = true;
                this.mi_choose_servicemark.Visible = false;
                this.toolStripSeparator3.Visible = true;
            }
            else if ((sender as ContextMenuStrip).SourceControl.Equals(this.tbServiceMark))
            {
                this.mi_choose_sender.Visible = false;
                this.mi_add_sender.Visible = false;
                this.mi_choose_recipient.Visible = false;
                this.mi_add_recipient.Visible = false;
                this.mi_choose_servicemark.Visible = true;
                this.toolStripSeparator3.Visible = true;
            }
            else if ((sender as ContextMenuStrip).SourceControl.Equals(this.tbTransport))
            {
                this.mi_choose_sender.Visible = false;
                this.mi_add_sender.Visible = false;
                this.mi_choose_recipient.Visible = false;
                this.mi_add_recipient.Visible = false;
                this.mi_choose_servicemark.Visible = false;
                this.toolStripSeparator3.Visible = false;
            }
            else
            {
                this.mi_choose_sender.Visible = false;
                this.mi_add_sender.Visible = false;
                this.mi_choose_recipient.Visible = false;
                this.mi_add_recipient.Visible = false;
                this.mi_choose_servicemark.Visible = false;
                this.toolStripSeparator3.Visible = false;
            }
        }

        /// <summary>
        /// Opens the counterparty list modally, and the choice comes back through OnChooseSender.
        /// The recipient variant passes 1 as the second argument where this one passes 0.
        /// </summary>
        private void mi_choose_sender_Click(object sender, EventArgs e)
        {
            JalvaTor.EAV.Forms.reference.FrmContragents f = new JalvaTor.EAV.Forms.reference.FrmContragents(1, 0);
            f.Owner = this;
            f.ChooseModel += new FrmContragents.ChooseModelEventHandler(this.OnChooseSender);
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// WriteValue stores the chosen title in the certificate at once instead of waiting for the
        /// box to validate.
        /// </summary>
        private void OnChooseSender(object sender, EAV.Forms.events.ChooseEventArgs<Contragent> e)
        {
            this.tbSender.Text = e.ChoosenModel.Title;
            this.tbSender.DataBindings["Text"].WriteValue();
        }

        /// <summary>
        /// Adds the trimmed sender text to the reference list. AppAddNewReferenceElement is shown
        /// as a warning without logging. Other AppException types are shown and logged, and
        /// anything else is not caught here.
        /// </summary>
        private void mi_add_sender_Click(object sender, EventArgs e)
        {
            try
            {
                JalvaTor.EAV.command.InsertNewContragentCommand cmd = new JalvaTor.EAV.command.InsertNewContragentCommand(this.tbSender.Text.Trim(), 0);
                cmd.Execute();
            }
            catch (AppAddNewReferenceElement wae)
            {
                ErrorMessage.Show("message_warning", wae.Message);
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
        }

        /// <summary>
        /// Opens the counterparty list with 1 as the second argument; the choice comes back through
        /// OnChooseRecipient.
        /// </summary>
        private void mi_choose_recipient_Click(object sender, EventArgs e)
        {
            JalvaTor.EAV.Forms.reference.FrmContragents f = new JalvaTor.EAV.Forms.reference.FrmContragents(1, 1);
            f.Owner = this;
            f.ChooseModel += new FrmContragents.ChooseModelEventHandler(this.OnChooseRecipient);
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Commits the chosen title to Recipient at once through the Text binding.
        /// </summary>
        private void OnChooseRecipient(object sender, EAV.Forms.events.ChooseEventArgs<Contragent> e)
        {
            this.tbRecipient.Text = e.ChoosenModel.Title;
            this.tbRecipient.DataBindings["Text"].WriteValue();
        }

        /// <summary>
        /// Same as mi_add_sender_Click for the recipient text, with 1 as the second command
        /// argument.
        /// </summary>
        private void mi_add_recipient_Click(object sender, EventArgs e)
        {
            try
            {
                JalvaTor.EAV.command.InsertNewContragentCommand cmd = new JalvaTor.EAV.command.InsertNewContragentCommand(this.tbRecipient.Text.Trim(), 1);
                cmd.Execute();
            }
            catch (AppAddNewReferenceElement wae)
            {
                ErrorMessage.Show("message_warning", wae.Message);
            }
            catch (AppException ae)
            {
                ErrorMessage.ShowAndLog(ae.Message, ae);
            }
        }

        /// <summary>
        /// Selects all text in whichever box opened the menu. Reading the owner menu's
        /// SourceControl lets one handler serve both cmsContragent and cmsGrafa12.
        /// </summary>
        private void mi_contragent_selectall_Click(object sender, EventArgs e)
        {
            Control object_sender = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl);
            if (object_sender is System.Windows.Forms.TextBoxBase)
            {
                (object_sender as TextBoxBase).SelectAll();
            }
        }

        /// <summary>
        /// Deletes the selection by rebuilding Text. Assigning Text moves the caret, so it is put
        /// back at the old selection start. With nothing selected the text is unchanged. WriteValue
        /// commits the change because the box may not validate.
        /// </summary>
        private void mi_contragent_delete_Click(object sender, EventArgs e)
        {
            Control object_sender = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl);
            if (object_sender is System.Windows.Forms.TextBoxBase)
            {
                TextBoxBase tb = (object_sender as TextBoxBase);
                int start = tb.SelectionStart;
                int length = tb.SelectionLength;
                tb.Text = tb.Text.Remove(start, length);
                tb.SelectionStart = start;
                tb.DataBindings["Text"].WriteValue();
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds text. A rich text box receives plain Unicode text,
        /// so formatting from the source is dropped.
        /// </summary>
        private void mi_contragent_paste_Click(object sender, EventArgs e)
        {
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                Control object_sender = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl);
                if (object_sender is System.Windows.Forms.TextBoxBase)
                {
                    if (object_sender is RichTextBox)
                    {
                        (object_sender as RichTextBox).Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
                    }
                    else
                    {
                        (object_sender as TextBoxBase).Paste();
                    }
                    (object_sender as TextBoxBase).DataBindings["Text"].WriteValue();
                }
            }
        }

        /// <summary>
        /// Copying changes no text, so nothing is written back.
        /// </summary>
        private void mi_contragent_copy_Click(object sender, EventArgs e)
        {
            Control object_sender = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl);
            if (object_sender is System.Windows.Forms.TextBoxBase)
            {
                (object_sender as TextBoxBase).Copy();
            }
        }

        /// <summary>
        /// Cut changes the text, so the Text binding is written at once.
        /// </summary>
        private void mi_contragent_cut_Click(object sender, EventArgs e)
        {
            Control object_sender = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl);
            if (object_sender is System.Windows.Forms.TextBoxBase)
            {
                (object_sender as TextBoxBase).Cut();
                (object_sender as TextBoxBase).DataBindings["Text"].WriteValue();
            }
        }

        /// <summary>
        /// Sets the menu's source box to the size in the item's Tag, keeping its font family. It
        /// then writes the Font binding so the matching FSizeN gets the size string; for example,
        /// Tag "12" stores "12". The source box needs a Font binding, which tbSender, tbRecipient,
        /// tbTransport and tbServiceMark each have.
        /// </summary>
        private void mi_font_size_Click(object sender, EventArgs e)
        {
            float fontSize = ((sender as ToolStripMenuItem).Tag == null)
                ? DEFAULT_FONT_SIZE
                : float.Parse((sender as ToolStripMenuItem).Tag as String);
            Control object_sender = (((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl);
            if (object_sender is System.Windows.Forms.TextBoxBase)
            {
                (object_sender as TextBoxBase).Font = new Font((object_sender as TextBoxBase).Font.FontFamily, fontSize);

                (object_sender as TextBoxBase).DataBindings["Font"].WriteValue();
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds ReferenceNo from the four boxes in the order country, year, BELMEVEL number, number,
        /// with no separator. Each part is trimmed first, so " 24 " contributes "24". Only the
        /// number box is editable; the year box follows dtIssued.
        /// </summary>
        private void panel1_Validating(object sender, CancelEventArgs e)
        {
            (this.bsCertificate.DataSource as Certificate).ReferenceNo
                = this.tbRefNoCountryFor.Text.Trim() + this.tbRefNoYNr.Text.Trim() + this.tbRefNoBelmevelNr.Text.Trim() + this.tbRefNoNr.Text.Trim();
        }

        /// <summary>
        /// Appends a row only while fewer than ITEM_LIMIT exist: at 299 rows one more is added, and
        /// at 300 a warning is shown.
        /// </summary>
        public void OnAddCertificateItemString(object sender, EventArgs e)
        {
            if (this.itemStrings.Count < ITEM_LIMIT)
            {
                this.AddCertificateItem();
                this.tlpMain.Refresh();
            }
            else
            {
                ErrorMessage.Show("message_warning", "Количество товаров в сертификате ограниченно 300 записями. Добавление товара невозможно");
            }
        }

        /// <summary>
        /// Uses the same limit as adding; the new row goes in front of the row that raised the
        /// event.
        /// </summary>
        public void OnInsertCertificateItemString(object sender, EventArgs e)
        {
            if (this.itemStrings.Count < ITEM_LIMIT)
            {
                this.InsertCertificateItem(sender as controls.CertificateItemString);
            }
            else
            {
                ErrorMessage.Show("message_warning", "Количество товаров в сертификате ограниченно 300 записями. Добавление товара невозможно");
            }
        }

        /// <summary>
        /// One index serves both lists. Inserting at row 2 of 5 puts the new item at index 2 in the
        /// certificate and in itemStrings, and the old row 2 becomes row 3. A row not in the list
        /// changes nothing.
        /// </summary>
        private void InsertCertificateItem(controls.CertificateItemString currentItemString)
        {
            if (this.itemStrings.Contains(currentItemString))
            {
                int index = this.itemStrings.IndexOf(currentItemString);
                CertificateItem item = (this.bsCertificate.DataSource as Certificate).InsertCertificateItem(index);

                controls.CertificateItemString controlItem = new controls.CertificateItemString(this, item, this.currentCertificate);

                this.itemStrings.Insert(index, controlItem);
                this.RenderedItemsTable();
            }
        }

        /// <summary>
        /// One row's font change is applied to every row, so all items share a single size.
        /// </summary>
        public void OnCertificateItemFontChange(object sender, EAV.Forms.events.MacroStringFontChangeEventArgs e)
        {
            if (sender != null && sender is Control)
            {
                foreach (controls.CertificateItemString currentItemString in this.itemStrings)
                {
                    currentItemString.FontChange(e.NewFontSize);
                }
            }
        }

        /// <summary>
        /// Copies a package count to the sender row and every row above it: from row 3 it sets rows
        /// 3, 2, 1 and 0. A sender not in the list gives IndexOf -1, and no row changes.
        /// </summary>
        public void OnFillupPackageCount(object sender, EAV.Forms.events.ChooseEventArgs<string> packageCount)
        {
            if (sender != null && sender is controls.CertificateItemString)
            {
                for (int i = this.itemStrings.IndexOf(sender as controls.CertificateItemString); i >= 0; i--)
                {
                    this.itemStrings[i].SetPackageCount(packageCount.ChoosenModel);
                }
            }
        }

        /// <summary>
        /// Copies a package count to the sender row and every row below it: from row 3 of 6 it sets
        /// rows 3, 4 and 5.
        /// </summary>
        public void OnFilldownPackageCount(object sender, EAV.Forms.events.ChooseEventArgs<string> packageCount)
        {
            if (sender != null && sender is controls.CertificateItemString)
            {
                for (int i = this.itemStrings.IndexOf(sender as controls.CertificateItemString); i < this.itemStrings.Count; i++)
                {
                    this.itemStrings[i].SetPackageCount(packageCount.ChoosenModel);
                }
            }
        }

        /// <summary>
        /// Format handler for the FSizeN bindings: turns the stored size string into a Font in the
        /// form's own family. Null or empty gives DEFAULT_FONT_SIZE, and "9" gives 9 pt. The text
        /// is parsed with the thread culture, so a fractional size must use that culture's decimal
        /// separator.
        /// </summary>
        private void FontFormat(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(System.Drawing.Font))
                return;

            if (String.IsNullOrEmpty(cevent.Value as string))
            {
                cevent.Value = new System.Drawing.Font(this.Font.FontFamily, DEFAULT_FONT_SIZE);
                return;
            }

            float fontSize = float.Parse(cevent.Value as string);
            cevent.Value = new System.Drawing.Font(this.Font.FontFamily, fontSize);
        }

        /// <summary>
        /// Parse handler for the same bindings: stores only the Font's size, formatted with the
        /// current culture, so 11 pt becomes "11".
        /// </summary>
        private void FontSizeParse(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(string))
                return;

            cevent.Value = ((Font)cevent.Value).Size.ToString();
        }

        /// <summary>
        /// Clears both the form's marks and each row's marks, so a new check starts with none.
        /// </summary>
        private void ResetValidationErrors()
        {
            this.m_ErrorProvider.ClearErrors();
            foreach (controls.CertificateItemString item in itemStrings)
            {
                item.ResetValidationErrors();
            }
        }

        /// <summary>
        /// Before the preview tab opens, the report is built from the bound certificate and shown
        /// in previewControl1. The bound certificate also becomes currentCertificate. Any failure
        /// is shown and cancels the switch, so the user stays on the edit tab.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPageIndex == 1)
            {
                try
                {
                    this.currentCertificate = this.bsCertificate.DataSource as Certificate;
                    fastReport.Report report = this.frmCertificates.PrepareCertificatePrint(this.currentCertificate);
                    report.Preview = this.previewControl1;
                    report.Show();
                }
                catch (Exception ex)
                {
                    ErrorMessage.ShowAndLog("Ошибка при просмотре акта", ex);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Handles the clipboard and select-all shortcuts for tbSender, tbRecipient and
        /// tbServiceMark. Every shortcut that changes text writes the Text binding at once, and
        /// every matched shortcut is marked handled.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Modifiers == Keys.Control && e.KeyCode == Keys.V) || (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Insert))
            {
                if (sender is System.Windows.Forms.TextBoxBase)
                {
                    if (sender is RichTextBox)
                    {
                        // Places the caret after pasting. With 10 characters, the caret at 4 and 5
                        // characters pasted, the new length is 15 and the caret goes to 4 + 15 -
                        // 10 = 9, right after the pasted text. A negative result is clamped to 0.
                        int strlength = (sender as TextBoxBase).TextLength;
                        int selection_position = (sender as TextBoxBase).SelectionStart;
                        (sender as RichTextBox).Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
                        (sender as TextBoxBase).DataBindings["Text"].WriteValue();
                        int new_length = (sender as TextBoxBase).TextLength;
                        int new_position = selection_position + new_length - strlength;

                        (sender as TextBoxBase).SelectionStart = (new_position < 0) ? 0 : new_position;
                    }
                    else
                    {
                        (sender as TextBoxBase).Paste();
                        (sender as TextBoxBase).DataBindings["Text"].WriteValue();
                    }
                }
                e.Handled = true;
            }
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                if (sender is System.Windows.Forms.TextBoxBase)
                {
                    (sender as TextBoxBase).SelectAll();
                }
                e.Handled = true;
            }
            // Cuts only when text is selected, and the caret stays where the cut text began.
            if ((e.Modifiers == Keys.Control && e.KeyCode == Keys.X) || (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Delete))
            {
                if ((sender is System.Windows.Forms.TextBoxBase) && ((sender as TextBoxBase).SelectedText.Length > 0))
                {
                    int temp = (sender as TextBoxBase).SelectionStart;
                    (sender as TextBoxBase).Cut();
                    (sender as TextBoxBase).DataBindings["Text"].WriteValue();
                    (sender as TextBoxBase).SelectionStart = temp;
                }
                e.Handled = true;
            }
            // Copies only when text is selected and leaves the text unchanged.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)
            {
                if ((sender is System.Windows.Forms.TextBoxBase) && ((sender as TextBoxBase).SelectedText.Length > 0))
                {
                    (sender as TextBoxBase).Copy();
                }
                e.Handled = true;
            }
        }

        #region COMMAND GRAFA 5
        /// <summary>
        /// Opens the code list with argument 2. The chosen code's description replaces the service
        /// mark text in OnChooseServiceMark.
        /// </summary>
        private void mi_choose_servicemark_Click(object sender, EventArgs e)
        {
            JalvaTor.EAV.Forms.reference.FrmChooseFcod f = new JalvaTor.EAV.Forms.reference.FrmChooseFcod(2);
            f.Owner = this;
            f.ChooseModel += new FrmChooseFcod.ChooseModelEventHandler(this.OnChooseServiceMark);
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Written straight into SupportInfo, the property tbServiceMark is bound to.
        /// </summary>
        private void OnChooseServiceMark(object sender, EAV.Forms.events.ChooseEventArgs<Fcod> e)
        {
            this.tbServiceMark.Text = e.ChoosenModel.Description;
            this.tbServiceMark.DataBindings["Text"].WriteValue();
        }
        #endregion

        #region GRAFA 12 - 13

        /// <summary>
        /// Whichever box opened this menu, the size is applied to lbBelmevelInfo and stored in FSize12,
        /// which tbExpert and tbBelmevelCity also read.
        /// </summary>
        private void grafa12FontSize_Click(object sender, EventArgs e)
        {
            float fontSize = ((sender as ToolStripMenuItem).Tag == null)
                ? DEFAULT_FONT_SIZE
                : float.Parse((sender as ToolStripMenuItem).Tag as String);
            this.lbBelmevelInfo.Font = new Font(this.lbBelmevelInfo.Font.FontFamily, fontSize);

            this.lbBelmevelInfo.DataBindings["Font"].WriteValue();
        }

        /// <summary>
        /// The checked size follows lbBelmevelInfo, not the control the menu was opened on.
        /// </summary>
        private void cmsGrafa12_Opening(object sender, CancelEventArgs e)
        {
            // Validate commits pending edits before the menu acts on the box.
            this.Validate();
            float fontSize = this.lbBelmevelInfo.Font.Size;
            foreach (ToolStripItem item in (sender as ContextMenuStrip).Items)
            {
                if (!(item is System.Windows.Forms.ToolStripSeparator))
                {
                    if (item.Tag != null && float.Parse(item.Tag as String) == fontSize)
                    {
                        (item as ToolStripMenuItem).Checked = true;
                    }
                    else
                    {
                        (item as ToolStripMenuItem).Checked = false;
                    }
                }
            }
            (sender as ContextMenuStrip).SourceControl.Focus();

            if ((sender as ContextMenuStrip).SourceControl is System.Windows.Forms.TextBoxBase)
            {
                if ((((sender as ContextMenuStrip).SourceControl as TextBoxBase).SelectedText.Length == 0))
                {
                    this.cmsGrafa12.Items["mi_grafa12_cut"].Enabled = false;
                    this.cmsGrafa12.Items["mi_grafa12_copy"].Enabled = false;
                    this.cmsGrafa12.Items["mi_grafa12_delete"].Enabled = false;
                }
                else
                {
                    this.cmsGrafa12.Items["mi_grafa12_cut"].Enabled = true;
                    this.cmsGrafa12.Items["mi_grafa12_copy"].Enabled = true;
                    this.cmsGrafa12.Items["mi_grafa12_delete"].Enabled = true;
                }
            }

            // Save-as-default is offered for tbBelmevelCity but not for tbExpert.
            if ((sender as ContextMenuStrip).SourceControl.Equals(this.tbExpert))
            {
                this.mi_grafa12_saveValue.Visible = false;
                this.toolStripSeparator2.Visible = false;
            }
            else
            {
                this.mi_grafa12_saveValue.Visible = true;
                this.toolStripSeparator2.Visible = true;
            }
        }

        #endregion

        #region COMMAND GRAFA 13
        /// <summary>
        /// The only way to fill the read-only tbMadeIn is this country list dialog, whose choice
        /// arrives in OnChooseCountry.
        /// </summary>
        private void mi_choose_madein_Click(object sender, EventArgs e)
        {
            JalvaTor.EAV.Forms.reference.FrmAcod f = new JalvaTor.EAV.Forms.reference.FrmAcod();
            f.Owner = this;
            f.ChooseModel += new FrmAcod.ChooseModelEventHandler(this.OnChooseCountry);
            f.ShowDialog();
            f.Dispose();
        }

        private void OnChooseCountry(object sender, EAV.Forms.events.ChooseEventArgs<Acod> e)
        {
            this.tbMadeIn.Text = e.ChoosenModel.Title;
            this.tbMadeIn.DataBindings["Text"].WriteValue();
        }
        #endregion

        /// <summary>
        /// Same setup as the other two menus, but the checked size follows tbDeclaratorFio, the box
        /// whose binding writes FSize13.
        /// </summary>
        private void cmsGrafa13_Opening(object sender, CancelEventArgs e)
        {
            this.Validate();
            float fontSize = this.tbDeclaratorFio.Font.Size;
            foreach (ToolStripItem item in (sender as ContextMenuStrip).Items)
            {
                if (!(item is System.Windows.Forms.ToolStripSeparator))
                {
                    if (item.Tag != null && float.Parse(item.Tag as String) == fontSize)
                    {
                        (item as ToolStripMenuItem).Checked = true;
                    }
                    else
                    {
                        (item as ToolStripMenuItem).Checked = false;
                    }
                }
            }
            (sender as ContextMenuStrip).SourceControl.Focus();

            if ((sender as ContextMenuStrip).SourceControl is System.Windows.Forms.TextBoxBase)
            {
                if ((((sender as ContextMenuStrip).SourceControl as TextBoxBase).SelectedText.Length == 0))
                {
                    this.cmsGrafa13.Items["mi_grafa13_cut"].Enabled = false;
                    this.cmsGrafa13.Items["mi_grafa13_copy"].Enabled = false;
                    this.cmsGrafa13.Items["mi_grafa13_delete"].Enabled = false;
                }
                else
                {
                    this.cmsGrafa13.Items["mi_grafa13_cut"].Enabled = true;
                    this.cmsGrafa13.Items["mi_grafa13_copy"].Enabled = true;
                    this.cmsGrafa13.Items["mi_grafa13_delete"].Enabled = true;
                }
            }

            // Save-as-default is offered for tbDeclaratorCity but not for tbDeclaratorFio.
            if ((sender as ContextMenuStrip).SourceControl.Equals(this.tbDeclaratorFio))
            {
                this.mi_grafa13_saveValue.Visible = false;
                this.toolStripSeparator5.Visible = false;
            }
            else
            {
                this.mi_grafa13_saveValue.Visible = true;
                this.toolStripSeparator5.Visible = true;
            }
        }

        /// <summary>
        /// Whichever box opened the menu, the size goes to tbDeclaratorFio and is written to
        /// FSize13. tbDeclaratorCity reads that value but never writes it.
        /// </summary>
        private void mi_grafa13_font_Click(object sender, EventArgs e)
        {
            float fontSize = ((sender as ToolStripMenuItem).Tag == null)
                ? DEFAULT_FONT_SIZE
                : float.Parse((sender as ToolStripMenuItem).Tag as String);
            this.tbDeclaratorFio.Font = new Font(this.tbDeclaratorFio.Font.FontFamily, fontSize);

            this.tbDeclaratorFio.DataBindings["Font"].WriteValue();
        }

        /// <summary>
        /// Saves the certificate's BelmevelCity as the ARM default. The Opening handler's Validate has
        /// already committed the box text. Save errors are only logged; a failure in
        /// LoadArmSettings is not caught here.
        /// </summary>
        private void mi_grafa12_saveValue_Click(object sender, EventArgs e)
        {
            Framework.model.Arm arm = JalvaTor.Framework.service.GlobalContextService.GetCurrentArm();
            IArmManager amanager = ArmManager.Instance;
            amanager.LoadArmSettings(arm);
            try
            {
                ArmSettingsHelper.BelmevelCity = this.currentCertificate.BelmevelCity;
                amanager.SaveArmSettings(arm);
                GlobalContextService.SetCurrentArm(arm);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Counterpart of mi_grafa12_saveValue_Click for DeclaratorCity. The value comes from
        /// currentCertificate, already updated by the Validate in this menu's Opening handler.
        /// </summary>
        private void mi_grafa13_saveValue_Click(object sender, EventArgs e)
        {
            Framework.model.Arm arm = JalvaTor.Framework.service.GlobalContextService.GetCurrentArm();
            IArmManager amanager = ArmManager.Instance;
            amanager.LoadArmSettings(arm);
            try
            {
                ArmSettingsHelper.DeclaratorCity = this.currentCertificate.DeclaratorCity;
                amanager.SaveArmSettings(arm);
                GlobalContextService.SetCurrentArm(arm);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        /// <summary>
        /// Makes sure a documents folder exists beside the executable, turning a creation failure
        /// into an AppException, then lets the user pick any file. Nothing is copied here: the name
        /// and full path are kept and passed to SaveCertificateFromEditor on the next save in mode
        /// 0 or 1. A cancelled dialog keeps the earlier choice.
        /// </summary>
        private void btnUploadFile1_Click(object sender, EventArgs e)
        {
            DirectoryInfo di = new DirectoryInfo(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\documents");
            if (!di.Exists)
            {
                try
                {
                    di.Create();
                }
                catch (IOException ioe)
                {
                    throw new AppException("Невозможно создать папку для хранения документов на диске. Обратитесь в службу технической поддержки.", ioe);
                }
            }

            OpenFileDialog open = new OpenFileDialog()
            {
                Title = "Выбирите файл",
                InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath)
            };

            if (open.ShowDialog() == DialogResult.OK)
            {
                this.tbFileName.Text = open.SafeFileName;
                this.filePath = open.FileName;
                fileChange = true;
            }

        }

        /// <summary>
        /// Clears the file name, its comment and the path, and sets fileChange so the next save
        /// passes empty values.
        /// </summary>
        private void btnDeleteFile_Click(object sender, EventArgs e)
        {
            this.tbFileName.Text = string.Empty;
            this.rtbFileComment.Text = string.Empty;
            this.filePath = string.Empty;
            fileChange = true;
        }

        /// <summary>
        /// Hides the act number and date with their labels while the no-act box is checked.
        /// BeforeSave and ValidateForm read the same box.
        /// </summary>
        private void cbActNotPresent_CheckedChanged(object sender, EventArgs e)
        {
            this.tbActNumber.Visible = !this.cbActNotPresent.Checked;
            this.lbActNumber.Visible = !this.cbActNotPresent.Checked;
            this.dtActDate.Visible = !this.cbActNotPresent.Checked;
            this.lbActDate.Visible = !this.cbActNotPresent.Checked;
        }

        /// <summary>
        /// Keeps the year part of the reference number in step with the issue date. When the value
        /// from GetLastNumOfYear differs from the stored part, both the certificate and tbRefNoYNr
        /// are updated, and panel1_Validating later joins it into ReferenceNo.
        /// </summary>
        void dtIssued_ValueChanged(object sender, EventArgs e)
        {
            string out_val = DateUtilImpl.GetLastNumOfYear(this.dtIssued.Value);
            string num = (this.bsCertificate.DataSource as JalvaTor.EAV.models.Certificate).GetRefNoYNr();
            if (!out_val.Equals(num))
            {
                (this.bsCertificate.DataSource as JalvaTor.EAV.models.Certificate).SetRefNoYNr(out_val);
                this.tbRefNoYNr.Text = (this.bsCertificate.DataSource as JalvaTor.EAV.models.Certificate).GetRefNoYNr();
            }
        }
    }
}
