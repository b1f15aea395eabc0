using UnityEngine;

/// <summary>
/// The newbie guide: shows the current step in the guide window and, for the run tutorial, keeps
/// the point on the track that the hero is heading for.
/// </summary>
public class GuideManager : Singleton<GuideManager>
{
	// The tutorial's points lie every 100 along the track; each one's arrow shows 30 before it.
	private const float PointSpacing = 100;
	private const float ArrowLead = 30;

	private GuideWindow m_window;

	public int CurPoint;
	public bool ShowArrow;

	public Vector3 ArrowPosition
	{
		get { return new Vector3(0, 0, CurPoint * PointSpacing - ArrowLead); }
	}

	public Vector3 TargetPosition
	{
		get { return new Vector3(0, 0, CurPoint * PointSpacing); }
	}

	public void SetWindow(GuideWindow window)
	{
		m_window = window;
	}

	public void ShowCurGuide()
	{
		m_window.Show(Player.Instance.GuideStep);
	}

	public void CloseAll()
	{
		m_window.gameObject.SetActive(false);
	}
}
