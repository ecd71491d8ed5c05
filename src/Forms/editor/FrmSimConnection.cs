/*
 * Builds a small dialog in code. On Download it fetches the document as UTF-8 XML over HTTP,
 * deserialises it into a Certificate and raises SimDownloadDocument with it before closing. A
 * failed request shows a message and leaves the dialog open for another try. Cancel closes it
 * through its DialogResult.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using JalvaTor.EAV.Forms.events;
using JalvaTor.EAV.Forms.messages;
using JalvaTor.EAV.models;

namespace JalvaTor.EAV.Forms.editor
{
    /// <summary>
    /// Downloads a document of the certificate's form from the SIM system by its number and hands
    /// it on as a certificate. The server's address is the SimServerUrl setting of App.config.
    /// </summary>
    public class FrmSimConnection : Form
    {
        public delegate void SimDownloadDocumentEventHandler(object sender, SimDownloadDocumentEventArgs e);

        public event SimDownloadDocumentEventHandler SimDownloadDocument;

        private readonly CertificateType certificateType;
        private TextBox tbDocumentNumber;

        public FrmSimConnection(CertificateType certificateType)
        {
            this.certificateType = certificateType;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label lbDocumentNumber = new Label { Text = "Номер документа в системе SIM", Dock = DockStyle.Top, Height = 28, TextAlign = System.Drawing.ContentAlignment.BottomLeft };
            this.tbDocumentNumber = new TextBox { Name = "tbDocumentNumber", Dock = DockStyle.Top };
            Button btnDownload = new Button { Name = "btnDownload", Text = "Загрузить", Dock = DockStyle.Right, Width = 130 };
            btnDownload.Click += new EventHandler(this.btnDownload_Click);
            Button btnCancel = new Button { Name = "btnCancel", Text = "Отмена", Dock = DockStyle.Right, Width = 130, DialogResult = DialogResult.Cancel };
            Panel pnlFooter = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(3) };
            pnlFooter.Controls.Add(btnDownload);
            pnlFooter.Controls.Add(btnCancel);
            this.Controls.Add(this.tbDocumentNumber);
            this.Controls.Add(lbDocumentNumber);
            this.Controls.Add(pnlFooter);
            this.AcceptButton = btnDownload;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 110);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Загрузка документа из системы SIM";
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            string number = this.tbDocumentNumber.Text.Trim();
            string xml;
            try
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    // The setting is joined to "document?number=" as it stands, so it must end
                    // with a slash. The number is trimmed and escaped, e.g. "A 12" becomes
                    // "A%2012", and the type is appended as its enum name.
                    xml = client.DownloadString(ConfigurationManager.AppSettings["SimServerUrl"]
                        + "document?number=" + Uri.EscapeDataString(number) + "&type=" + certificateType);
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                // A 404 answer means the number is unknown and only gets a warning; any other web
                // failure is logged as well as shown.
                if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                {
                    ErrorMessage.Show("message_warning", "warning_sim_document_notfound");
                }
                else
                {
                    ErrorMessage.ShowAndLog("error_sim_connection", ex);
                }
                return;
            }
            Certificate document = (Certificate)new XmlSerializer(typeof(Certificate)).Deserialize(new StringReader(xml));
            if (SimDownloadDocument != null)
            {
                // Subscribers receive the document while the dialog is still open.
                SimDownloadDocument(this, new SimDownloadDocumentEventArgs(document));
            }
            Close();
        }
    }
}
