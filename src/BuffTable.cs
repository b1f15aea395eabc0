public class BuffTable : TableBaseData
{
	/// <summary>Seconds the buff lasts.</summary>
	public float time;
}
