using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs once Load has read it, and the state of the run.
/// </summary>
public class Player : Singleton<Player>
{
	// -1 until Load.
	private int m_guideStep = -1;
	private long m_gameMaxScore;

	public Hero CurHero;
	public float DistanceScore;
	public float MulripleNum = 1;
	public bool GlobalDoubleGold;

	public void Load()
	{
		m_guideStep = PlayerPrefs.GetInt("GuideStep", 0);
		m_gameMaxScore = long.Parse(PlayerPrefs.GetString("GameMaxScore", "0"));
	}

	public int GuideStep
	{
		get { return m_guideStep; }
		set
		{
			m_guideStep = value;
			PlayerPrefs.SetInt("GuideStep", value);
		}
	}

	public long GameMaxScore
	{
		get { return m_gameMaxScore; }
		set
		{
			m_gameMaxScore = value;
			PlayerPrefs.SetString("GameMaxScore", value.ToString());
		}
	}

	public int IsFinishAllGuide
	{
		get { return GuideStep > (int)NewBieGuideStep.LastGuide ? 1 : 0; }
	}

	/// <summary>
	/// Steps 0 to 3 are the run tutorial; step 4 is its first death, whose chests RunWindow awards.
	/// </summary>
	public int IsFinishRunGuide
	{
		get { return GuideStep >= 4 ? 1 : 0; }
	}

	public bool ISGamePause
	{
		get { return Time.timeScale == 0; }
	}

	public Hero GetHero(int id)
	{
		return CurHero && CurHero.RoleID == id ? CurHero : null;
	}

	public void StartCharacterForwardMove()
	{
		CurHero.SwitchToState(ActStateType.Run);
	}
}
