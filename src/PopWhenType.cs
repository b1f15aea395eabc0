/// <summary>
/// When a gift pack may pop up; GiftBagManager.PopWindow offers a pack whatever the value.
/// </summary>
public enum PopWhenType
{
	MAINWINDOW
}
