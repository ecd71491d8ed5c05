namespace JalvaTor.EAV.Forms
{
    partial class FrmLogin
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbLogin = new System.Windows.Forms.Label();
            this.lbPassword = new System.Windows.Forms.Label();
            this.lbArm = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.MaskedTextBox();
            this.cbArm = new System.Windows.Forms.ComboBox();
            this.tlpChild = new System.Windows.Forms.TableLayoutPanel();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tlpChild1 = new System.Windows.Forms.TableLayoutPanel();
            this.rtbInfo = new System.Windows.Forms.RichTextBox();
            this.cbLogin = new System.Windows.Forms.ComboBox();
            this.tlpMain.SuspendLayout();
            this.tlpChild.SuspendLayout();
            this.tlpChild1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.lbLogin, 0, 0);
            this.tlpMain.Controls.Add(this.lbPassword, 0, 1);
            this.tlpMain.Controls.Add(this.lbArm, 0, 2);
            this.tlpMain.Controls.Add(this.tbPassword, 1, 1);
            this.tlpMain.Controls.Add(this.cbArm, 1, 2);
            this.tlpMain.Controls.Add(this.tlpChild, 1, 3);
            this.tlpMain.Controls.Add(this.tlpChild1, 0, 4);
            this.tlpMain.Controls.Add(this.cbLogin, 1, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // lbLogin
            // 
            resources.ApplyResources(this.lbLogin, "lbLogin");
            this.lbLogin.Name = "lbLogin";
            // 
            // lbPassword
            // 
            resources.ApplyResources(this.lbPassword, "lbPassword");
            this.lbPassword.Name = "lbPassword";
            // 
            // lbArm
            // 
            resources.ApplyResources(this.lbArm, "lbArm");
            this.lbArm.Name = "lbArm";
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.UseSystemPasswordChar = true;
            this.tbPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPassword_KeyPress);
            // 
            // cbArm
            // 
            resources.ApplyResources(this.cbArm, "cbArm");
            this.cbArm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbArm.FormattingEnabled = true;
            this.cbArm.Name = "cbArm";
            // 
            // tlpChild
            // 
            resources.ApplyResources(this.tlpChild, "tlpChild");
            this.tlpChild.Controls.Add(this.btnLogin, 0, 0);
            this.tlpChild.Controls.Add(this.btnCancel, 1, 0);
            this.tlpChild.Name = "tlpChild";
            // 
            // btnLogin
            // 
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tlpChild1
            // 
            resources.ApplyResources(this.tlpChild1, "tlpChild1");
            this.tlpMain.SetColumnSpan(this.tlpChild1, 2);
            this.tlpChild1.Controls.Add(this.rtbInfo, 0, 0);
            this.tlpChild1.Name = "tlpChild1";
            // 
            // rtbInfo
            // 
            this.rtbInfo.BackColor = System.Drawing.SystemColors.Info;
            this.rtbInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtbInfo, "rtbInfo");
            this.rtbInfo.Name = "rtbInfo";
            this.rtbInfo.ReadOnly = true;
            // 
            // cbLogin
            // 
            resources.ApplyResources(this.cbLogin, "cbLogin");
            this.cbLogin.FormattingEnabled = true;
            this.cbLogin.Name = "cbLogin";
            // 
            // FrmLogin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpChild.ResumeLayout(false);
            this.tlpChild1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lbLogin;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.Label lbArm;
        private System.Windows.Forms.MaskedTextBox tbPassword;
        private System.Windows.Forms.ComboBox cbArm;
        private System.Windows.Forms.TableLayoutPanel tlpChild;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tlpChild1;
        private System.Windows.Forms.RichTextBox rtbInfo;
        private System.Windows.Forms.ComboBox cbLogin;
    }
}
