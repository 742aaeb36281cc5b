// Stand-in for SunnyUI's UIForm: a Form that paints its own title bar in the top padding.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle
    {
        Custom
    }

    public class UIForm : Form
    {
        public Color ControlBoxFillHoverColor { get; set; }

        public Color RectColor { get; set; }

        public UIStyle Style { get; set; }

        public Color TitleColor { get; set; }

        public int TitleHeight { get; set; }

        public Rectangle ZoomScaleRect { get; set; }

        public UIForm()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle title = new Rectangle(0, 0, ClientSize.Width, TitleHeight);
            using (Brush brush = new SolidBrush(TitleColor))
            {
                e.Graphics.FillRectangle(brush, title);
            }
            // This stub only fills the title strip and centres the caption in it, without the
            // control box buttons that SunnyUI's UIForm draws there.
            TextRenderer.DrawText(e.Graphics, Text, SystemFonts.CaptionFont, title, Color.White,
                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }
    }
}
