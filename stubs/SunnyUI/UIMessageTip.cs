// Stand-in for SunnyUI's UIMessageTip: a small window over the active form that closes itself after a delay.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIMessageTip : Form
    {
        private UIMessageTip(string text, int delay)
        {
            Text = text;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Label label = new Label();
            label.Text = text;
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(8);
            label.BackColor = Color.LightYellow;
            Controls.Add(label);
            Size textSize = TextRenderer.MeasureText(text, label.Font, new Size(300, 0), TextFormatFlags.WordBreak);
            ClientSize = new Size(textSize.Width + 20, textSize.Height + 20);
            Rectangle over = ActiveForm != null ? ActiveForm.Bounds : Screen.PrimaryScreen.WorkingArea;
            Location = new Point(over.X + (over.Width - Width) / 2, over.Y + (over.Height - Height) / 2);
            Timer timer = new Timer();
            timer.Interval = delay;
            timer.Tick += (sender, e) => { timer.Dispose(); Close(); };
            timer.Start();
        }

        // style and floating change only the look of SunnyUI's tip, so they are not used here.
        public static void Show(string text, UIStyle? style = null, int delay = 1000, bool floating = true)
        {
            new UIMessageTip(text, delay).Show();
        }
    }
}
