// Stands in for DevExpress.XtraGrid.Views.Card.CardView (DevExpress.XtraGrid): a view that shows
// rows as cards; here it reads its rows as any column view does.
namespace DevExpress.XtraGrid.Views.Card
{
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>
    /// A card view of a grid control's rows.
    /// </summary>
    public class CardView : ColumnView
    {
    }
}
