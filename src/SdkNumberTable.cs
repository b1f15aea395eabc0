/// <summary>
/// What an exchange code's id gives: name 3 is the item cd, name 1 the diamonds cd.
/// </summary>
public class SdkNumberTable : TableBaseData
{
	public int name;
	public int cd;
}
