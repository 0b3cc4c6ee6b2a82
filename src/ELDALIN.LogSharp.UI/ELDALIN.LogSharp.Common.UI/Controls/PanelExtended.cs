/*
 * Paints a panel's background in three layers: a gradient across the whole client area, then, when
 * enabled, a gradient caption bar with its text, and last a border drawn inside the edges. All
 * drawing happens in OnPaintBackground and is driven by the public properties. Double buffering
 * and ResizeRedraw make the panel repaint as a whole at every size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ELDALIN.LogSharp.Common.UI.Controls
{
    public enum CollapseType
    {
        None,
        Top
    }

    /// <summary>
    /// A panel that paints a gradient background, an optional caption bar and its border.
    /// </summary>
    public class PanelExtended : Panel
    {
        public PanelExtended()
        {
            DoubleBuffered = true;
            // Repaints the whole panel on resize, because the gradients depend on its size.
            ResizeRedraw = true;
        }

        public Color GradientStart { get; set; }
        public Color GradientEnd { get; set; }
        public LinearGradientMode GradientDirection { get; set; }

        public bool Caption { get; set; }
        public string CaptionText { get; set; }
        public int CaptionHeight { get; set; }
        public Color CaptionBeginColor { get; set; }
        public Color CaptionEndColor { get; set; }
        public LinearGradientMode CaptionGradientDirection { get; set; }
        public Color CaptionTextColor { get; set; }
        public StringAlignment CaptionTextAlignment { get; set; }
        public bool TextAntialias { get; set; }

        public bool Border { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public BorderStyleEx Style { get; set; }

        public bool IsCollapsed { get; set; }
        public CollapseType CollapseTo { get; set; }
        public bool IconVisible { get; set; }
        public Image PanelIcon { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // LinearGradientBrush throws for an empty rectangle, so a zero-sized panel paints only
            // the base background.
            if (Width <= 0 || Height <= 0)
                return;

            Rectangle bounds = ClientRectangle;
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, GradientStart, GradientEnd, GradientDirection))
                e.Graphics.FillRectangle(brush, bounds);

            // CaptionHeight must be positive for the same reason.
            if (Caption && CaptionHeight > 0)
            {
                Rectangle captionBounds = new Rectangle(0, 0, Width, CaptionHeight);
                using (LinearGradientBrush brush = new LinearGradientBrush(captionBounds, CaptionBeginColor, CaptionEndColor, CaptionGradientDirection))
                    e.Graphics.FillRectangle(brush, captionBounds);
                e.Graphics.TextRenderingHint = TextAntialias ? TextRenderingHint.AntiAlias : TextRenderingHint.SystemDefault;
                using (StringFormat format = new StringFormat { Alignment = CaptionTextAlignment, LineAlignment = StringAlignment.Center })
                using (SolidBrush textBrush = new SolidBrush(CaptionTextColor))
                    e.Graphics.DrawString(CaptionText, Font, textBrush, new RectangleF(4, 0, Width - 8, CaptionHeight), format);
            }

            if (Border)
            {
                // A width of zero or less still draws a 1-pixel border.
                int width = Math.Max(1, BorderWidth);
                using (Pen pen = new Pen(BorderColor, width))
                    e.Graphics.DrawRectangle(pen, width / 2, width / 2, Width - width, Height - width);
            }
        }
    }
}
