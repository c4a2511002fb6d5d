// Stands in for DevExpress.LookAndFeel.UserLookAndFeel, DefaultLookAndFeel and LookAndFeelStyle
// (DevExpress.LookAndFeel): the skin and paint style of controls. Windows Forms draws its own way,
// so these only keep what is set.
namespace DevExpress.LookAndFeel
{
    using System;
    using System.ComponentModel;

    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Skin
    }

    /// <summary>
    /// The look of a control or of the whole program (Default); StyleChanged tells of a new skin.
    /// </summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();
        private string skinName = "DevExpress Style";
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;

        public event EventHandler StyleChanged;

        public static UserLookAndFeel Default
        {
            get { return defaultLookAndFeel; }
        }

        public string SkinName
        {
            get { return skinName; }
            set
            {
                if (skinName == value)
                    return;
                skinName = value;
                OnStyleChanged();
            }
        }

        public LookAndFeelStyle Style
        {
            get { return style; }
            set
            {
                if (style == value)
                    return;
                style = value;
                OnStyleChanged();
            }
        }

        public bool UseDefaultLookAndFeel { get; set; }

        private void OnStyleChanged()
        {
            if (StyleChanged != null)
                StyleChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The designer's component that sets the program's default look.
    /// </summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
        }

        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return UserLookAndFeel.Default; }
        }
    }
}
