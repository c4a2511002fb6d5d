// Stands in for DevExpress.XtraEditors.MemoEdit (DevExpress.XtraEditors): a multi-line TextEdit.
namespace DevExpress.XtraEditors
{
    using System.Windows.Forms;

    /// <summary>
    /// A multi-line text editor with scroll bars.
    /// </summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Both;
        }
    }
}
