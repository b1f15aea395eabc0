/// <summary>
/// A platform's SDK bridge, implemented by AndroidSDK and by SDkManager.
/// </summary>
public interface IPlatformSDK
{
}
