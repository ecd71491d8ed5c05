// Stand-in for FastReport's PreviewControl: a scrolling white page of text lines.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FastReport.Preview
{
    public class PreviewControl : UserControl
    {
        private const int PAGE_WIDTH = 794;
        private readonly ToolStrip toolbar = new ToolStrip { Dock = DockStyle.Top };
        private readonly Panel pages = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private readonly Panel page = new Panel { BackColor = Color.White, Width = PAGE_WIDTH, Height = 200 };
        private List<KeyValuePair<string, float>> lines = new List<KeyValuePair<string, float>>();

        public PreviewControl()
        {
            toolbar.Items.Add(new ToolStripLabel("Предварительный просмотр"));
            page.Paint += new PaintEventHandler(page_Paint);
            pages.Controls.Add(page);
            Controls.Add(pages);
            Controls.Add(toolbar);
            PageOffset = new Point(10, 10);
        }

        public bool ToolbarVisible
        {
            get { return toolbar.Visible; }
            set { toolbar.Visible = value; }
        }

        public Point PageOffset
        {
            get { return page.Location; }
            set { page.Location = value; }
        }

        /// <summary>
        /// This stub only stores UIStyle and draws nothing differently, whereas in FastReport it
        /// sets the preview's visual style.
        /// </summary>
        public Utils.UIStyle UIStyle { get; set; }

        /// <summary>
        /// The lines of the page and their font sizes.
        /// </summary>
        public IList<KeyValuePair<string, float>> Lines
        {
            get { return lines; }
        }

        internal void ShowPage(List<KeyValuePair<string, float>> pageLines)
        {
            lines = pageLines;
            int height = 40;
            using (Graphics g = page.CreateGraphics())
            {
                foreach (KeyValuePair<string, float> line in lines)
                {
                    using (Font font = new Font(Font.FontFamily, line.Value))
                    {
                        height += (int)g.MeasureString(line.Key, font, PAGE_WIDTH - 80).Height + 6;
                    }
                }
            }
            page.Height = height;
            page.Invalidate();
        }

        private void page_Paint(object sender, PaintEventArgs e)
        {
            float y = 20;
            foreach (KeyValuePair<string, float> line in lines)
            {
                using (Font font = new Font(Font.FontFamily, line.Value))
                {
                    RectangleF bounds = new RectangleF(40, y, PAGE_WIDTH - 80, 10000);
                    e.Graphics.DrawString(line.Key, font, Brushes.Black, bounds);
                    y += e.Graphics.MeasureString(line.Key, font, PAGE_WIDTH - 80).Height + 6;
                }
            }
        }
    }
}
