/*
 * Builds one editor row of six rich text boxes, each bound to a property of its CertificateItem
 * and updating it on every keystroke. The editor does the row operations through its handler
 * methods, which the shared context menu calls with this row as sender. Each box keeps its height
 * fitted to its text, and the editor can change the font, copy column widths from the header, show
 * validation errors and set the package count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalvaTor.EAV.Forms.editor;
using JalvaTor.EAV.Forms.events;
using JalvaTor.EAV.models;

namespace JalvaTor.EAV.Forms.controls
{
    /// <summary>
    /// One goods row of the editor: boxes 6 to 11 bound to its CertificateItem, with a menu to
    /// add, insert and delete rows, fill the package count and change the rows' font size.
    /// </summary>
    public class CertificateItemString : UserControl
    {
        /// <summary>
        /// Each name is used as a box name suffix, as the bound property and as the error key in
        /// ValidateStringError; index 1, PackageCount, is the box that SetPackageCount writes to.
        /// </summary>
        private static readonly string[] columns = { "ItemOrder", "PackageCount", "Title", "Origin", "Quantity", "Documents" };

        private readonly FrmEditor editor;
        private readonly CertificateItem item;
        private readonly Certificate certificate;
        private readonly TableLayoutPanel tlpRow = new TableLayoutPanel();
        private readonly RichTextBox[] boxes = new RichTextBox[columns.Length];
        private readonly System.Windows.Forms.ErrorProvider errorProvider = new System.Windows.Forms.ErrorProvider();

        public CertificateItemString(FrmEditor editor, CertificateItem item, Certificate certificate)
        {
            this.editor = editor;
            this.item = item;
            this.certificate = certificate;
            InitializeComponent();
        }

        /// <summary>
        /// fontSize is copied on each loop pass, so each menu item keeps its own size from 8 to 12;
        /// choosing one stores the size on the certificate as text and tells the editor. All six
        /// boxes share the same menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpRow.ColumnCount = columns.Length;
            this.tlpRow.RowCount = 1;
            this.tlpRow.Dock = DockStyle.Top;
            this.tlpRow.AutoSize = true;
            this.tlpRow.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Добавить строку", null, (s, e) => editor.OnAddCertificateItemString(this, EventArgs.Empty));
            menu.Items.Add("Вставить строку", null, (s, e) => editor.OnInsertCertificateItemString(this, EventArgs.Empty));
            menu.Items.Add("Удалить строку", null, (s, e) => editor.OnDeleteCertificateItemString(this, EventArgs.Empty));
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("Заполнить количество мест вверх", null, (s, e) => editor.OnFillupPackageCount(this, new ChooseEventArgs<string>(item.PackageCount)));
            menu.Items.Add("Заполнить количество мест вниз", null, (s, e) => editor.OnFilldownPackageCount(this, new ChooseEventArgs<string>(item.PackageCount)));
            menu.Items.Add(new ToolStripSeparator());
            for (int size = 8; size <= 12; size++)
            {
                float fontSize = size;
                menu.Items.Add("Шрифт " + size, null, (s, e) =>
                {
                    certificate.FSize6 = fontSize.ToString();
                    editor.OnCertificateItemFontChange(this, new MacroStringFontChangeEventArgs(fontSize));
                });
            }
            for (int i = 0; i < columns.Length; i++)
            {
                RichTextBox box = new RichTextBox
                {
                    Name = "tb" + columns[i], Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top, BorderStyle = BorderStyle.None, ScrollBars = RichTextBoxScrollBars.None,
                    Height = 24, Margin = new Padding(1), ContextMenuStrip = menu
                };
                box.DataBindings.Add("Text", item, columns[i], false, DataSourceUpdateMode.OnPropertyChanged);
                box.ContentsResized += new ContentsResizedEventHandler(editor.richTextBox_ContentsResized);
                // Mono raises no ContentsResized: the box is fitted to its text here as well.
                box.TextChanged += (s, e) => FitHeight((RichTextBox)s);
                box.SizeChanged += (s, e) => FitHeight((RichTextBox)s);
                box.MouseWheel += new MouseEventHandler(editor.OnRichTextBox_MouseWheel);
                this.boxes[i] = box;
                this.tlpRow.Controls.Add(box, i, 0);
            }
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.Controls.Add(this.tlpRow);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public void FontChange(float size)
        {
            foreach (RichTextBox box in boxes)
            {
                box.Font = new Font(box.Font.FontFamily, size);
                FitHeight(box);
            }
        }

        private static void FitHeight(RichTextBox box)
        {
            // A trailing space makes a final empty line count in the measurement, and the width is
            // at least 1 so that a box not yet laid out still measures; 6 pixels are added for
            // padding.
            int height = TextRenderer.MeasureText(box.Text + " ", box.Font, new Size(Math.Max(box.ClientSize.Width, 1), int.MaxValue),
                TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl).Height + 6;
            // Height is set only when it changes, which ends the loop where setting it raises
            // SizeChanged and FitHeight runs again.
            if (box.Height != height)
            {
                box.Height = height;
            }
        }

        /// <summary>
        /// Gives the row the column widths of the table header.
        /// </summary>
        public void AttachStyleColumn(TableLayoutColumnStyleCollection styles)
        {
            this.tlpRow.ColumnStyles.Clear();
            foreach (ColumnStyle style in styles)
            {
                // New ColumnStyle objects are added with the same size type and width, so the
                // header keeps its own styles.
                this.tlpRow.ColumnStyles.Add(new ColumnStyle(style.SizeType, style.Width));
            }
        }

        /// <summary>
        /// Shows the item's own error of each box beside it; false when any box has one.
        /// </summary>
        public bool ValidateStringError()
        {
            bool valid = true;
            for (int i = 0; i < columns.Length; i++)
            {
                // The item's indexer gives the error text of a property, and null or empty means
                // valid; every box is checked without stopping early, so all errors show at once.
                string error = item[columns[i]];
                this.errorProvider.SetError(boxes[i], error);
                valid &= string.IsNullOrEmpty(error);
            }
            return valid;
        }

        public void ResetValidationErrors()
        {
            this.errorProvider.Clear();
        }

        public void SetPackageCount(string packageCount)
        {
            // Setting the text goes through the binding, so it also updates the item's
            // PackageCount.
            boxes[1].Text = packageCount;
        }
    }
}
