/// <summary>
/// The sounds AudioManager.PlaySound takes; it only logs the name.
/// </summary>
public enum AudioEnum
{
	DOUBLE_GOLD
}
