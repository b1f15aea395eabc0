/// <summary>
/// A row of table 30002, looked up by the hero's RoleID; CheckCharacterUpGrade compares gold with
/// upgradeGold.
/// </summary>
public class RoleTable : TableBaseData
{
	public int Skill1;
	public int Skill2;
	public int upgradeGold;
}
