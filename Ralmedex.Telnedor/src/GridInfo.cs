/*
 * Carries a grid's filter, sort column and order, contract type and a SortList Hashtable that the
 * constructor creates empty.
 */
namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for GridInfo.
	/// </summary>
	public class GridInfo
	{
		public string Filter;
		public string FilterColumn;
		public string SortColumn;
		public int SortOrder;
		public ContractTypes InstrType;
		public System.Collections.Hashtable SortList; 

		public GridInfo()
		{
			this.SortList = new System.Collections.Hashtable();
		}
	}
}
