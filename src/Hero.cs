using UnityEngine;

/// <summary>
/// The hero of the run. While it runs it moves forward, and the distance is the run's score.
/// </summary>
public class Hero : MonoBehaviour
{
	public const float Speed = 10;

	public int RoleID = 1;
	public Transform CatchedTrans;
	public BufferMgr BufferMgr = new BufferMgr();
	public ActStateType State;

	void Awake()
	{
		CatchedTrans = transform;
	}

	void Update()
	{
		if (State == ActStateType.Run || State == ActStateType.Artillery || State == ActStateType.DeadSprint)
		{
			transform.position += Vector3.forward * (Speed * Time.deltaTime);
			Player.Instance.DistanceScore = transform.position.z;
		}
	}

	public void SwitchToState(ActStateType state)
	{
		State = state;
	}

	/// <summary>
	/// A skill casts its buff; the one without a buff, the revive, sets the hero running again.
	/// </summary>
	public void PlaySkill(int id)
	{
		SkillTable st = TableManager.GetTableData(30021, id) as SkillTable;
		if (st.buff > 0)
		{
			BufferMgr.AddBuffer(st.buff);
		}
		else
		{
			SwitchToState(ActStateType.Run);
		}
	}

	public void WaitClearingWindow()
	{
		SwitchToState(ActStateType.Idle);
	}

	public void InitBureauInfo()
	{
		SwitchToState(ActStateType.Idle);
		transform.position = Vector3.zero;
	}
}
