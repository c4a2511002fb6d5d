using System;
namespace Ralmedex.Telnedor{
    /// <summary>
	/// Summary description for ExerciseOption.
	/// </summary>
    [Serializable] 
    public class ExerciseOption
	{
		/// <summary>
		/// Quantity is a double here, unlike the int used on orders.
		/// </summary>
		public double Qty;
		public string Principle;
		public string UserReference;
		public string Contract;
    }
}
