/*
 * Search-criteria dialog owned by a FrmCertificates window; the criteria live in the owner's
 * CurrentAction, one expression per name such as "RefYear", "Status" or "CertificateItem.Title".
 * On Load, InitForm reads those expressions back into the controls, so the dialog reopens showing
 * the last search. On OK, InitSearch validates the blank number, writes every criterion back (null
 * when the field is blank or unchecked), builds a reference-number pattern, raises
 * FindCertificates and closes. Recipient and sender are picked through a modal FrmContragents
 * dialog, and goods titles are typed into a fixed ten-row grid.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using JalvaTor.EAV.Forms.reference;
using JalvaTor.EAV.models;
using JalvaTor.EAV.Forms.events;
using JalvaTor.EAV.Forms.messages;
using JalvaTor.Framework;
using JalvaTor.Framework.util;
using JalvaTor.Framework.service;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.EAV.Forms.certificate
{
    public partial class FrmSearch : Form
    {
        /// <summary>
        /// Raised by InitSearch only after all criteria are written, so subscribers reading the
        /// owner's CurrentAction see the new values.
        /// </summary>
        public delegate void FindCertificatesEventHandler(object sender, EventArgs e);
        public event FindCertificatesEventHandler FindCertificates;
        public virtual void OnFindCertificates()
        {
            if (FindCertificates != null)
            {
                FindCertificates(this, new EventArgs());
            }
        }

        /// <summary>
        /// The culture is set before InitializeComponent because ApplyResources there looks up
        /// texts and layout for the current UI culture; reversing the two calls would load the form
        /// in the previous culture.
        /// </summary>
        public FrmSearch()
        {
            string language = Program.appSettings.Culture;

            SetCultureInfo(language);
            InitializeComponent();
        }
        private void SetCultureInfo(string culture)
        {
            //выставление фиксированной культуры
            CultureInfo ci = new CultureInfo(culture);

            // CurrentCulture drives date and number formatting, such as the Short format of the
            // date pickers, and CurrentUICulture drives resource lookup; both change for the whole
            // calling thread, not just this form.
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }
		/// <summary>
		/// Maps each listed status to a display text, using the localized string keyed by the
		/// status description and falling back to the description itself when no resource exists.
		/// Two statuses that end up with the same text would make Dictionary.Add throw. localRm
		/// must already exist, which InitForm ensures by creating it first.
		/// </summary>
		private void InitSatusList()
        {
            //формируем списои статусов
            Dictionary<String, Int32> dic = new Dictionary<string, Int32>();

            IList<CertificateStatus> lists = new List<CertificateStatus> { CertificateStatus.CREATE
            , CertificateStatus.REQUIRE_EDIT
            , CertificateStatus.READY_PREPARE
            , CertificateStatus.PRINTED
            , CertificateStatus.SIGNED
            , CertificateStatus.READY_REDEEM
            , CertificateStatus.REDEEMED};

            String str;
            foreach (CertificateStatus status in lists)
            {
                str = localRm.GetString(ExtentionCertificateStatus.GetDescription(status));
                if (string.IsNullOrEmpty(str))
                { dic.Add(ExtentionCertificateStatus.GetDescription(status), (Int32)status); }
                else { dic.Add(str, (Int32)status); }
            }

            // Key is the visible text and Value the integer status, so SelectedValue is a boxed
            // Int32 that InitForm and InitSearch cast directly.
            cbStatus.DisplayMember = "Key";
            cbStatus.ValueMember = "Value";
            cbStatus.DataSource = new BindingSource(dic, null);

            // Subscribed after DataSource is assigned, so the selection made by binding does not
            // raise this handler.
            cbStatus.SelectedValueChanged += new EventHandler(cbStatus_SelectedValueChanged);  
        }
        /// <summary>
        /// Creates the only rows the grid will have: the designer disables adding and deleting
        /// rows, so the ten blank rows made here are all the title slots.
        /// </summary>
        private void InitGoodsGrid()
        {
            dgvGoodList.RowHeadersWidth = 4;
            dgvGoodList.Rows.Add(10);
        }
        private void InitForm()
        {
            // Safe to cast only because FrmSearch_Load has already checked the owner type before
            // calling InitForm.
            FrmCertificates certificateForm = (FrmCertificates)Owner;

            localRm = new System.Resources.ResourceManager(typeof(FrmSearch));

            // Order matters: InitSatusList needs localRm, and the type list must be bound before
            // SelectedIndex is set below.
            InitCertificateTypeList();
            InitSatusList();
            InitGoodsGrid();

            // The stored value is the key InitSearch saved; it is used as an index, which matches
            // because the keys 0, 1 and 2 were added in that order. Anything else, such as null on
            // the first opening, selects index 0.
            var obj = certificateForm.CurrentAction.getExpression("CertificateTypeIgnore").ExpValue;
            if(obj != null && obj is int)
            {
                cbCertificateType.SelectedIndex = (int)obj;
            }
            else
            {
                cbCertificateType.SelectedIndex = 0;
            }
            this.tbRefNoYNr.Text = (certificateForm.CurrentAction.getExpression("RefYear").ExpValue == null) ? String.Empty :
                (String)certificateForm.CurrentAction.getExpression("RefYear").ExpValue;

            // The index is padded to three digits, so 7 becomes "007"; the box is disabled so this
            // part of the reference cannot be changed.
            this.tbRefNoBelmevelNr.Text = GlobalContextService.GetCurrentArm().Belmevel.Idx.ToString("000");
            this.tbRefNoBelmevelNr.Enabled = false;
            
            this.tbRefNoNr.Text = (certificateForm.CurrentAction.getExpression("RefNoNr").ExpValue == null) ? String.Empty :
                (String)certificateForm.CurrentAction.getExpression("RefNoNr").ExpValue;
            this.tbBlankNo.Text = (certificateForm.CurrentAction.getExpression("BlankNo").ExpValue == null) ? String.Empty :
                certificateForm.CurrentAction.getExpression("BlankNo").ExpValue.ToString();
            if (certificateForm.CurrentAction.getExpression("CreatedFrom").ExpValue == null)
            {
                dtFrom.Checked = false;
            }
            else
            {
                dtFrom.Value = (DateTime)certificateForm.CurrentAction.getExpression("CreatedFrom").ExpValue;
                dtFrom.Checked = true;
            }
            if (certificateForm.CurrentAction.getExpression("CreatedTo").ExpValue == null)
            {
                dtTo.Checked = false;
            }
            else
            {
                dtTo.Value = (DateTime)certificateForm.CurrentAction.getExpression("CreatedTo").ExpValue;
                dtTo.Checked = true;
            }
            this.tbRecipient.Text = (String)certificateForm.CurrentAction.getExpression("Recipient").ExpValue;
            this.tbSender.Text = (String)certificateForm.CurrentAction.getExpression("Sender").ExpValue;

            // InitSearch stores null when status 0 was chosen, so null maps back to the value 0
            // here.
            this.cbStatus.SelectedValue = (certificateForm.CurrentAction.getExpression("Status").ExpValue == null) ? 0 :
                (Int32)certificateForm.CurrentAction.getExpression("Status").ExpValue;
            this.tbExpert.Text = (String)certificateForm.CurrentAction.getExpression("Expert").ExpValue;

            // Goods titles from an earlier search go back into the fresh rows of InitGoodsGrid, so
            // the loop below stores them again.
            IList savedTitles = (IList)certificateForm.CurrentAction.getExpression("CertificateItem.Title").ExpValue;
            for (int i = 0; savedTitles != null && i < savedTitles.Count && i < dgvGoodList.Rows.Count; i++)
            {
                dgvGoodList.Rows[i].Cells[0].Value = savedTitles[i];
            }
            // Collects the trimmed, non-blank titles, so blank rows are skipped and a title of "
            // tea " is kept as "tea".
            List<String> goodsTitles = new List<string>();

            foreach (DataGridViewRow row in dgvGoodList.Rows)
            {
                string title = (String)row.Cells[0].Value;
                if (title != null && !title.Trim().Equals(String.Empty))
                {
                    goodsTitles.Add(title.Trim());
                }
            }
            // No titles means null, the same representation InitSearch uses for an unused
            // criterion.
            if (goodsTitles.Count == 0)
                certificateForm.CurrentAction.getExpression("CertificateItem.Title").ExpValue = null;
            else
                certificateForm.CurrentAction.getExpression("CertificateItem.Title").ExpValue = goodsTitles;

            // Tooltip texts come from localRm, so they follow the culture set in the constructor.
            ttChoose.SetToolTip(this.btnChooseGoods, this.localRm.GetString("label_choose_button"));
            ttChoose.SetToolTip(this.btnChooseRecipient, this.localRm.GetString("label_choose_button"));
            ttChoose.SetToolTip(this.btnChooseSender, this.localRm.GetString("label_choose_button"));
            
            ttDelete.SetToolTip(this.btnDeleteGoods, this.localRm.GetString("label_delete_button"));
            ttDelete.SetToolTip(this.btnRecipientClear, this.localRm.GetString("label_delete_button"));
            ttDelete.SetToolTip(this.btnSenderClear, this.localRm.GetString("label_delete_button"));

            ttDeleteAll.SetToolTip(this.btnGoodsClear, this.localRm.GetString("label_clear_button"));
        }
        private void InitCertificateTypeList()
        {
            // Key 0 means no type filter, while 1 and 2 select a type;
            // cbCertificateType_SelectedValueChanged turns each key into the reference prefix.
            Dictionary<int, string> lists = new Dictionary<int, string> { { 0, "Не учитывать тип" }, { 1, "EAV"} , { 2, "CT3"}  };

            cbCertificateType.DisplayMember = "Value";
            cbCertificateType.ValueMember = "Key";
            cbCertificateType.DataSource = new BindingSource(lists, null);

            cbCertificateType.SelectedValueChanged += new EventHandler(cbCertificateType_SelectedValueChanged);
            // Called once by hand because the subscription comes after binding, which would
            // otherwise leave tbCountryFor empty until the user changes the selection.
            cbCertificateType_SelectedValueChanged(this, new EventArgs());
        }

        private void cbCertificateType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Key 1 gives prefix "VN", key 2 gives "IR", and any other key gives "__"; InitSearch
            // puts this prefix in front of the reference pattern.
            var selectedValue = (int)cbCertificateType.SelectedValue;
            if (selectedValue == 1)
                tbCountryFor.Text = "VN";
            else if(selectedValue == 2)
                tbCountryFor.Text = "IR";
            else
                tbCountryFor.Text = "__";
        }

        private void FrmSearch_Load(object sender, EventArgs e)
        {
            // Every criterion lives on a FrmCertificates owner, so with any other owner type the
            // dialog closes at once without initializing.
            if (this.Owner.GetType() != typeof(FrmCertificates))
            {
                this.Close();
                return;
            }
            InitForm();
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            InitSearch();
        }
        /// <summary>
        /// Each criterion is written to the owner's CurrentAction as it is read, so the next
        /// InitForm shows exactly what was searched here.
        /// </summary>
        private void InitSearch()
        {
            FrmCertificates certificateForm = (FrmCertificates)this.Owner;

            // The blank number is checked before any criterion is written, so a wrong one leaves
            // them all as they were and the dialog open.
            int blankNo = 0;
            // An empty box is allowed and means no blank-number filter; text that is not an
            // integer, such as "12a", shows the error.
            if (!string.IsNullOrEmpty(this.tbBlankNo.Text.Trim()) && !int.TryParse(this.tbBlankNo.Text.Trim(), out blankNo))
            {
                ErrorMessage.Show("message_error", "error_wrong_blankno");
                return;
            }

            string refNo = null;

            if (String.IsNullOrEmpty(this.tbRefNoYNr.Text))
            {
                certificateForm.CurrentAction.getExpression("RefYear").ExpValue = null;
            }
            else
            {
                certificateForm.CurrentAction.getExpression("RefYear").ExpValue = this.tbRefNoYNr.Text;
            }
            // Lines is empty when the text is empty, so a blank year adds nothing to the pattern.
            if (tbRefNoYNr.Lines.Length > 0)
                refNo += tbRefNoYNr.Lines[0];

            if (String.IsNullOrEmpty(this.tbRefNoBelmevelNr.Text))
            {
                certificateForm.CurrentAction.getExpression("RefNoBelmevelNr").ExpValue = null;
            }
            else
            {
                certificateForm.CurrentAction.getExpression("RefNoBelmevelNr").ExpValue = this.tbRefNoBelmevelNr.Text;
            }
            // Lines[0] relies on InitForm having filled this box and disabled it, so it always
            // holds the formatted BELMEVEL index.
            refNo += tbRefNoBelmevelNr.Lines[0];

            // The number part is appended only when given, which makes the trailing "%" match any
            // number for that year and index.
            if (String.IsNullOrEmpty(this.tbRefNoNr.Text))
            {
                certificateForm.CurrentAction.getExpression("RefNoNr").ExpValue = null;
            }
            else
            {
                certificateForm.CurrentAction.getExpression("RefNoNr").ExpValue = this.tbRefNoNr.Text;
                refNo += tbRefNoNr.Lines[0];
            }

            // Saved as the key so InitForm can restore the same type selection next time.
            certificateForm.CurrentAction.getExpression("CertificateTypeIgnore").ExpValue = (int)cbCertificateType.SelectedValue;

            // The reference pattern is the type prefix, then year, BELMEVEL index and number, then "%".
            // With EAV selected, year "21", index 7 and number "123" it becomes "VN21007123%".
            // With the number left blank it becomes "VN21007%".
            refNo = tbCountryFor.Text + refNo + "%";

            if (string.IsNullOrEmpty(this.tbBlankNo.Text.Trim()))
            {
                certificateForm.CurrentAction.getExpression("BlankNo").ExpValue = null;
            }
            else
            {
                certificateForm.CurrentAction.getExpression("BlankNo").ExpValue = blankNo;
            }

            if (string.IsNullOrEmpty(refNo))
            {
                certificateForm.CurrentAction.getExpression("ReferenceNo").ExpValue = null;
            }
            else
            {
                certificateForm.CurrentAction.getExpression("ReferenceNo").ExpValue = refNo;
            }
            // An unchecked picker removes that side of the date range; with both unchecked the
            // search has no date bound.
            if ((this.dtFrom != null) && (this.dtFrom.Checked))
            {
                certificateForm.CurrentAction.getExpression("CreatedFrom").ExpValue = DateUtil.BeginOfDay(this.dtFrom.Value);
            }
            else
            {
                certificateForm.CurrentAction.getExpression("CreatedFrom").ExpValue = null;
            }
            if ((this.dtTo != null) && (this.dtTo.Checked))
            {
                certificateForm.CurrentAction.getExpression("CreatedTo").ExpValue = DateUtil.EndOfDay(this.dtTo.Value);
            }
            else
            {
                certificateForm.CurrentAction.getExpression("CreatedTo").ExpValue = null;
            }
            // Sender, recipient and expert are stored trimmed, and text that is blank after
            // trimming means no filter.
            if (String.IsNullOrEmpty(this.tbRecipient.Text.Trim()))
            {
                certificateForm.CurrentAction.getExpression("Recipient").ExpValue = null;
            }
            else
            {
                certificateForm.CurrentAction.getExpression("Recipient").ExpValue = this.tbRecipient.Text.Trim();
            }
            if (String.IsNullOrEmpty(this.tbSender.Text.Trim()))
            {
                certificateForm.CurrentAction.getExpression("Sender").ExpValue = null;
            }
            else
            {
                certificateForm.CurrentAction.getExpression("Sender").ExpValue = this.tbSender.Text.Trim();
            }
            // Value 0 is the no-status-filter choice, matching the null-to-0 mapping in InitForm.
            if ((Int32)cbStatus.SelectedValue == 0)
            {
                certificateForm.CurrentAction.getExpression("Status").ExpValue = null;
            }
            else
            {
                certificateForm.CurrentAction.getExpression("Status").ExpValue = (Int32)cbStatus.SelectedValue;
            }

            if (String.IsNullOrEmpty(this.tbExpert.Text.Trim()))
            {
                certificateForm.CurrentAction.getExpression("Expert").ExpValue = null;
            }
            else
            {
                certificateForm.CurrentAction.getExpression("Expert").ExpValue = this.tbExpert.Text.Trim();
            }

            // Builds the titles the same way as InitForm, so rows emptied by the delete or clear
            // buttons drop out.
            List<String> goodsTitles = new List<string>();

            foreach (DataGridViewRow row in dgvGoodList.Rows)
            {
                string title = (String)row.Cells[0].Value;
                if (title != null && !title.Trim().Equals(String.Empty))
                {
                    goodsTitles.Add(title.Trim());
                }
            }
            if(goodsTitles.Count == 0)
                certificateForm.CurrentAction.getExpression("CertificateItem.Title").ExpValue = null;
            else
                certificateForm.CurrentAction.getExpression("CertificateItem.Title").ExpValue = goodsTitles;
            // The dialog closes only after subscribers have handled the event.
            OnFindCertificates();
            this.Close();
        }

        #region certificateItem
        #region recipient
        /// <summary>
        /// The field is emptied before the chooser opens, so closing it without a choice leaves no
        /// recipient; OnChooseRecipient fills in the chosen title. Dispose is called explicitly
        /// because a form shown with ShowDialog is not disposed when it closes.
        /// </summary>
        private void btnChooseRecipient_Click(object sender, EventArgs e)
        {
            tbRecipient.Text = "";
            FrmContragents fr = new FrmContragents(1, 1);
            fr.Owner = this;
            fr.ChooseModel += new FrmContragents.ChooseModelEventHandler(this.OnChooseRecipient);
            fr.ShowDialog();
            fr.Dispose();
        }
        private void OnChooseRecipient(object sender, ChooseEventArgs<Contragent> e)
        {
            tbRecipient.Text = e.ChoosenModel.Title;
        }
        #endregion
        #region sender
        /// <summary>
        /// Same flow as the recipient chooser, with a different second constructor argument and
        /// OnChooseSender as the handler.
        /// </summary>
        private void btnChooseSender_Click(object sender, EventArgs e)
        {
            tbSender.Text = "";
            FrmContragents fr = new FrmContragents(1, 0);
            fr.Owner = this;
            fr.ChooseModel += new FrmContragents.ChooseModelEventHandler(this.OnChooseSender);
            fr.ShowDialog();
            fr.Dispose();
        }
        private void OnChooseSender(object sender, ChooseEventArgs<Contragent> e)
        {
            tbSender.Text = e.ChoosenModel.Title;
        }
        #endregion
        private void btnRecipientClear_Click(object sender, EventArgs e)
        {
            tbRecipient.Text = "";
        }
        private void btnSenderClear_Click(object sender, EventArgs e)
        {
            tbSender.Text = "";
        }
        private void cbStatus_SelectedValueChanged(object sender, EventArgs e)
        {
            Int32 item = (Int32)cbStatus.SelectedValue;
        }
        #endregion
        #region ServiceMark
        private void OnChooseServiceMark(object sender, ChooseEventArgs<Fcod> e)
        {
        }
        #endregion
        #region goods
        /// <summary>
        /// Blanks the selected cell instead of removing its row, keeping all ten rows; it does
        /// nothing when no cell is current.
        /// </summary>
        private void btnDeleteGoods_Click(object sender, EventArgs e)
        {

            if ((dgvGoodList.CurrentRow == null) || (dgvGoodList.CurrentCell == null))
            {
                return;
            }
            dgvGoodList.CurrentCell.Value = string.Empty;
        }
        /// <summary>
        /// Blanks every row, which makes the next InitSearch store null for the goods titles.
        /// </summary>
        private void btnGoodsClear_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvGoodList.Rows)
            {
                row.Cells[0].Value = string.Empty;
            }
        }
        /// <summary>
        /// Edits are cancelled only while the grid holds more than ten rows.
        /// </summary>
        private void dgvGoodList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (dgvGoodList.Rows.Count > 10)
                e.Cancel = true;
        }
        #endregion

        /// <summary>
        /// Shows FrmChooseFcod modally, with OnChooseServiceMark as its choice handler, and
        /// disposes it after it closes.
        /// </summary>
        private void btnChooseOrigin_Click_1(object sender, EventArgs e)
        {
            FrmChooseFcod fr = new FrmChooseFcod(2);
            fr.Owner = this;
            fr.ChooseModel += new FrmChooseFcod.ChooseModelEventHandler(this.OnChooseServiceMark);
            fr.ShowDialog();
            fr.Dispose();
        }

    }
}
