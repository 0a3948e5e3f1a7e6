/*
 * Drives the game through Host.Run lines and checks the screen text each line returns, together
 * with progress in PlayerPrefs, console output and static game state. Each test begins at the main
 * menu through Run, which queues the Start level and then steps the lines in order. The
 * constructor sends console output into m_out and empties PlayerPrefs, so any progress a test
 * presets with SetInt comes after that reset. Ads and unpaid purchases are detected only through
 * the messages the plug-in classes write to the console.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the game and the stand-ins hold static state.
public class JobTests
{
	System.IO.StringWriter m_out = new System.IO.StringWriter();

	public JobTests()
	{
		// xUnit builds a new instance for each test, so the ad count starts from zero every time.
		System.Console.SetOut(m_out);
		PlayerPrefs.DeleteAll();
	}

	// From the main menu, the answer to the last line.
	static string Run(params string[] lines)
	{
		Application.LoadLevel("Start");
		// Host.Run(null) runs the queued load; Aggregate drops each earlier answer and keeps only
		// the last.
		return lines.Aggregate(Host.Run(null), (shown, line) => Host.Run(line));
	}

	/// <summary>
	/// "OnSelectIt 1" picks the first part, then "OnSelectIt N" picks its Nth level button; Play(2,
	/// "win") opens level 2 and shows the dialog.
	/// </summary>
	static string Play(int level, params string[] lines) => Run(new[] { "OnPlay", "OnSelectIt 1", "OnSelectIt " + level }.Concat(lines).ToArray());

	/// <summary>
	/// Splitting on the phrase gives one more piece than there are matches: two ads give three
	/// pieces, so the result is 2.
	/// </summary>
	int Ads() { return m_out.ToString().Split("ad was shown").Length - 1; }

	[Fact]
	public void SoundIsShownToggledAndSaved()
	{
		Assert.Equal("Start | Sound: OFF", Run());
		Assert.Equal("Start | Sound: ON", Host.Run("OnSound"));
		Assert.Equal(1.0f, AudioListener.volume);
		// A fresh load of Start shows ON again, so the toggle outlasts the scene.
		Assert.Equal("Start | Sound: ON", Run());
		Assert.Equal("Start | Sound: OFF", Host.Run("OnSound"));
	}

	[Fact]
	public void PlayOpensPartsThroughLoading()
	{
		Assert.StartsWith("SelectPart", Run("OnPlay"));
		Assert.Equal("SelectPart", Game.Instance.RequestedLevel);
	}

	[Fact]
	public void MoreGamesOpensStoreAndEscapeQuits()
	{
		Run("OnMoreGames", "Escape");
		Assert.Contains("market://search?q=fennorel", m_out.ToString());
		Assert.True(Application.quitting);
	}

	[Fact]
	public void PartsLieInOneRowWithProgress()
	{
		PlayerPrefs.SetInt("part_2", 42);
		Assert.StartsWith("SelectPart | Part 1 | 0 / 170 | Part 2 | 42 / 170", Run("OnPlay"));
		var items = GameObject.All.SelectMany(g => g.GetComponents<ActItem>());
		// The host gives the prefab a width of 200, and the fourth item is expected at 600, that
		// is 3 times 200.
		Assert.Equal(600.0f, items.ElementAt(3).transform.localPosition.x);
		Assert.Equal(2000.0f, ((RectTransform)items.First().transform.parent).sizeDelta.x);
	}

	[Fact]
	public void PartOpensLevelsAndBackLeads()
	{
		Assert.StartsWith("SelectLevel", Run("OnPlay", "OnSelectIt 4"));
		Assert.StartsWith("SelectPart", Host.Run("Back"));
		// Escape from the level list goes back to the parts, and a second Escape goes to the menu.
		Assert.StartsWith("SelectPart", Run("OnPlay", "OnSelectIt 4", "Escape"));
		Assert.Equal("Start | Sound: OFF", Host.Run("Escape"));
	}

	[Fact]
	public void LevelsAboveProgressAreLocked()
	{
		Assert.StartsWith("SelectLevel | 1 | 2 (locked)", Run("OnPlay", "OnSelectIt 1"));
		PlayerPrefs.SetInt("part_2", 3);
		string shown = Run("OnPlay", "OnSelectIt 2");
		Assert.StartsWith("SelectLevel | 1 | 2 | 3 | 4 (locked)", shown);
		// Level 4 is locked, so the tap is swallowed and the screen stays.
		Assert.StartsWith("SelectLevel", Host.Run("OnSelectIt 4"));
		Assert.Equal("MainPlayScene", Host.Run("OnSelectIt 3"));
		Assert.Equal(343, Game.Instance.GetLevelId());
	}

	[Fact]
	public void WinRaisesProgressAndGoesOn()
	{
		PlayerPrefs.SetInt("part_1", 5);
		Assert.Equal("MainPlayScene | Level complete", Play(2, "win"));
		Assert.Equal("MainPlayScene", Host.Run("OnNext"));
		Assert.Equal(3, Game.Instance.CurrentLevel);
		Assert.Equal(5, Game.Instance.GetPartProgress(1));
		PlayerPrefs.SetInt("part_1", 170);
		// Winning the last level counted by progress raises part 1 to 171, and OnNext goes on to
		// the part list.
		Assert.StartsWith("SelectPart | Part 1 | 171 / 170", Play(170, "win", "OnNext"));
	}

	[Fact]
	public void LoseReplaysTheLevel()
	{
		PlayerPrefs.SetInt("part_1", 5);
		Assert.Equal("MainPlayScene | Level failed", Play(4, "lose"));
		Assert.Equal("MainPlayScene", Host.Run("OnNext"));
		Assert.Equal(4, Game.Instance.CurrentLevel);
		Assert.Equal(5, Game.Instance.GetPartProgress(1));
	}

	[Fact]
	public void DialogShowsAnAdUntilRemovalIsBought()
	{
		Play(1, "lose");
		GameDataExample.IsBoostPurchased = true;
		Play(1, "lose");
		// The flag is static and outlives this test, so it is reset.
		GameDataExample.IsBoostPurchased = false;
		Assert.Equal(1, Ads());
	}

	[Fact]
	public void UnpaidAdRemovalKeepsAds()
	{
		// The first lose shows an ad, the unpaid purchase leaves ads on, and OnNext replays the
		// level so the second lose shows another.
		Play(1, "lose", "OnBuyFull", "OnNext", "lose");
		Assert.Contains("removead was not paid", m_out.ToString());
		Assert.Equal(2, Ads());
	}
}
