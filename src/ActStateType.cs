/// <summary>
/// The states Hero and Enemy switch between; Hero moves forward only in Run, Artillery or
/// DeadSprint.
/// </summary>
public enum ActStateType
{
	Idle,
	Run,
	Artillery,
	DeadSprint,
	FallBack
}
