/*
 * Drives the wheel levels: marker taps, the direction flip saved in rotationFactor, the free-spin
 * cap and shares, paid spins on rouletteSpin and winningNumber, the prediction wheel, the four
 * results, and the back, next and escape navigation. Table picks the table and seeds prefs before
 * the levels read them, and Buy pays by card with an approving gateway so a test starts with five
 * credits. Positions and numbers are mostly compared exactly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WheelTests : Play {
	static readonly Vector3 line3Hand = new Vector3(2f, -198.1f, -1.721483f);

	/// <summary>
	/// A light may carry a Renderer or a GUITexture; either one's enabled flag counts as lit.
	/// </summary>
	static bool Lit(string path) {
		Renderer renderer = Get<Renderer>(path);
		return renderer != null ? renderer.enabled : Get<GUITexture>(path).enabled;
	}

	[Fact]
	public void MarkerPickTurnsTheSphereAndParksTheHand() {
		Table(true);
		// Tapping LINE3 turns the sphere to 90 degrees about y and parks the hand at line3Hand,
		// with no handMovementScript or iTween left on it; a later spin and tap move neither.
		Run("wait 1", "tap LINE3");
		Assert.Equal(90, Get("Inner_wheel/sphere").transform.localRotation.eulerAngles.y);
		Assert.Equal(line3Hand, Get("hand").transform.localPosition);
		Assert.Null(Get<handMovementScript>("hand"));
		Assert.Null(Get<iTween>("hand"));
		Run("wait 2", "press Inner_wheel spinBtnPressed", "tap DAIMOND1");
		Assert.Equal(line3Hand, Get("hand").transform.localPosition);
		Assert.Equal(90, Get("Inner_wheel/sphere").transform.localRotation.eulerAngles.y);
		Clean();
	}

	[Fact]
	public void WheelDirectionFlipsIsSavedAndMirrorsTheNextLevel() {
		Table(true);
		// The flip saves -1 in rotationFactor and mirrors the sphere by a negative x scale; the
		// next level reads the pref and starts mirrored too.
		Run("press Inner_wheel clockWisePressed");
		Assert.Equal(-1, PlayerPrefs.GetFloat("rotationFactor"));
		Assert.Equal(-1, Get("Inner_wheel/sphere").transform.localScale.x);
		Run("press Inner_wheel nextBtnFree");
		Assert.Equal(-1, Get("Inner_wheel/sphere").transform.localScale.x);
		Assert.Equal(-1, Get("Inner_wheel/clockwiseBtn").transform.localScale.x);
		Run("press Inner_wheel clockWisePressed");
		Assert.Equal(1, PlayerPrefs.GetFloat("rotationFactor"));
		Assert.Equal(1, Get("Inner_wheel/sphere").transform.localScale.x);
		Clean();
	}

	[Fact]
	public void FreeSpinCountsThenTheNextPressReloads() {
		Table(true);
		Run("press Inner_wheel spinBtnPressed");
		Assert.Equal(1, PlayerPrefs.GetInt("freeSpinNum"));
		Assert.Null(Get<Animator>("Inner_wheel"));
		Assert.Equal("reset-button1-297x300", Get<UISprite>("Inner_wheel/spinBtnImage/spinBtnImage background").spriteName);
		Run("press Inner_wheel spinBtnPressed");
		// Splitting on the level line gives one more part than its count, so 2 means
		// freeSpinScreen was loaded twice: at the start and on the reload.
		Assert.Equal(2, Output.Split("[level] freeSpinScreen").Length - 1);
		Assert.NotNull(Get<Animator>("Inner_wheel"));
		Assert.Equal(1, PlayerPrefs.GetInt("freeSpinNum"));
		Clean();
	}

	[Theory]
	[InlineData(9, false, false)]
	[InlineData(10, false, true)]
	[InlineData(10, true, false)]
	[InlineData(20, true, true)]
	public void FreeSpinsAreCappedAtTenThenTwentyAfterAShare(int spins, bool shared, bool capped) {
		Table(true, "freeSpinNum=" + spins);
		// Rows: 9 without a share still spins and counts to 10; 10 is capped unless shared; 20 is
		// capped even after a share. wait 0 takes the share's place when there is none. A capped
		// press shows sharePanel, enables clockwiseBtn's collider and leaves the wheel at 0
		// degrees and the count unchanged.
		Run(shared ? "press Main Camera ShareToTwitter" : "wait 0", "press Inner_wheel spinBtnPressed");
		Assert.Equal(capped, Shown("sharePanel"));
		Assert.Equal(capped, Get<BoxCollider>("Inner_wheel/clockwiseBtn").enabled);
		Run("wait 1");
		Assert.Equal(capped, Get("Inner_wheel").transform.localRotation.eulerAngles.y == 0);
		Assert.Equal(capped ? spins : spins + 1, PlayerPrefs.GetInt("freeSpinNum"));
	}

	[Fact]
	public void FacebookShareResetsTheFreeSpins() {
		Table(true, "freeSpinNum=20");
		Run("press Main Camera showSharePanel");
		Assert.True(Shown("sharePanel"));
		// The fb share posts the email, logs a feed line, records shareDone and brings freeSpinNum
		// back to 1.
		Run("fb bob@example.com Bob", "press Main Camera fbShare");
		Assert.Equal("bob@example.com", Assert.Single(Posts("/users/fbdata"))["email"]);
		Assert.Contains("[feed] Bob", Output);
		Assert.Equal(1, PlayerPrefs.GetInt("shareDone"));
		Assert.Equal(1, PlayerPrefs.GetInt("freeSpinNum"));
		Run("press Main Camera crossBtnShare");
		Assert.False(Shown("sharePanel"));
		Clean();
	}

	[Fact]
	public void TwitterShareOpensTheTweetAndCounts() {
		Table(true);
		Run("press Main Camera ShareToTwitter");
		Assert.Contains("[open] http://twitter.com/intent/tweet?text=I+am+playing+roulette+casion+game.&lang=en", Output);
		Assert.Equal(1, PlayerPrefs.GetInt("shareDone"));
	}

	[Fact]
	public void PaidPredictionSpinPointsAtTheShiftedMarker() {
		Table(true);
		Run("press Inner_wheel nextBtnFree");
		Buy();
		Assert.Equal(5, PlayerPrefs.GetInt("spinPaid"));
		// A spin on the fifth credit, a reload, then a spin on the fourth.
		Run("press Inner_wheel spinBtnPressed", "press Inner_wheel spinBtnPressed", "tap LINE3");
		// The wheel stands off the origin, as in a scene; the arrow bobs about its own spot.
		Get("Inner_wheel").transform.localPosition = new Vector3(5, 0, 0);
		// This third paid press leaves spinPaid at 3 and lights LINE1 for the tapped LINE3; the
		// arrow's x must stay in its range despite the wheel's x of 5, and shownumber turns true
		// only after 16 more seconds.
		Run("press Inner_wheel spinBtnPressed", "wait 0.25");
		Assert.True(Shown("Inner_wheel/arrow"));
		Assert.Equal(-156.77f, Get("Inner_wheel/arrow").transform.localPosition.y);
		Assert.InRange(Get("Inner_wheel/arrow").transform.localPosition.x, 0.26f, 0.65f);
		Assert.True(Lit("Inner_wheel/showLines/LINE1 light"));
		Assert.Equal(3, PlayerPrefs.GetInt("spinPaid"));
		Assert.False(Get<buttonHandler>("Inner_wheel").shownumber);
		Run("wait 16");
		Assert.True(Get<buttonHandler>("Inner_wheel").shownumber);
		Clean();
	}

	[Theory]
	[InlineData(1, "LINE3", "showLines/LINE1 light")]
	[InlineData(1, "LINE1", "showLines/LINE7 light")]
	[InlineData(1, "LINE2", "showLines/LINE8 light")]
	[InlineData(-1, "LINE3", "showLines/LINE5 light")]
	[InlineData(-1, "LINE8", "showLines/LINE2 light")]
	[InlineData(-1, "LINE7", "showLines/LINE1 light")]
	[InlineData(1, "DAIMOND1", "showDaimonds/DAIMOND7 light")]
	[InlineData(-1, "DAIMOND6", "showDaimonds/DAIMOND8 light")]
	public void TheMarkerShiftsTwoPlacesRoundTheRing(int direction, string marker, string lit) {
		// The tapped marker moves two places round its ring of eight, the way rotationFactor
		// points, wrapping past the ends: with 1, LINE3 gives LINE1 and DAIMOND1 gives DAIMOND7;
		// with -1, LINE3 gives LINE5 and LINE8 gives LINE2.
		Table(true, "rotationFactor=" + direction);
		Run("press Inner_wheel nextBtnFree", "tap " + marker);
		Buy();
		string[] lights = Enumerable.Range(1, 8).SelectMany(i => new[] { "showLines/LINE" + i + " light", "showDaimonds/DAIMOND" + i + " light" }).ToArray();
		// All sixteen lights are checked, so exactly the expected one may be on.
		Assert.Equal(new[] { lit }, lights.Where(l => Lit("Inner_wheel/" + l)));
	}

	[Fact]
	public void WithoutCreditsTheAlertShowsAndClosingItSpinsUnpaid() {
		Table(true);
		// Without credits the spin shows alertBox and no arrow; closing it leaves
		// buttonHandler.payment false and no Animator on the wheel.
		Run("press Inner_wheel nextBtnFree", "press Inner_wheel spinBtnPressed");
		Assert.True(Shown("Inner_wheel/alertBox"));
		Assert.False(Shown("Inner_wheel/arrow"));
		Run("press Inner_wheel alertCross");
		Assert.False(Shown("Inner_wheel/alertBox"));
		Assert.False(buttonHandler.payment);
		Assert.Null(Get<Animator>("Inner_wheel"));
		Clean();
	}

	[Theory]
	[InlineData("rouletteSpin", "spinPaid", "Inner_wheel/alertBox")]
	[InlineData("winningNumber", "spin2ndPaid", "Inner_wheel/alertWinning")]
	public void TheLastCreditLeavesTheCounterEmpty(string level, string counter, string alert) {
		Table(true);
		Run("load " + level);
		Buy();
		// Each pass spins and then presses again to reload. Counter reads 4, 3, 2, 1, then -1
		// rather than 0 on the last credit, all without the alert; only the press after that shows
		// it.
		for (int credits = 4; credits >= 0; credits--) {
			Run("press Inner_wheel spinBtnPressed");
			Assert.Equal(credits == 0 ? -1 : credits, PlayerPrefs.GetInt(counter));
			Assert.False(Shown(alert));
			Run("press Inner_wheel spinBtnPressed");
		}
		Run("press Inner_wheel spinBtnPressed");
		Assert.True(Shown(alert));
	}

	[Fact]
	public void WinningNumberSpinLightsFiveNumbersOnTheChosenTable() {
		Table(true);
		Run("load winningNumber", "tap LINE3");
		Buy();
		Run("press Inner_wheel spinBtnPressed");
		Assert.True(Shown("Inner_wheel/betHere"));
		// Only winningNum14 shows on the wheel and europeanNo11 to 15 on the table, with the
		// American table hidden.
		Assert.Equal(new[] { 14 }, Enumerable.Range(0, 37).Where(i => Shown("Inner_wheel/winningNum" + i)));
		Assert.Equal(new[] { 11, 12, 13, 14, 15 }, Enumerable.Range(0, 37).Where(i => Shown("winning/europeanNo" + i)));
		Assert.False(Shown("winning/americanFBX"));
		Assert.Equal(4, PlayerPrefs.GetInt("spin2ndPaid"));
		Clean();
	}

	[Fact]
	public void ReversedWinningSpinPutsTheBetBesideTheArrow() {
		Table(true, "rotationFactor=-1");
		Run("load winningNumber", "tap LINE5");
		Buy();
		// Both are placed by the payment alone, before any spin press.
		Assert.Equal(-201.1f, Get("Inner_wheel/arrow").transform.localPosition.y);
		Assert.Equal(-201.1f, Get("Inner_wheel/betHere").transform.localPosition.y);
	}

	[Fact]
	public void PredictionWheelGivesOneFreeSpinThatFollowsTheCurve() {
		Table(true);
		Run("press Inner_wheel nextBtnFree", "tap LINE1");
		Get("prediction_wheel").transform.localPosition = new Vector3(5, 0, 0);
		Run("press prediction_wheel spinBtnPressed", "wait 0.25");
		Assert.InRange(Get("prediction_wheel/arrow").transform.localPosition.x, -1.21f, -0.82f);
		Run("wait 3.75");
		// 81 frames of 0.05 s on a curve from 0 to 1 over 40 s, two turns against the direction.
		Assert.Equal(-4.05 / 40 * 720, Get("prediction_wheel").transform.eulerAngles.y, 2);
		Assert.True(Shown("prediction_wheel/arrow"));
		// The one free prediction spin leaves spinPaid at -1; the next press shows alertBox, and
		// closing it then pressing again reloads rouletteSpin, so it appears twice in the output.
		Assert.Equal(-1, PlayerPrefs.GetInt("spinPaid"));
		Run("press prediction_wheel spinBtnPressed");
		Assert.True(Shown("prediction_wheel/alertBox"));
		Run("press prediction_wheel alertCross", "press prediction_wheel spinBtnPressed");
		Assert.Equal(2, Output.Split("[level] rouletteSpin").Length - 1);
		Clean();
	}

	[Fact]
	public void PredictionWheelFlipEndsInTheStateItStartsIn() {
		Table(true, "rotationFactor=-1");
		Run("press Inner_wheel nextBtnFree");
		// The Animator is fetched once, so the flip's bools are read on the same object.
		Animator animator = Get<Animator>("prediction_wheel");
		Assert.True(animator.GetBool("antiWheel"));
		Run("press prediction_wheel clockWisePressed");
		Assert.True(animator.GetBool("wheelRot"));
		Assert.False(animator.GetBool("antiWheel"));
	}

	[Theory]
	[InlineData(true, 1, 14, 31, 9, 22)]
	[InlineData(true, -1, 13, 27, 6, 34)]
	[InlineData(false, -1, 12, 31, 18, 6)]
	[InlineData(false, 1, 15, 34, 22, 5)]
	public void TheFourResultsFollowTheTableAndTheDirection(bool european, int direction, int r1, int r2, int r3, int r4) {
		Table(european, "rotationFactor=" + direction);
		Run("press Inner_wheel nextBtnFree", "tap LINE1");
		// The results are read from freeSpinScript's static fields after LINE1 is tapped; each
		// table and direction gives its own four.
		Assert.Equal(new[] { r1, r2, r3, r4 }, new[] { freeSpinScript.result1, freeSpinScript.result2, freeSpinScript.result3, freeSpinScript.result4 });
	}

	[Theory]
	[InlineData("freeSpinScreen", "press Inner_wheel backBtnPressed", "homeScreen")]
	[InlineData("freeSpinScreen", "press Inner_wheel nextBtnFree", "rouletteSpin")]
	[InlineData("freeSpinScreen", "key escape", "homeScreen")]
	[InlineData("rouletteSpin", "press Inner_wheel backBtnPressedfromRoulette", "freeSpinScreen")]
	[InlineData("rouletteSpin", "press Inner_wheel nextfromRoulette", "winningNumber")]
	[InlineData("rouletteSpin", "press prediction_wheel backBtnPressed", "homeScreen")]
	[InlineData("rouletteSpin", "key escape", "freeSpinScreen")]
	[InlineData("winningNumber", "press Inner_wheel backBtnPressedfromWinning", "rouletteSpin")]
	[InlineData("winningNumber", "press Inner_wheel nextBtnPressedfromWinning", "chooseNumber")]
	[InlineData("winningNumber", "key escape", "rouletteSpin")]
	[InlineData("chooseNumber", "press Main Camera backToHome", "homeScreen")]
	[InlineData("chooseNumber", "press Main Camera tryAgain", "freeSpinScreen")]
	[InlineData("chooseNumber", "key escape", "winningNumber")]
	public void NavigationLoadsTheLevelTheCodeNames(string from, string input, string to) {
		Table(true);
		// Escape steps back one level on every wheel level, while each button loads the level its
		// handler names.
		Run("load " + from, input);
		Assert.Equal(to, Level);
		Clean();
	}

	[Fact]
	public void InfoPanelOpensAndCloses() {
		Table(true);
		Run("press Inner_wheel infoBtnPressed");
		Assert.True(Shown("Inner_wheel/infoPanel"));
		Run("press Inner_wheel crossBtnPressed");
		Assert.False(Shown("Inner_wheel/infoPanel"));
	}

	[Fact]
	public void BallContactsArePrintedOnceTheNumberShows() {
		Table(true);
		// Before the number shows, touching DAIMOND1 prints nothing; after Buy and 16 seconds the
		// same touch prints my nameSphere.
		Run("press Inner_wheel nextBtnFree", "touch DAIMOND1");
		Assert.DoesNotContain("my name", Output);
		Buy();
		Run("wait 16", "touch DAIMOND1");
		Assert.Contains("my nameSphere", Output);
	}
}
