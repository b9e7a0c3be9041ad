/*
 * Drives the Scene host through xUnit, capturing everything the stubs print so tests can count
 * lines such as "play cry" and check ToString snapshots. xUnit makes a new instance for each test,
 * so the constructor builds a fresh scene and clicks once, starting level one before any Fact
 * runs.
 */
using System;
using System.IO;
using Xunit;

public class GameTests {
	Scene scene;
	StringWriter printed = new StringWriter();

	public GameTests() {
		Console.SetOut(printed);
		scene = new Scene();
		scene.game.OnClick();
	}

	string Play(float seconds) {
		scene.Wait(seconds);
		return scene.ToString();
	}

	/// <summary>
	/// Splits all output printed so far on the text; the number of pieces minus one is the number
	/// of matches, so two matches give three pieces.
	/// </summary>
	int Count(string line) => printed.ToString().Split(line).Length - 1;

	[Fact]
	public void ClickStartsLevelOneCountdownAndCrawl() {
		Assert.Equal(1, Count("remove start sign"));
		Assert.StartsWith("0:29 | level 1 | baby at (-1.00", Play(1));
	}

	[Fact]
	public void TimeRunsOutIntoNextLevelAndPadsSeconds() {
		Play(15);
		scene.game.OnClick();
		Assert.StartsWith("0:05 | level 1", Play(10));
		Assert.StartsWith("0:59 | level 2", Play(7));
		Assert.Equal(2, Count("play level"));
		scene.baby.speed = 0;
		Assert.StartsWith("1:30 | level 3", Play(151));
	}

	[Fact]
	public void ClickSendsBabyBackOnceWithinCooldown() {
		Play(5);
		scene.game.OnClick();
		scene.game.OnClick();
		Assert.Equal(1, Count("play button at 1\nanimate ButtonPress"));
		Assert.Contains("(-3.00", Play(0.5f));
		Assert.Contains("(-1.38", Play(1.5f));
		Assert.Equal(1, Count("play cry"));
	}

	[Fact]
	public void FireEndsGameAndDimsBaby() {
		Assert.StartsWith("  | You bastard... | baby at (-20.00", Play(20));
		Assert.Matches("play cry . at .\nplay boooo at 1\nshow game over sign", printed.ToString());
		Assert.EndsWith("(191, 191, 191, 255)", Play(1));
		Assert.EndsWith("(59, 59, 59, 255)", Play(4));
	}

	[Fact]
	public void ClickAfterGameOverBuildsSceneAnew() {
		Play(20);
		scene.game.OnClick();
		Assert.Equal(2, Count("show start sign"));
		Assert.Equal(" |  | baby at (0.00, 0.00) | colour (255, 255, 255, 255)", Play(1));
	}
}
