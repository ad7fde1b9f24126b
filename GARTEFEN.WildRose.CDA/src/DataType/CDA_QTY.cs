namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// Base of the quantity data types.
	/// </summary>
	public abstract class CDA_QTY : CDA_ANY
	{
		/// <summary>
		/// Protected so that only the concrete quantity types can be created.
		/// </summary>
		protected CDA_QTY() { }
	}
}
