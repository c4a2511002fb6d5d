// Stands in for the DevExpress.XtraEditors.Controls enumerations (DevExpress.XtraEditors):
// BestFitMode, BorderStyles, ButtonPredefines, CheckStyles, HeaderClickMode, ProgressViewStyle,
// SearchMode, StyleIndeterminate, TextEditStyles.
namespace DevExpress.XtraEditors.Controls
{
    public enum BestFitMode
    {
        None,
        BestFitResizePopup
    }

    public enum BorderStyles
    {
        Default,
        NoBorder,
        HotFlat,
        Office2003
    }

    /// <summary>
    /// DevExpress also has Close, Plus, Delete and other kinds; this stub keeps three.
    /// </summary>
    public enum ButtonPredefines
    {
        Ellipsis,
        Combo,
        Glyph
    }

    public enum CheckStyles
    {
        Standard,
        Radio
    }

    public enum HeaderClickMode
    {
        Default
    }

    public enum ProgressViewStyle
    {
        Solid,
        Broken
    }

    public enum SearchMode
    {
        OnlyInPopup,
        AutoComplete,
        AutoFilter
    }

    public enum StyleIndeterminate
    {
        Grayed,
        Unchecked
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        Default,
        MiddleCenter
    }

    public enum LabelAutoSizeMode
    {
        Default,
        Horizontal,
        Vertical
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// DevExpress also has Numeric, DateTime and Simple masks; this stub keeps two.
    /// </summary>
    public enum MaskType
    {
        None,
        RegEx
    }

    /// <summary>
    /// Stands in for DevExpress.XtraEditors.Mask.MaskProperties: the input mask of a text editor.
    /// </summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public char PlaceHolder { get; set; }
    }
}
