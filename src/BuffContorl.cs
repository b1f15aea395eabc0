using UnityEngine;

/// <summary>
/// A buff icon's countdown. When it runs out, the RunWindow above removes the icon.
/// </summary>
public class BuffContorl : MonoBehaviour
{
	private int m_buffid;
	private float m_time;

	public void BuffInit(int buffid, float time)
	{
		m_buffid = buffid;
		m_time = time;
	}

	void Update()
	{
		m_time -= Time.deltaTime;
		if (m_time <= 0)
		{
			GetComponentInParent<RunWindow>().BuffEnd(m_buffid);
		}
	}
}
