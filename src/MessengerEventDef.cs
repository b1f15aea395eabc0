/// <summary>
/// Messenger event ids. RunWindow uses literal ids for its own events (105, 111, 112, 113, 115, 117,
/// 120, 303, 304); none of these may take one of them.
/// </summary>
public static class MessengerEventDef
{
	public const int GoldChange = 101;
	public const int DiamondChange = 102;
	public const int ScoreChange = 103;
	public const int UpdateSystemState = 104;
	public const int CallDot = 106;
	public const int PayCallBack = 107;
	public const int AdsCallBack = 119;
}
