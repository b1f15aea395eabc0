using System.Collections.Generic;

/// <summary>
/// The collecting activities of table 30005; DoingIndex is the current one. Its reward is new once
/// enough are collected and it is not opened yet.
/// </summary>
public class ActivityManager : Singleton<ActivityManager>
{
	public List<Activity> ActivityList = new List<Activity>();
	public int DoingIndex;

	public ActivityManager()
	{
		foreach (TableBaseData data in TableManager.GetTable(30005).TableDatas.Values)
		{
			ActivityList.Add(new Activity { Table = (ActivityTable)data });
		}
	}

	public bool IsSystemHasNew()
	{
		Activity activity = ActivityList[DoingIndex];
		return !activity.IsOpened && activity.Collect >= activity.Table.itemNum;
	}

	public void Reset()
	{
		foreach (Activity activity in ActivityList)
		{
			activity.Collect = 0;
			activity.IsOpened = false;
		}
		DoingIndex = 0;
	}
}
