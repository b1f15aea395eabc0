/// <summary>
/// The player's gold and diamond balances.
/// </summary>
public static class DataEncrypt
{
	public static int Gold;
	public static int Zuan;
}
