/// <summary>
/// A pack of table 30009; a successful PayReturn sets IsBought, and Reset clears it.
/// </summary>
public class GiftBag
{
	public GiftBagTable Table;
	public bool IsBought;
}
