// Stands in for DevExpress.Utils.SuperToolTip, ToolTipItem and ToolTipTitleItem
// (DevExpress.Utils): a tooltip of a title and text items.
namespace DevExpress.Utils
{
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// A tooltip made of items; ToString gives their texts one a line.
    /// </summary>
    public class SuperToolTip
    {
        private readonly List<BaseToolTipItem> items = new List<BaseToolTipItem>();

        public List<BaseToolTipItem> Items
        {
            get { return items; }
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            foreach (BaseToolTipItem item in items)
            {
                if (text.Length > 0)
                    text.AppendLine();
                text.Append(item.Text);
            }
            return text.ToString();
        }
    }

    /// <summary>
    /// One line of a SuperToolTip.
    /// </summary>
    public class BaseToolTipItem
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public string Text { get; set; }
        public System.Drawing.Image Image { get; set; }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem
    {
    }
}
