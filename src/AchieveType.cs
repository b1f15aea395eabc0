/// <summary>
/// The kinds of action AchieveRecorder counts; each achievement or task row names one.
/// </summary>
public enum AchieveType
{
	CHARGE,
	START_FLY,
	WECHAT_SHARE
}
