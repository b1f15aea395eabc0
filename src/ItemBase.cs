namespace Cmd
{
	/// <summary>
	/// An item as ItemDataManager saves it.
	/// </summary>
	public class ItemBase
	{
		public int ItemID;
		public int ItemCount;
	}
}
