/*
 * Each field holds the exact event name that SDkManager.UmengEvent passes to Umeng analytics, so
 * changing a value sends that event under a new name.
 */
using UnityEngine;

public static class UmengEvent
{

	/// <summary>
	/// Fields are static but neither const nor readonly, so any code can reassign them and later
	/// events would use the new text.
	/// </summary>
	public static string EnterGame = "EnterGame";

	/// <summary>
	/// The field name and the text it holds can differ; ClickStart sends "Click_start".
	/// </summary>
	public static string ClickStart = "Click_start";

	/// <summary>
	/// Every gift and rise event here has a matching partner whose name adds a _fail suffix.
	/// </summary>
	public static string Honolulu_gift = "Honolulu_gift";

    public static string Honolulu_gift_fail = "Honolulu_gift_fail";

    public static string Backpack_gift = "Backpack_gift";

    public static string Backpack_gift_fail = "Backpack_gift_fail";

    public static string cowboy_gift = "cowboy_gift";

    public static string cowboy_gift_fail = "cowboy_gift_fail";

    public static string diamonds_gift = "diamonds_gift";

    public static string diamonds_gift_fail = "diamonds_gift_fail";

	public static string First_relive = "First_relive";

    public static string First_relive_fail = "First_relive_fail";

    public static string coins_reward = "coins_reward";

	public static string Click_Ranking = "Click_Ranking";

	public static string Death_sprint = "Death_sprint";

    public static string cowboy_rise = "cowboy_rise";

    public static string cowboy_rise_fail = "cowboy_rise_fail";

    public static string backpack_rise = "backpack_rise";

    public static string backpack_rise_fail = "backpack_rise_fail";

    public static string honolulu_rise = "honolulu_rise";

    public static string honolulu_rise_fail = "honolulu_rise_fail";

	public static string Double_gold = "Double_gold";

	public static string Score_double = "Score_double";
    
	public static string Fly_start = "Fly_start";

	public static string Click_activity = "Click_activity";

	public static string Novice_gift = "Novice_gift";

    public static string Novice_gift_fail = "Novice_gift_fail";

    public static string Medal_collect = "Medal_collect";

    public static string Survey_complete = "Survey_complete";

	/// <summary>
	/// Gold and diamond purchase events each come in few, more and many variants.
	/// </summary>
	public static string Buy_gold_few = "Buy_gold_few";

	public static string Buy_gold_more = "Buy_gold_more";

	public static string Buy_gold_many = "Buy_gold_many";

	public static string Buy_diamond_few = "Buy_diamond_few";

	public static string Buy_diamond_more = "Buy_diamond_more";

	public static string Buy_diamond_many = "Buy_diamond_many";

	/// <summary>
	/// Each use_ entry repeats an earlier name, for example Fly_start and Double_gold, with a use_
	/// prefix.
	/// </summary>
	public static string use_Fly_start = "use_Fly_start";

	public static string use_Death_sprint = "use_Death_sprint";

	public static string use_Double_gold = "use_Double_gold";

	public static string use_Score_double = "use_Score_double";

    public static string EnterShop = "EnterShop";
}
