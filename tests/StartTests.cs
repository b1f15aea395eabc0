/*
 * Starts the game on Android from a bare GameCore object and, after 3 s, expects the main menu
 * with 200 gold, 0 diamonds and a score of 0.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheStartOpensTheMainMenuWithANewPlayersBalances()
	{
		World.Reset();
		Application.platform = RuntimePlatform.Android;
		new GameObject("GameCore").AddComponent<GameCoreSceneLoad>();
		Host.Advance(3);

		MainWindow main = (MainWindow)WindowManager.ActiveWindow;
		Assert.Equal("200", main.LabelGold.text);
		Assert.Equal("0", main.LabelDiamond.text);
		Assert.Equal("0", main.LabelScore.text);
	}
}
