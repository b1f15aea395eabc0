using System.Collections.Generic;

/// <summary>
/// Counts what the player has done, by type; achievements are reached from these counts.
/// </summary>
public class AchieveRecorder : Singleton<AchieveRecorder>
{
	private Dictionary<AchieveType, int> m_counts = new Dictionary<AchieveType, int>();

	public void Record(AchieveType type, int num)
	{
		m_counts[type] = GetCount(type) + num;
		Messenger.Broadcast(MessengerEventDef.UpdateSystemState);
	}

	public int GetCount(AchieveType type)
	{
		return m_counts.GetValueOrDefault(type);
	}

	public void Reset()
	{
		m_counts.Clear();
	}
}
