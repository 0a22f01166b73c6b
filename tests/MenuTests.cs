/*
 * Checks the main menu by clicking screen pixels on a freshly started host: y pixels 336, 240 and
 * 144 land on New Game, About and Setting at world y 2, 0 and -2.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one scene for the whole process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	public MenuTests() => Host.Start();

	[Fact]
	public void NewGameLoadsTheHouse() {
		var culture = CultureInfo.CurrentCulture;
		// With a comma as the decimal separator, a current-culture parse would read the 3.5 in
		// Scenes as 35, so the Line1 check shows the invariant parse.
		CultureInfo.CurrentCulture = new CultureInfo("") { NumberFormat = { NumberDecimalSeparator = ",", NumberGroupSeparator = "." } };
		Assert.Equal(new[] { "level 1" }, Host.Run("click 400 336"));
		CultureInfo.CurrentCulture = culture;
		Assert.Equal(3.5f, Host.Find("Line1").transform.position.y);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Host.Find("Player"));
	}

	[Fact]
	public void NewGameButtonAloneLoadsTheHouse() {
		// A disabled MainMenu drops out of the frame's scripts, so the load must come from
		// ButtonNewGame.
		Host.Find("Main Camera").GetComponent<MainMenu>().enabled = false;
		Assert.Equal(new[] { "level 1" }, Host.Run("click 400 336"));
	}

	[Fact]
	public void AboutAndSettingShowTheirScreensAndEscapeHidesAboutFirst() {
		Host.Run("click 400 240");
		Host.Run("click 400 144");
		Assert.True(Host.Find("About Screen").activeSelf && Host.Find("Setting Screen").activeSelf);
		Host.Run("Escape");
		Assert.False(Host.Find("About Screen").activeSelf);
		Assert.True(Host.Find("Setting Screen").activeSelf);
		Host.Run("Escape");
		Assert.False(Host.Find("Setting Screen").activeSelf);
	}

	[Fact]
	public void AClickOnNoButtonChangesNothing() => Assert.Empty(Host.Run("click 0 0"));
}
