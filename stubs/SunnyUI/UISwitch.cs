// Stand-in for SunnyUI's UISwitch: a click toggles Active, and it shows the text and colour of its state.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UISwitch : Control
    {
        private bool active;

        public string ActiveText { get; set; }

        public string InActiveText { get; set; }

        public Color ActiveColor { get; set; }

        public Color InActiveColor { get; set; }

        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                Invalidate();
            }
        }

        public UISwitch()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnClick(EventArgs e)
        {
            Active = !Active;
            base.OnClick(e);
        }

        /// <summary>
        /// This stub paints a flat filled rectangle with the state text, not the rounded track and
        /// knob that SunnyUI's UISwitch draws.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(Active ? ActiveColor : InActiveColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            TextRenderer.DrawText(e.Graphics, Active ? ActiveText : InActiveText, Font, ClientRectangle, Color.White,
                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }
    }
}
