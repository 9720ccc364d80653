/*
 * Drives the payment panel reached from rouletteSpin, winningNumber and chooseNumber and checks
 * each method: the training purchase that needs an email, the billing purchase that stays unpaid,
 * the mobile payment that grants five spins, and the card form that formats, validates and posts
 * to the gateway. Pay opens the panel as each level does and Card fills the form;
 * Servers.gatewayAnswer and gatewayError choose the gateway's reply. Each level posts its own
 * amount and fills its own counter, spinPaid or spin2ndPaid.
 */
using UnityEngine;
using Xunit;

public class PaymentTests : Play {
	/// <summary>
	/// The path part of the gateway URL, as Posts matches it against the keys of Servers.posts.
	/// </summary>
	const string gateway = "/app/webroot/files/directpost.php";

	// Opens the payment panel the way the level does, and picks a method.
	void Pay(string level, string method) {
		// Every level opens after the European table is picked; rouletteSpin needs
		// showPaymentOption and chooseNumber needs purchaseConfirm then buyBtnPressed before a
		// method is pressed, while winningNumber needs neither.
		Table(true);
		Run("load " + level);
		if (level == "rouletteSpin")
			Run("press Main Camera showPaymentOption");
		else if (level == "chooseNumber")
			Run("press Main Camera purchaseConfirm", "press Main Camera buyBtnPressed");
		Run("press paymentPanel " + method, "press paymentPanel submitPressed");
	}

	void Card(string number, string email) {
		// The number goes in without dashes and the expiry as four digits, so the form's own
		// formatting can be checked.
		Run("type creditCardNum " + number, "type ccv 123", "type exp 1229", "type email " + email, "press creditcardPanel submitCreditCarddetails");
	}

	[Fact]
	public void ResultsShowThePredictionAndPaymentMakesThemGlow() {
		Table(true);
		// Tapping LINE1 on the European table gives the four results that the label shows as a
		// comma list.
		Run("press Inner_wheel nextBtnFree", "tap LINE1", "press Inner_wheel nextfromRoulette", "press Inner_wheel nextBtnPressedfromWinning");
		Assert.Equal("14 , 31 , 9 , 22", Label("result"));
		Assert.Equal("European Table", Label("title"));
		Run("press Main Camera purchaseConfirm");
		Assert.True(Shown("purchasePanel"));
		Run("press Main Camera buyBtnPressed");
		Assert.False(Shown("purchasePanel"));
		Assert.True(Shown("paymentPanel"));
		// Each button00 press slides euroBttonPanel; the one-second wait lets the slide finish
		// before its x is read, and the second press brings it back to -430.42 while resultPanel
		// comes to 0.
		Run("press Main Camera button00", "wait 1");
		Assert.Equal(0, Get("euroBttonPanel").transform.localPosition.x);
		Run("press Main Camera payBtn");
		// After payBtn the four results take redGlow or blackGlow, 14 and 31 as button sprites and
		// 9 and 22 on a background child, while 1, not a result, keeps red-circle.
		Assert.Equal("redGlow", Get<UIImageButton>("14").normalSprite);
		Assert.Equal("blackGlow", Get<UIImageButton>("31").normalSprite);
		Assert.Equal("redGlow", Get<UISprite>("9/9 background").spriteName);
		Assert.Equal("blackGlow", Get<UISprite>("22/22 background").spriteName);
		Assert.Equal("red-circle", Get<UIImageButton>("1").normalSprite);
		Run("press Main Camera button00", "wait 1");
		Assert.Equal(-430.42f, Get("euroBttonPanel").transform.localPosition.x);
		Assert.Equal(0, Get("resultPanel").transform.localPosition.x);
		Clean();
	}

	[Fact]
	public void ResultsSharePanelSlidesAndShares() {
		Table(true);
		Run("load chooseNumber", "press Main Camera share", "wait 1");
		Assert.Equal(0, Get("sharePanel").transform.localPosition.x);
		Assert.Equal(-430.42f, Get("resultPanel").transform.localPosition.x);
		Run("press Main Camera backFromShare", "wait 1");
		Assert.Equal(450, Get("sharePanel").transform.localPosition.x);
		Run("fb bob@example.com Bob", "press Main Camera fbShare", "press Main Camera ShareToTwitter");
		Assert.Equal("Bob", Assert.Single(Posts("/users/fbdata"))["name"]);
		Assert.Contains("[feed] Bob", Output);
		Assert.Contains("[open] http://twitter.com/intent/tweet?text=", Output);
		Clean();
	}

	[Fact]
	public void TrainingPurchaseAsksForTheEmailThenPostsIt() {
		// Without a saved email the mobile method closes paymentPanel and opens email_popUp,
		// posting nothing until the address is given.
		Pay("chooseNumber", "mobilePayment");
		Assert.False(Shown("paymentPanel"));
		Assert.True(Shown("email_popUp"));
		Assert.Empty(Servers.posts);
		Run("type email bob@example", "press Main Camera emailSubmit");
		Assert.Equal("Your email is invalid", Label("heading"));
		Run("type email Bob@Example.com", "press Main Camera emailSubmit");
		Assert.Equal("bob@example.com", Assert.Single(Posts("/users/isTraining"))["email"]);
		Assert.Equal("bob@example.com", PlayerPrefs.GetString("email"));
		Clean();
	}

