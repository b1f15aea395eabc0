/// <summary>
/// The base of every table row; TableManager keys each row by id, read from the column named id.
/// </summary>
public class TableBaseData
{
	public int id;
}
