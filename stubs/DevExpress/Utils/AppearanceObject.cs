// Stands in for DevExpress.Utils.AppearanceObject, AppearanceOptions, TextOptions and
// SerializableAppearanceObject (DevExpress.Utils): the colours, font and text alignment of one
// visual element of a control.
namespace DevExpress.Utils
{
    using System.Drawing;

    /// <summary>
    /// Back and fore colour, font and alignment of one element; Color.Empty means the control's default.
    /// </summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private readonly AppearanceOptions options = new AppearanceOptions();
        private readonly TextOptions textOptions = new TextOptions();

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Color BackColor2 { get; set; }
        public Image Image { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }

        public AppearanceOptions Options
        {
            get { return options; }
        }

        public TextOptions TextOptions
        {
            get { return textOptions; }
        }
    }

    /// <summary>
    /// Which of an appearance's settings are used.
    /// </summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
    }

    /// <summary>
    /// Text alignment and trimming of an appearance.
    /// </summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public Trimming Trimming { get; set; }
    }

    /// <summary>
    /// An appearance the designer creates for editor buttons.
    /// </summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
