public class SkillTable : TableBaseData
{
	public int showicon;
	public string iconid;
	/// <summary>Cooldown in milliseconds.</summary>
	public int cd;
	/// <summary>The buff the skill casts; 0 for the revive.</summary>
	public int buff;
}
