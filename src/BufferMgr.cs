/// <summary>
/// The hero's buffs. Adding one tells the HUD (event 117) its id and how long it lasts.
/// </summary>
public class BufferMgr
{
	public void AddBuffer(int id)
	{
		BuffTable buff = TableManager.GetTableData(30008, id) as BuffTable;
		Messenger.Broadcast<int, float>(117, id, buff.time);
	}
}
