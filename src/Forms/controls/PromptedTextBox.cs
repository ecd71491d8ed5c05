using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalvaTor.EAV.Forms.controls
{
    /// <summary>
    /// A TextBox that shows PromptText in PromptFont and PromptForeColor while it is empty and
    /// unfocused; with FocusSelect its text is selected when it gets the focus. Its
    /// ContextMenuStrip opens on a right click, which Mono's TextBox leaves to a menu of its own.
    /// </summary>
    public class PromptedTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        private string promptText = "";

        public string PromptText
        {
            get { return promptText; }
            set { promptText = value ?? ""; Invalidate(); }
        }

        public Font PromptFont { get; set; }

        public Color PromptForeColor { get; set; }

        public bool FocusSelect { get; set; }

        public PromptedTextBox()
        {
            PromptForeColor = SystemColors.GrayText;
            ContextMenu = new ContextMenu();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && ContextMenuStrip != null)
            {
                ContextMenuStrip.Show(this, e.Location);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (FocusSelect)
            {
                SelectAll();
            }
            Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && TextLength == 0 && !Focused && promptText.Length > 0)
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, promptText, PromptFont ?? Font, ClientRectangle, PromptForeColor, BackColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}
