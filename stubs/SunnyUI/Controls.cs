// Stand-in for SunnyUI's plain controls: Windows Forms controls that store the SunnyUI look settings.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIDropDownStyle
    {
        DropDownList
    }

    public class UILabel : Label
    {
    }

    public class UISymbolButton : Button
    {
        // The symbol glyph is not drawn.
        public int Symbol { get; set; }

        public int SymbolSize { get; set; }

        public Point SymbolOffset { get; set; }

        public Font TipsFont { get; set; }
    }

    public class UIComboBox : ComboBox
    {
        /// <summary>
        /// This stub ignores the value set and always reports DropDownList, while SunnyUI's
        /// UIComboBox keeps and applies whichever style is set.
        /// </summary>
        public new UIDropDownStyle DropDownStyle
        {
            get { return UIDropDownStyle.DropDownList; }
            set { base.DropDownStyle = ComboBoxStyle.DropDownList; }
        }

        public Color FillColor { get; set; }

        public Color ItemHoverColor { get; set; }

        public Color ItemSelectForeColor { get; set; }

        public int Radius { get; set; }

        public int SymbolSize { get; set; }

        public ContentAlignment TextAlignment { get; set; }

        public string Watermark { get; set; }
    }

    public class UITextBox : TextBox
    {
        public bool ShowText { get; set; }

        public int Radius { get; set; }

        public ContentAlignment TextAlignment { get; set; }

        public string Watermark { get; set; }
    }

    public class UIStyleManager : Component
    {
        public bool DPIScale { get; set; }

        public UIStyleManager(IContainer container)
        {
            container.Add(this);
        }
    }
}
