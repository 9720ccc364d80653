/*
 * Checks the home screen: the settings panel opens and closes, and each table button loads
 * freeSpinScreen with that table's title and design texture.
 */
using UnityEngine;
using Xunit;

public class HomeScreenTests : Play {
	[Fact]
	public void SettingsOpenAndCloseAndTheAmericanTableLoads() {
		Run("load homeScreen", "press Main Camera settingBtnPressed");
		Assert.True(Shown("infoPanel"));
		Run("press Main Camera backFromSettings");
		Assert.False(Shown("infoPanel"));
		Run("press Main Camera americanTable");
		Assert.Equal("freeSpinScreen", Level);
		Assert.Equal("American Table", Label("title"));
	}

	[Theory]
	[InlineData(true, "European Table", "erroDesign")]
	[InlineData(false, "American Table", "amDesign")]
	public void TheTableShowsItsDesign(bool european, string title, string design) {
		// Table loads homeScreen and presses the chosen table's button, so the asserts read the
		// level that button loads.
		Table(european);
		Assert.Equal(title, Label("title"));
		Assert.Equal(design, Get<Renderer>("americanTable/design").material.mainTexture.name);
		Clean();
	}
}