	[Fact]
	public void TrainingPurchasePostsASavedEmail() {
		Table(true);
		PlayerPrefs.SetString("email", "bob@example.com");
		// A saved email skips the pop-up and is posted straight away.
		Run("load chooseNumber", "press Main Camera buyBtnPressed", "press paymentPanel mobilePayment", "press paymentPanel submitPressed");
		Assert.Equal("bob@example.com", Assert.Single(Posts("/users/isTraining"))["email"]);
		Assert.Contains("[post] https://www.predictor.example/users/isTraining?", Output);
		Assert.False(Shown("email_popUp"));
	}

	[Theory]
	[InlineData("rouletteSpin", "predictionpoint")]
	[InlineData("winningNumber", "winningnumbers")]
	[InlineData("chooseNumber", "livetraining")]
	public void GooglePlayBuysTheLevelsProductUnpaid(string level, string product) {
		// Each level buys its own product; the purchase is logged as not paid, the panel stays
		// open and neither counter moves.
		Pay(level, "googleplayPayment");
		Assert.Contains("[billing] purchase " + product + ": not paid", Output);
		Assert.True(Shown("paymentPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("spinPaid") + PlayerPrefs.GetInt("spin2ndPaid"));
	}

	[Theory]
	[InlineData("rouletteSpin", "spinPaid")]
	[InlineData("winningNumber", "spin2ndPaid")]
	public void MobilePaymentSpinsThePaidWheel(string level, string counter) {
		Pay(level, "mobilePayment");
		// Mobile payment puts five credits on the level's counter and shows the arrow for the paid
		// spin.
		Assert.Equal(5, PlayerPrefs.GetInt(counter));
		Assert.True(Shown("Inner_wheel/arrow"));
		Assert.False(Shown("paymentPanel"));
		Clean();
	}

	[Fact]
	public void BillingIsSetUpWithTheThreeProducts() {
		Table(true);
		Run("load rouletteSpin");
		Assert.Contains("[billing] init YOUR_GOOGLE_PLAY_PUBLIC_KEY", Output);
		Assert.Contains("[billing] query predictionpoint, winningnumbers, livetraining", Output);
	}

	[Fact]
	public void CardFormFormatsChecksAndPostsTheLevelsAmount() {
		Pay("winningNumber", "creditCardPayment");
		// Submitting the empty form shows invalidBox; crossBtnPressed hides it again.
		Run("press creditcardPanel submitCreditCarddetails");
		Assert.True(Shown("creditcardPanel/invalidBox"));
		Run("press creditcardPanel crossBtnPressed");
		Assert.False(Shown("creditcardPanel/invalidBox"));
		Card("4111222233334444", "bob@example");
		Assert.Equal("4111-2222-3333-4444", Get<UIInput>("creditcardPanel/creditCardNum").value);
		Assert.Equal("12/29", Get<UIInput>("creditcardPanel/exp").value);
		// The fields are already reformatted, yet the bad email stops the post.
		Assert.Equal("Your email is invalid", Label("creditcardPanel/result"));
		Assert.Empty(Servers.posts);
		Run("press creditcardPanel crossBtnPressed", "type email .com", "press creditcardPanel submitCreditCarddetails");
		// Only the email is retyped; the number and expiry reach the gateway without their dash
		// and slash, with winningNumber's 99.99, and a declined answer keeps spin2ndPaid at 0.
		var post = Assert.Single(Posts(gateway));
		Assert.Equal("4111222233334444", post["ccnumber"]);
		Assert.Equal("1229", post["ccexp"]);
		Assert.Equal("99.99", post["amount"]);
		Assert.Equal("Transaction Declined", Label("creditcardPanel/result"));
		Assert.True(Shown("creditcardPanel/invalidBox"));
		Assert.Equal(0, PlayerPrefs.GetInt("spin2ndPaid"));
		Clean();
	}

	[Theory]
	[InlineData("411122223333444", "1229")]
	[InlineData("4111222233334444", "122")]
	public void ShortCardFieldsShowTheInvalidBox(string number, string expiry) {
		// Fifteen digits or a three-digit expiry each show invalidBox and post nothing.
		Pay("rouletteSpin", "creditCardPayment");
		Run("type creditCardNum " + number, "type ccv 123", "type exp " + expiry, "type email bob@example.com", "press creditcardPanel submitCreditCarddetails");
		Assert.True(Shown("creditcardPanel/invalidBox"));
		Assert.Empty(Servers.posts);
		Clean();
	}

	[Theory]
	[InlineData("{\"response\":\"1\",\"responsetext\":\"APPROVED\"}", null, null)]
	[InlineData("{\"response\":\"3\",\"responsetext\":\"Duplicate transaction\"}", null, "\"Duplicate transaction\"")]
	[InlineData(null, "500 Internal Server Error", "Invalid Credit Card Number")]
	public void GatewayAnswersAreShown(string answer, string error, string shown) {
		// Response 1 sets spinPaid to 5 and closes the card panel; another response keeps it open
		// with the quoted responsetext as the result, and a server error shows Invalid Credit Card
		// Number. rouletteSpin always posts 4.99.
		Servers.gatewayAnswer = answer;
		Servers.gatewayError = error;
		Pay("rouletteSpin", "creditCardPayment");
		Card("4111222233334444", "bob@example.com");
		Assert.Equal("4.99", Assert.Single(Posts(gateway))["amount"]);
		Assert.Equal(shown == null, PlayerPrefs.GetInt("spinPaid") == 5);
		Assert.Equal(shown != null, Shown("creditcardPanel"));
		if (shown != null)
			Assert.Equal(shown, Label("creditcardPanel/result"));
	}
}
