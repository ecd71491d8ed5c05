/*
 * Lets the user attach a file and a comment to one certificate, or detach them. Load copies the
 * certificate's file name and comment into the form. The "..." button records the chosen file's
 * short name in lbChoosePath and its full path in filePath, and X clears both. Save then detaches
 * or uploads through CertificateManager, depending on those two values. Load reads
 * currentCertificate, so the form must be built through the Certificate constructor.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JalvaTor.EAV.models;
using JalvaTor.Framework.exception;
using JalvaTor.EAV.manager;

namespace JalvaTor.EAV.Forms.certificate {
    public class FrmUploadFile : Form {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpMian;
        private Label lbChooseRecoveryFile;
        private TableLayoutPanel tlpTable1;
        private Button btnChooseFile;
        private Label lbChoosePath;
        private TableLayoutPanel tlpFooter;
        private Button btnCancel;
        private Button btnStart;
        private Label lbFileComment;
        private RichTextBox tbFileComment;
        private Button btnDeleteFile;
        /// <summary>
        /// Set only by the one-argument constructor. Read on Load and passed to the manager on
        /// save.
        /// </summary>
        private Certificate currentCertificate;
        /// <summary>
        /// Full path of a newly picked file. It stays null until a file is picked and becomes empty
        /// after X.
        /// </summary>
        private String filePath;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.tlpMian = new System.Windows.Forms.TableLayoutPanel();
            this.lbChooseRecoveryFile = new System.Windows.Forms.Label();
            this.tlpTable1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDeleteFile = new System.Windows.Forms.Button();
            this.btnChooseFile = new System.Windows.Forms.Button();
            this.lbChoosePath = new System.Windows.Forms.Label();
            this.tlpFooter = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.lbFileComment = new System.Windows.Forms.Label();
            this.tbFileComment = new System.Windows.Forms.RichTextBox();
            this.tlpMian.SuspendLayout();
            this.tlpTable1.SuspendLayout();
            this.tlpFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMian
            // 
            this.tlpMian.ColumnCount = 1;
            this.tlpMian.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMian.Controls.Add(this.lbChooseRecoveryFile, 0, 0);
            this.tlpMian.Controls.Add(this.tlpTable1, 0, 1);
            this.tlpMian.Controls.Add(this.tlpFooter, 0, 4);
            this.tlpMian.Controls.Add(this.lbFileComment, 0, 2);
            this.tlpMian.Controls.Add(this.tbFileComment, 0, 3);
            this.tlpMian.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMian.Location = new System.Drawing.Point(0, 0);
            this.tlpMian.Name = "tlpMian";
            this.tlpMian.RowCount = 5;
            this.tlpMian.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpMian.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMian.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpMian.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMian.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMian.Size = new System.Drawing.Size(492, 272);
            this.tlpMian.TabIndex = 1;
            // 
            // lbChooseRecoveryFile
            // 
            this.lbChooseRecoveryFile.AutoSize = true;
            this.lbChooseRecoveryFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbChooseRecoveryFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lbChooseRecoveryFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbChooseRecoveryFile.Location = new System.Drawing.Point(3, 0);
            this.lbChooseRecoveryFile.Name = "lbChooseRecoveryFile";
            this.lbChooseRecoveryFile.Size = new System.Drawing.Size(486, 90);
            this.lbChooseRecoveryFile.TabIndex = 7;
            this.lbChooseRecoveryFile.Text = "Выбирите файл и добавьте комментарий";
            this.lbChooseRecoveryFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpTable1
            // 
            this.tlpTable1.ColumnCount = 3;
            this.tlpTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpTable1.Controls.Add(this.btnDeleteFile, 2, 0);
            this.tlpTable1.Controls.Add(this.btnChooseFile, 1, 0);
            this.tlpTable1.Controls.Add(this.lbChoosePath, 0, 0);
            this.tlpTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTable1.Location = new System.Drawing.Point(3, 93);
            this.tlpTable1.Name = "tlpTable1";
            this.tlpTable1.RowCount = 1;
            this.tlpTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTable1.Size = new System.Drawing.Size(486, 34);
            this.tlpTable1.TabIndex = 8;
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDeleteFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.btnDeleteFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDeleteFile.Location = new System.Drawing.Point(449, 3);
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.Size = new System.Drawing.Size(34, 28);
            this.btnDeleteFile.TabIndex = 6;
            this.btnDeleteFile.Text = "X";
            this.btnDeleteFile.UseVisualStyleBackColor = true;
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
            // 
            // btnChooseFile
            // 
            this.btnChooseFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnChooseFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.btnChooseFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnChooseFile.Location = new System.Drawing.Point(409, 3);
            this.btnChooseFile.Name = "btnChooseFile";
            this.btnChooseFile.Size = new System.Drawing.Size(34, 28);
            this.btnChooseFile.TabIndex = 5;
            this.btnChooseFile.Text = "...";
            this.btnChooseFile.UseVisualStyleBackColor = true;
            this.btnChooseFile.Click += new System.EventHandler(this.btnChooseFile_Click);
            // 
            // lbChoosePath
            // 
            this.lbChoosePath.AutoSize = true;
            this.lbChoosePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbChoosePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbChoosePath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbChoosePath.Location = new System.Drawing.Point(3, 0);
            this.lbChoosePath.Name = "lbChoosePath";
            this.lbChoosePath.Size = new System.Drawing.Size(400, 34);
            this.lbChoosePath.TabIndex = 4;
            this.lbChoosePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpFooter
            // 
            this.tlpFooter.ColumnCount = 2;
            this.tlpFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFooter.Controls.Add(this.btnCancel, 0, 0);
            this.tlpFooter.Controls.Add(this.btnStart, 0, 0);
            this.tlpFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFooter.Location = new System.Drawing.Point(3, 235);
            this.tlpFooter.Name = "tlpFooter";
            this.tlpFooter.RowCount = 1;
            this.tlpFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFooter.Size = new System.Drawing.Size(486, 34);
            this.tlpFooter.TabIndex = 10;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(246, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(237, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnStart
            // 
            this.btnStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.btnStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnStart.Location = new System.Drawing.Point(3, 3);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(237, 28);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "Сохранить";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lbFileComment
            // 
            this.lbFileComment.AutoSize = true;
            this.lbFileComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFileComment.Location = new System.Drawing.Point(3, 130);
            this.lbFileComment.Name = "lbFileComment";
            this.lbFileComment.Size = new System.Drawing.Size(486, 36);
            this.lbFileComment.TabIndex = 11;
            this.lbFileComment.Text = "Комментарий к файлу";
            // 
            // tbFileComment
            // 
            this.tbFileComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbFileComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFileComment.Location = new System.Drawing.Point(3, 169);
            this.tbFileComment.MaxLength = 1000;
            this.tbFileComment.Name = "tbFileComment";
            this.tbFileComment.Size = new System.Drawing.Size(486, 60);
            this.tbFileComment.TabIndex = 12;
            this.tbFileComment.Text = "";
            // 
            // FrmUploadFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(492, 272);
            this.Controls.Add(this.tlpMian);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmUploadFile";
            this.Text = "Прикрепить файл к сертификату";
            this.Load += new System.EventHandler(this.FrmUploadFile_Load);
            this.tlpMian.ResumeLayout(false);
            this.tlpMian.PerformLayout();
            this.tlpTable1.ResumeLayout(false);
            this.tlpTable1.PerformLayout();
            this.tlpFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public FrmUploadFile() {
            InitializeComponent();
        }

        public FrmUploadFile(Certificate certificate)
            : this() {
            this.currentCertificate = certificate;
        }

        /// <summary>
        /// Creates the "documents" folder beside the executable if it is missing, and only then
        /// opens the file dialog. A failed create surfaces as an AppException with a support
        /// message.
        /// </summary>
        private void btnChooseFile_Click(object sender, EventArgs e) {
            //Проверка существования папки для хранения файлов
            DirectoryInfo directory = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\documents");
            if (!directory.Exists) {
                try {
                    directory.Create();
                } catch (IOException ex) {
                    throw new AppException("Невозможно создать папку для хранения документов на диске. " +
                        "Обратитесь в службу технической поддержки.", ex);
                }
            }

            //Выбор файла
            var dlg = new OpenFileDialog {
                Title = "Выбирите файл",
                InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath)
            };
            if (dlg.ShowDialog() == DialogResult.OK) {
                // The label shows only the file name, while filePath keeps the full path for the
                // upload.
                lbChoosePath.Text = dlg.SafeFileName;
                filePath = dlg.FileName;
            } 
            // Runs whether or not the user confirmed the dialog.
            dlg.Dispose();
        }

        private void FrmUploadFile_Load(object sender, EventArgs e) {
            lbChoosePath.Text = currentCertificate.FileName;
            tbFileComment.Text = currentCertificate.FileComment;
            lbChooseRecoveryFile.Text = "Выбирите файл и добавьте комментарий для сертификата № " + currentCertificate.ReferenceNo;
        }

        private void btnStart_Click(object sender, EventArgs e) {
            var mgr = CertificateManager.Instance;
            // After X both values are empty, so the attachment is detached. If the label still
            // shows the FileName from Load and nothing new was picked, filePath is null and
            // SetUploadFile receives that null with the current comment.
            if (string.IsNullOrEmpty(lbChoosePath.Text) && string.IsNullOrEmpty(filePath)) {
                try { 
                    mgr.DetachFile(currentCertificate);
                } catch (AppException ex) {
                    // AppException passes through unchanged; any other exception is wrapped with a
                    // generic upload message.
                    throw ex;
                } catch (Exception ex) {
                    throw new AppException("Ошибка при загрузке файла", ex);
                }
            } else {
                try {
                    mgr.SetUploadFile(lbChoosePath.Text, filePath, tbFileComment.Text, currentCertificate);
                } catch (AppException ex) {
                    throw ex;
                } catch (Exception ex) {
                    throw new AppException("Ошибка при загрузке файла", ex);
                }
                
            }
            // Reached only when the manager call did not throw, so on failure the form stays open.
            Close();
        }

        private void btnDeleteFile_Click(object sender, EventArgs e) {
            // Only clears the form; nothing changes on the certificate until Save is pressed.
            lbChoosePath.Text = string.Empty;
            tbFileComment.Text = string.Empty;
            filePath = string.Empty;
        }
    }
}
