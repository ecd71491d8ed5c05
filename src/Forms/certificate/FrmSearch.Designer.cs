namespace JalvaTor.EAV.Forms.certificate
{
    partial class FrmSearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSearch));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbCertificateType = new System.Windows.Forms.ComboBox();
            this.tbCountryFor = new System.Windows.Forms.MaskedTextBox();
            this.tbRefNoYNr = new System.Windows.Forms.MaskedTextBox();
            this.tbRefNoBelmevelNr = new System.Windows.Forms.MaskedTextBox();
            this.tbRefNoNr = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbBlankNo = new System.Windows.Forms.MaskedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnSenderClear = new System.Windows.Forms.Button();
            this.tbSender = new System.Windows.Forms.RichTextBox();
            this.btnChooseSender = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnRecipientClear = new System.Windows.Forms.Button();
            this.tbRecipient = new System.Windows.Forms.RichTextBox();
            this.btnChooseRecipient = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tbExpert = new System.Windows.Forms.TextBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.dgvGoodList = new System.Windows.Forms.DataGridView();
            this.columnGoodTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnGoodsClear = new System.Windows.Forms.Button();
            this.btnDeleteGoods = new System.Windows.Forms.Button();
            this.btnChooseGoods = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.ttChoose = new System.Windows.Forms.ToolTip(this.components);
            this.ttDelete = new System.Windows.Forms.ToolTip(this.components);
            this.ttDeleteAll = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodList)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbCertificateType);
            this.groupBox1.Controls.Add(this.tbCountryFor);
            this.groupBox1.Controls.Add(this.tbRefNoYNr);
            this.groupBox1.Controls.Add(this.tbRefNoBelmevelNr);
            this.groupBox1.Controls.Add(this.tbRefNoNr);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbCertificateType
            // 
            this.cbCertificateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCertificateType.FormattingEnabled = true;
            resources.ApplyResources(this.cbCertificateType, "cbCertificateType");
            this.cbCertificateType.Name = "cbCertificateType";
            // 
            // tbCountryFor
            // 
            this.tbCountryFor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbCountryFor, "tbCountryFor");
            this.tbCountryFor.Name = "tbCountryFor";
            this.tbCountryFor.ReadOnly = true;
            // 
            // tbRefNoYNr
            // 
            this.tbRefNoYNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRefNoYNr, "tbRefNoYNr");
            this.tbRefNoYNr.Name = "tbRefNoYNr";
            // 
            // tbRefNoBelmevelNr
            // 
            this.tbRefNoBelmevelNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRefNoBelmevelNr, "tbRefNoBelmevelNr");
            this.tbRefNoBelmevelNr.Name = "tbRefNoBelmevelNr";
            // 
            // tbRefNoNr
            // 
            this.tbRefNoNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRefNoNr, "tbRefNoNr");
            this.tbRefNoNr.Name = "tbRefNoNr";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbBlankNo);
            this.groupBox2.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tbBlankNo
            // 
            this.tbBlankNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBlankNo, "tbBlankNo");
            this.tbBlankNo.Name = "tbBlankNo";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dtTo);
            this.groupBox3.Controls.Add(this.dtFrom);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // dtTo
            // 
            this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtTo, "dtTo");
            this.dtTo.Name = "dtTo";
            this.dtTo.ShowCheckBox = true;
            // 
            // dtFrom
            // 
            this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtFrom, "dtFrom");
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.ShowCheckBox = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.groupBox5, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox4, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox6, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupBox8, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupBox10, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnOk, 0, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnSenderClear);
            this.groupBox5.Controls.Add(this.tbSender);
            this.groupBox5.Controls.Add(this.btnChooseSender);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // btnSenderClear
            // 
            resources.ApplyResources(this.btnSenderClear, "btnSenderClear");
            this.btnSenderClear.Name = "btnSenderClear";
            this.btnSenderClear.UseVisualStyleBackColor = true;
            this.btnSenderClear.Click += new System.EventHandler(this.btnSenderClear_Click);
            // 
            // tbSender
            // 
            this.tbSender.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbSender, "tbSender");
            this.tbSender.Name = "tbSender";
            // 
            // btnChooseSender
            // 
            resources.ApplyResources(this.btnChooseSender, "btnChooseSender");
            this.btnChooseSender.Name = "btnChooseSender";
            this.btnChooseSender.UseVisualStyleBackColor = true;
            this.btnChooseSender.Click += new System.EventHandler(this.btnChooseSender_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnRecipientClear);
            this.groupBox4.Controls.Add(this.tbRecipient);
            this.groupBox4.Controls.Add(this.btnChooseRecipient);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnRecipientClear
            // 
            resources.ApplyResources(this.btnRecipientClear, "btnRecipientClear");
            this.btnRecipientClear.Name = "btnRecipientClear";
            this.btnRecipientClear.UseVisualStyleBackColor = true;
            this.btnRecipientClear.Click += new System.EventHandler(this.btnRecipientClear_Click);
            // 
            // tbRecipient
            // 
            this.tbRecipient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRecipient, "tbRecipient");
            this.tbRecipient.Name = "tbRecipient";
            // 
            // btnChooseRecipient
            // 
            resources.ApplyResources(this.btnChooseRecipient, "btnChooseRecipient");
            this.btnChooseRecipient.Name = "btnChooseRecipient";
            this.btnChooseRecipient.UseVisualStyleBackColor = true;
            this.btnChooseRecipient.Click += new System.EventHandler(this.btnChooseRecipient_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cbStatus);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // cbStatus
            // 
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.FormattingEnabled = true;
            resources.ApplyResources(this.cbStatus, "cbStatus");
            this.cbStatus.Name = "cbStatus";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.tbExpert);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // tbExpert
            // 
            resources.ApplyResources(this.tbExpert, "tbExpert");
            this.tbExpert.Name = "tbExpert";
            // 
            // groupBox10
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.groupBox10, 2);
            this.groupBox10.Controls.Add(this.dgvGoodList);
            this.groupBox10.Controls.Add(this.btnGoodsClear);
            this.groupBox10.Controls.Add(this.btnDeleteGoods);
            this.groupBox10.Controls.Add(this.btnChooseGoods);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // dgvGoodList
            // 
            this.dgvGoodList.AllowUserToAddRows = false;
            this.dgvGoodList.AllowUserToDeleteRows = false;
            this.dgvGoodList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGoodList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnGoodTitle});
            resources.ApplyResources(this.dgvGoodList, "dgvGoodList");
            this.dgvGoodList.Name = "dgvGoodList";
            this.dgvGoodList.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvGoodList_CellBeginEdit);
            // 
            // columnGoodTitle
            // 
            this.columnGoodTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.columnGoodTitle, "columnGoodTitle");
            this.columnGoodTitle.Name = "columnGoodTitle";
            this.columnGoodTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnGoodsClear
            // 
            resources.ApplyResources(this.btnGoodsClear, "btnGoodsClear");
            this.btnGoodsClear.Name = "btnGoodsClear";
            this.btnGoodsClear.UseVisualStyleBackColor = true;
            this.btnGoodsClear.Click += new System.EventHandler(this.btnGoodsClear_Click);
            // 
            // btnDeleteGoods
            // 
            resources.ApplyResources(this.btnDeleteGoods, "btnDeleteGoods");
            this.btnDeleteGoods.Name = "btnDeleteGoods";
            this.btnDeleteGoods.UseVisualStyleBackColor = true;
            this.btnDeleteGoods.Click += new System.EventHandler(this.btnDeleteGoods_Click);
            // 
            // btnChooseGoods
            // 
            resources.ApplyResources(this.btnChooseGoods, "btnChooseGoods");
            this.btnChooseGoods.Name = "btnChooseGoods";
            this.btnChooseGoods.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSearch";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmSearch_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DateTimePicker dtTo;
        private System.Windows.Forms.DateTimePicker dtFrom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RichTextBox tbRecipient;
        private System.Windows.Forms.Button btnChooseRecipient;
        private System.Windows.Forms.Button btnRecipientClear;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnSenderClear;
        private System.Windows.Forms.RichTextBox tbSender;
        private System.Windows.Forms.Button btnChooseSender;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox cbStatus;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox tbExpert;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Button btnDeleteGoods;
        private System.Windows.Forms.Button btnChooseGoods;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.MaskedTextBox tbBlankNo;
        private System.Windows.Forms.MaskedTextBox tbRefNoNr;
        private System.Windows.Forms.MaskedTextBox tbRefNoBelmevelNr;
        private System.Windows.Forms.MaskedTextBox tbRefNoYNr;
        private System.Windows.Forms.Button btnGoodsClear;
        private System.Windows.Forms.DataGridView dgvGoodList;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnGoodTitle;
        private System.Windows.Forms.ToolTip ttChoose;
        private System.Windows.Forms.ToolTip ttDelete;
        private System.Windows.Forms.ToolTip ttDeleteAll;
        private System.Windows.Forms.MaskedTextBox tbCountryFor;
        private System.Windows.Forms.ComboBox cbCertificateType;
        private System.Resources.ResourceManager localRm;
    }
}
