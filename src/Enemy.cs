/// <summary>
/// The enemy chasing the hero.
/// </summary>
public class Enemy : Singleton<Enemy>
{
	public ActStateType State;

	public void SprintInit()
	{
		State = ActStateType.Run;
	}

	public void InitBureauInfo()
	{
		State = ActStateType.Idle;
	}

	public void SwitchToState(ActStateType state)
	{
		State = state;
	}
}
