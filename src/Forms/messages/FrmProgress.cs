/*
 * Small tool window shown while a BackgroundWorker runs: it displays a localized message and a
 * spinner, and a one-second timer closes and disposes it once the worker reports
 * CancellationPending.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;

namespace JalvaTor.EAV.Forms.messages
{
    public partial class FrmProgress : Form
    {
        private ResourceManager _localRm;
        private BackgroundWorker bg;
        private uint formMode;

        public FrmProgress()
        {
            // Culture is set on the thread before InitializeComponent so that resources load in
            // the configured culture.
            SetCultureInfo(Program.appSettings.Culture); 
            InitializeComponent();
            _localRm = new ResourceManager(typeof(FrmProgress));
        }

        private void InitForm()
        {
            // Mode 1 makes the form's Info-coloured background, set in the designer, see-through.
            if (formMode == 1)
            {
                //Делает все цвета формы, эквивалентные указанному, полностью прозрачными.
                this.TransparencyKey = SystemColors.Info;
            }
        }

        private void SetCultureInfo(String culture)
        {
            CultureInfo ci = new System.Globalization.CultureInfo(culture);
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        public FrmProgress(BackgroundWorker bg, String progressText)
            : this()
        {
            // Text is the progressText resource followed by a space and the latency label; the
            // parameterless constructor leaves bg null and starts no timer.
            lbProgressInfo.Text = _localRm.GetString(progressText) + " " + _localRm.GetString("label_operation_latancy");
            this.bg = bg;
            timer1.Start();
        }

        public FrmProgress(BackgroundWorker bg, String progressText, uint formMode)
            : this()
        {
            this.formMode = formMode;
            lbProgressInfo.Text = _localRm.GetString(progressText) + " " + _localRm.GetString("label_operation_latancy");
            InitForm();
            this.bg = bg;
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bg.CancellationPending)
            {
                Close();
                Dispose(true);
            }
        }
    }
}
