/// <summary>
/// The shop window (4003), which takes its tab from its args.
/// </summary>
public class ShopManager : Singleton<ShopManager>
{
	public bool IsWindowActive()
	{
		WindowBase active = WindowManager.ActiveWindow;
		return active != null && active.WindowID == 4003;
	}

	public void JumpTo(int tab)
	{
		WindowManager.ActiveWindow.OnOpen(new object[] { tab });
	}
}
