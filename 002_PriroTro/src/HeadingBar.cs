/*
 * A title strip that paints its heading string centred both ways over the whole client area in
 * ForeColor. Setting the text or the font calls Invalidate, so the next paint shows the change.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PriroTro
{
    /// <summary>
    /// The title strip of a window: HeadingText drawn centred in HeadingFont.
    /// </summary>
    public class HeadingBar : Control
    {
        private string _headingText = "";
        private Font _headingFont = SystemFonts.CaptionFont;

        public HeadingBar()
        {
            // Double buffering avoids flicker, and ResizeRedraw repaints on every resize so the
            // text stays centred in the new size.
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.BackColor = Color.FromArgb(40, 60, 120);
            this.ForeColor = Color.White;
        }

        public string HeadingText
        {
            get { return _headingText; }
            set { _headingText = value; Invalidate(); }
        }

        public Font HeadingFont
        {
            get { return _headingFont; }
            set { _headingFont = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _headingText, _headingFont, this.ClientRectangle, this.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
