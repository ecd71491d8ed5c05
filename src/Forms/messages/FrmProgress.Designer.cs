namespace JalvaTor.EAV.Forms.messages
{
    partial class FrmProgress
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProgress));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.progressSpin = new System.Windows.Forms.PictureBox();
            this.lbProgressInfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressSpin)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.Controls.Add(this.progressSpin, 1, 0);
            this.tlpMain.Controls.Add(this.lbProgressInfo, 0, 2);
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Name = "tlpMain";
            // 
            // progressSpin
            // 
            this.progressSpin.ErrorImage = null;
            resources.ApplyResources(this.progressSpin, "progressSpin");
            this.progressSpin.Name = "progressSpin";
            this.progressSpin.TabStop = false;
            // 
            // lbProgressInfo
            // 
            this.tlpMain.SetColumnSpan(this.lbProgressInfo, 3);
            resources.ApplyResources(this.lbProgressInfo, "lbProgressInfo");
            this.lbProgressInfo.Name = "lbProgressInfo";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ControlBox = false;
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressSpin)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.PictureBox progressSpin;
        private System.Windows.Forms.Label lbProgressInfo;
        private System.Windows.Forms.Timer timer1;
    }
}
