/*
 * Exercises the login screen: newsletter sign-up with a valid and an invalid email, the email
 * check the three scripts share, the subscription tick that follows the subs pref and the login,
 * the fb login that posts the profile before going home, and the exit and pop-up buttons. Posts
 * are read back from Servers.posts, and logged lines from the captured console output.
 */
using UnityEngine;
using Xunit;

public class LoginScreenTests : Play {
	[Fact]
	public void NewsletterSignUpSavesAndPostsAValidEmail() {
		Run("load loginScreen", "type email Bob@Example.com", "press Main Camera submitBtnPressed");
		// The typed address has capitals, but the post and the saved pref both hold it lowercased;
		// Assert.Single also requires exactly one post to that path.
		Assert.Equal("bob@example.com", Assert.Single(Posts("/users/newsletteractivation"))["email"]);
		Assert.Contains("[post] https://www.predictor.example/users/newsletteractivation?", Output);
		Assert.Equal("bob@example.com", PlayerPrefs.GetString("email"));
		Assert.Equal(1, PlayerPrefs.GetInt("subs"));
		Assert.True(Shown("tickBTn") && Shown("lastPopUP"));
		Clean();
	}

	[Fact]
	public void NewsletterSignUpRefusesAnInvalidEmail() {
		Run("load loginScreen", "type email bob@example", "press Main Camera submitBtnPressed");
		Assert.Equal("Your email is invalid", Label("heading"));
		// An invalid address posts nothing, to any path.
		Assert.Empty(Servers.posts);
		Assert.False(Shown("tickBTn"));
	}

	[Theory]
	[InlineData("bob.smith-jr@mail.example.com", true)]
	[InlineData("bob@example.museum", true)]
	[InlineData("Bob@example.com", false)]
	[InlineData("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa@example.com", false)]
	public void EmailValidation(string email, bool valid) {
		// Each row must get the same answer from all three scripts' IsValidEmail, so their rules
		// have to agree; the capitalised row shows that the check is case-sensitive.
		Assert.Equal(valid, loginScreen.IsValidEmail(email));
		Assert.Equal(valid, chooseButtonScript.IsValidEmail(email));
		Assert.Equal(valid, creditcardValidationScript.IsValidEmail(email));
	}

	[Fact]
	public void SubscriptionTickFollowsSubsAndTheLogin() {
		PlayerPrefs.SetInt("subs", 1);
		Run("load loginScreen");
		Assert.True(Shown("tickBTn"));
		Run("press Main Camera subscribeBtnPressed");
		Assert.Equal(0, PlayerPrefs.GetInt("subs"));
		Assert.False(Shown("tickBTn"));
		// With subs at 0 and no login, this press shows popUp and leaves subs at 0; only after the
		// fb login does the same press set it back to 1.
		Run("press Main Camera subscribeBtnPressed");
		Assert.True(Shown("popUp"));
		Assert.Equal(0, PlayerPrefs.GetInt("subs"));
		Run("fb bob@example.com Bob", "press Main Camera fbLogin", "load loginScreen", "press Main Camera subscribeBtnPressed");
		Assert.Equal(1, PlayerPrefs.GetInt("subs"));
		Assert.True(Shown("tickBTn") && Shown("lastPopUP"));
	}

	[Fact]
	public void FacebookLoginPostsTheProfileAndTheFeedThenGoesHome() {
		Run("load loginScreen", "press Main Camera fbLogin");
		Assert.Equal("loginScreen", Level);
		Assert.Empty(Servers.posts);
		// The first fbLogin press neither leaves the level nor posts; the profile is posted only
		// after CallFBLogin, with the fb user set here and newsletter 0, since subs was never set.
		Run("fb bob@example.com Bob Smith", "press Main Camera CallFBLogin");
		var profile = Assert.Single(Posts("/users/fbdata"));
		Assert.Equal("bob@example.com", profile["email"]);
		Assert.Equal("Bob Smith", profile["name"]);
		Assert.Equal("0", profile["newsletter"]);
		Assert.NotEmpty(profile["fb_id"]);
		Assert.Contains("[post] https://www.predictor.example/users/fbdata?", Output);
		Assert.Contains("[feed] Bob Smith", Output);
		Assert.Equal("homeScreen", Level);
		Clean();
	}

	[Fact]
	public void ExitDialogWebLinkAndPopUps() {
		Run("load loginScreen", "key escape");
		Assert.True(Shown("exitPanel"));
		Run("press Main Camera pressedNo", "press Main Camera gotoWeb", "press Main Camera subscribeBtnPressed");
		Assert.False(Shown("exitPanel"));
		Assert.Contains("[open] http://predictor.example/", Output);
		Run("press Main Camera crossFB", "type email bob@example.com", "press Main Camera submitBtnPressed");
		Assert.False(Shown("popUp"));
		Assert.True(Shown("lastPopUP"));
		Run("press Main Camera crossMe");
		Assert.False(Shown("lastPopUP"));
		Run("load homeScreen", "key escape");
		Assert.True(Shown("exitPanel"));
		Run("press Main Camera pressedNo");
		Assert.False(Shown("exitPanel"));
		// On homeScreen escape opens the same exitPanel; pressedYes only sets
		// Player.quitRequested, which the test reads.
		Run("press Main Camera pressedYes");
		Assert.True(Player.quitRequested);
	}
}
