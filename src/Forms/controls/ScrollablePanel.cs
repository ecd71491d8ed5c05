/*
 * Exposes the panel's scroll bar limits, visibility, enabled state and position as flat properties
 * that can be set directly. AutoScroll is turned on in the constructor, and the position
 * properties convert between AutoScrollPosition and positive offsets.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalvaTor.EAV.Forms.controls
{
    /// <summary>
    /// A Panel whose scroll bars are set through plain properties; a position past the end is
    /// taken as the end.
    /// </summary>
    public class ScrollablePanel : Panel
    {
        public ScrollablePanel()
        {
            // Without AutoScroll the bars and AutoScrollPosition have no effect.
            AutoScroll = true;
        }

        public int AutoScrollHorizontalMaximum
        {
            get { return HorizontalScroll.Maximum; }
            set { HorizontalScroll.Maximum = value; }
        }

        public int AutoScrollHorizontalMinimum
        {
            get { return HorizontalScroll.Minimum; }
            set { HorizontalScroll.Minimum = value; }
        }

        public int AutoScrollVerticalMaximum
        {
            get { return VerticalScroll.Maximum; }
            set { VerticalScroll.Maximum = value; }
        }

        public int AutoScrollVerticalMinimum
        {
            get { return VerticalScroll.Minimum; }
            set { VerticalScroll.Minimum = value; }
        }

        public int AutoScrollHPos
        {
            // AutoScrollPosition reads back negative but is set with positive values, hence the
            // sign flips. Setting one axis passes the other axis's current offset, so that axis
            // stays where it is. Example: scrolled 40 down, Y reads -40, so setting HPos to 100
            // sets (100, 40).
            get { return -AutoScrollPosition.X; }
            set { AutoScrollPosition = new Point(value, -AutoScrollPosition.Y); }
        }

        public int AutoScrollVPos
        {
            get { return -AutoScrollPosition.Y; }
            set { AutoScrollPosition = new Point(-AutoScrollPosition.X, value); }
        }

        public bool EnableAutoScrollHorizontal
        {
            get { return HorizontalScroll.Enabled; }
            set { HorizontalScroll.Enabled = value; }
        }

        public bool EnableAutoScrollVertical
        {
            get { return VerticalScroll.Enabled; }
            set { VerticalScroll.Enabled = value; }
        }

        public bool VisibleAutoScrollHorizontal
        {
            get { return HorizontalScroll.Visible; }
            set { HorizontalScroll.Visible = value; }
        }

        public bool VisibleAutoScrollVertical
        {
            get { return VerticalScroll.Visible; }
            set { VerticalScroll.Visible = value; }
        }
    }
}
