/*
 * Drives a roulette wheel screen: it keeps the spin direction in PlayerPrefs, turns taps on
 * colliders named LINE or DAIMOND into a stored selection, and sends the spin button through free,
 * paid or alert paths that depend on the loaded scene. Start reads the direction and sets the
 * Animator, and clockWisePressed flips it. Update rotates the table while spinTheTable is true;
 * while it is false, Update records the tapped segment in DTdata. payBtn and payBtn2nd read
 * DTdata, shift it two segments along the spin direction, place the arrow and markers and start
 * the ball, and nextScene later raises shownumber. The navigation handlers and the Escape key load
 * other scenes and tear down the hand and all iTween motion.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class buttonHandler : MonoBehaviour {

	/// <summary>
	/// Name of the last collider a click hit. Because it is a field, a click that hits nothing
	/// leaves it unchanged, and the switch in Update applies that same selection again.
	/// </summary>
	string hitObjName;
	/// <summary>
	/// Current selection: one of LINE1–LINE8 or DAIMOND1–DAIMOND8 once a segment has been tapped.
	/// Start sets it to empty, and the pay methods skip both highlight branches while it has
	/// neither prefix.
	/// </summary>
	string DTdata;
	public UILabel title;
	public GameObject sphere;
	public  GameObject hand;
	/// <summary>
	/// Indexed by numberVal in payBtn2nd, which only reaches indices 0–15: the even ones for lines
	/// and the odd ones for diamonds.
	/// </summary>
	public GameObject[] winningNum = new GameObject[37]; 
	public GameObject alertBox;
	public GameObject alertWinning;
	public GameObject showDaimonds;
	public GameObject showLines;
	public GameObject firstPop;
	public GameObject secondPop;
	public GameObject arrow;
	public TweenPosition pos;
	float oneSecond=0;
	public UIImageButton spinBtnImage;
	/// <summary>
	/// While true, Update turns this object every frame and ignores clicks on segments. The spin
	/// paths set it and pauseThesound clears it.
	/// </summary>
	bool spinTheTable = false;
	public AnimationCurve ac;
	public AudioClip startSound;
	public GameObject ball;
	public GameObject clockwiseBtn;
	public GameObject infoPanel;
	/// <summary>
	/// Spin direction and speed factor, kept in PlayerPrefs as rotationFactor. Its sign picks the
	/// Animator state, the mirroring, the two-segment shift in the pay methods and the turn
	/// direction in Update.
	/// </summary>
	float rotateValue;
	AudioSource mySource;
	/// <summary>
	/// payBtn and payBtn2nd set it to true and alertCross sets it back to false, so it tells
	/// whether the current spin went through a paid path. Being static, it keeps its value across
	/// scene loads.
	/// </summary>
	public static bool payment=false;
	public static int result1;
	public static int result2;
	public static int result3;
	public static int result4;
	public GameObject betHere;
	int rotationSpeed=1;
	public winningNumberStart winning;
	/// <summary>
	/// Set only by nextScene in this class and never cleared here.
	/// </summary>
	public bool shownumber=false;
	/// <summary>
	/// Index into winningNum, chosen per segment in payBtn2nd.
	/// </summary>
	int numberVal;
	static Dictionary<string,int> bg;
	/// <summary>
	/// Reached only through Invoke, 3 seconds after pauseThesound or 16 seconds after a pay method
	/// starts the ball.
	/// </summary>
	void nextScene()
	{
		shownumber=true;
		
	}

	// Use this for initialization
	void Start () {
				// Empty rather than null, so the pay methods' null check passes, but neither
				// Contains branch runs until a segment is tapped.
				DTdata = string.Empty;
				// GetFloat returns 0 for a missing key, so a first run stores 1, the positive
				// direction that clockWisePressed pairs with the antiWheel state.
				if (PlayerPrefs.GetFloat("rotationFactor") ==0) 
				{
						PlayerPrefs.SetFloat("rotationFactor",1);
				}
				rotateValue = PlayerPrefs.GetFloat ("rotationFactor");
				// The Animator starts in the antiWheel state. A negative stored direction is then
				// switched by setTable, which also mirrors the sphere and the button so a reload
				// matches the state clockWisePressed left.
				this.GetComponent<Animator>().SetBool ("antiWheel", true);
				if (rotateValue < 0) {
								setTable ();
						}
				mySource = transform.GetComponent<AudioSource> ();
				mySource.clip = null;
				// The tableSelected flag from the home screen picks the title here and picks the
				// European or American lookup in payBtn2nd.
				if (homeButtonHandler.tableSelected) {
						title.text = "European Table";
				} 
				else
				{
						title.text="American Table";
				}
		}
	
	/// <summary>
	/// Flips the spin direction and saves it, so Start restores the choice on the next load. The
	/// Animator bools follow the new sign, and the sphere and the button are mirrored on X, so two
	/// calls restore both scale and direction. It needs the Animator, which the spin paths destroy,
	/// so those paths first disable this button's collider.
	/// </summary>
	void clockWisePressed()
	{
		secondPop.SetActive(false);
		rotateValue =rotateValue*-1;
		PlayerPrefs.SetFloat("rotationFactor",rotateValue);
		if (rotateValue > 0) {
				this.GetComponent<Animator>().SetBool ("wheelRot", false);
				this.GetComponent<Animator>().SetBool ("antiWheel", true);
				} else {
						this.GetComponent<Animator> ().SetBool ("wheelRot", true);
						this.GetComponent<Animator> ().SetBool ("antiWheel", false);
						}
		sphere.transform.localScale=new Vector3(-sphere.transform.localScale.x,sphere.transform.localScale.y,sphere.transform.localScale.z);
		clockwiseBtn.transform.localScale=new Vector3(-clockwiseBtn.transform.localScale.x,clockwiseBtn.transform.localScale.y,clockwiseBtn.transform.localScale.z);
	}
	/// <summary>
	/// Puts a freshly loaded table into the negative-direction state. It applies the same Animator
	/// bools and X mirroring as clockWisePressed does for a negative sign, but does not touch
	/// PlayerPrefs.
	/// </summary>
	void setTable()
	{
		this.GetComponent<Animator> ().SetBool ("wheelRot", true);
		this.GetComponent<Animator> ().SetBool ("antiWheel", false);
		sphere.transform.localScale=new Vector3(-sphere.transform.localScale.x,sphere.transform.localScale.y,sphere.transform.localScale.z);
		clockwiseBtn.transform.localScale=new Vector3(-clockwiseBtn.transform.localScale.x,clockwiseBtn.transform.localScale.y,clockwiseBtn.transform.localScale.z);

	}
	public void crossBtnPressed()
	{
		infoPanel.SetActive (false);
	}
	/// <summary>
	/// Each navigation handler loads a scene, then destroys hand and stops all iTween motion.
	/// LoadLevel returns before the rest of the handler, so those lines still run in this call.
	/// </summary>
	void backBtnPressed()
	{
		Application.LoadLevel ("homeScreen");
		Destroy(hand);
		iTween.Stop ();
		}
	public void infoBtnPressed()
	{
		infoPanel.SetActive (true);
	}
	void nextBtnPressedfromWinning()
	{
		Application.LoadLevel ("chooseNumber");
		Destroy(hand);
		iTween.Stop ();
	}
	void nextfromRoulette()
	{
		Application.LoadLevel ("winningNumber");
		Destroy(hand);
		iTween.Stop ();
	}
	void backBtnPressedfromWinning()
	{
		Application.LoadLevel ("rouletteSpin");
		Destroy(hand);
		iTween.Stop ();
	}
	void backBtnPressedfromRoulette()
	{
		Application.LoadLevel ("freeSpinScreen");
		Destroy(hand);
		iTween.Stop ();
		}
	void nextBtnFree()
	{
		Application.LoadLevel ("rouletteSpin");
		Destroy(hand);
		iTween.Stop ();
		}
	/// <summary>
	/// Spin button handler, in which the loaded scene name picks one of three flows. Once a spin
	/// has started, the button shows the reset sprite. The next press sees that sprite name and
	/// reloads a scene instead of spinning again, so the sprite also serves as the spun-already
	/// flag.
	/// </summary>
	void spinBtnPressed()
	{
		secondPop.SetActive(false);
		if (Application.loadedLevelName == "freeSpinScreen") {
						if (spinBtnImage.GetComponentInChildren<UISprite> ().spriteName == "reset-button1-297x300") {
								
								Application.LoadLevel ("freeSpinScreen");
								iTween.Stop ();
						} else {
								int freeSpin = PlayerPrefs.GetInt ("freeSpinNum");
								// Share gate: at 10 free spins with no share recorded, the share
								// panel opens instead of a spin. After a share, spins continue
								// until the count reaches 20, and from then on every press opens
								// the panel.
								if (freeSpin >= 10 && PlayerPrefs.GetInt ("shareDone") <= 0) {
										GameObject.Find ("Main Camera").SendMessage ("showSharePanel", SendMessageOptions.DontRequireReceiver);
								} else if (freeSpin >= 20 && PlayerPrefs.GetInt ("shareDone") > 0) {
										GameObject.Find ("Main Camera").SendMessage ("showSharePanel", SendMessageOptions.DontRequireReceiver);
								} else {
										// The clockwise button's collider is disabled because the
										// Animator it drives is destroyed two lines below.
										clockwiseBtn.GetComponent<BoxCollider> ().enabled = false;
										spinTheTable = true;
										// Removing the Animator stops the bools set in Start and
										// clockWisePressed from driving this object, and Update's
										// Rotate turns it from here on.
										Destroy (GetComponent<Animator> ()); 
										GameObject.Find ("Sphere").SendMessage ("SpinTheFreeBall", SendMessageOptions.DontRequireReceiver);
										mySource.clip = startSound;
										mySource.Play ();
										// Counted only for spins that actually start. For example,
										// 9 becomes 10, and the next press then hits the share
										// gate above.
										freeSpin += 1;
										PlayerPrefs.SetInt ("freeSpinNum", freeSpin);
				spinBtnImage.normalSprite = "reset-button1-297x300";
				spinBtnImage.hoverSprite = "reset-button1-297x300";
				spinBtnImage.pressedSprite = "reset-button1-297x300";
				spinBtnImage.GetComponentInChildren<UISprite> ().spriteName = "reset-button1-297x300";
								}
						}
				} else if (Application.loadedLevelName == "winningNumber") {
						clockwiseBtn.GetComponent<BoxCollider> ().enabled = false;
						if (spinBtnImage.GetComponentInChildren<UISprite> ().spriteName == "reset-button1-297x300") {
								Destroy (hand);
								iTween.Stop ();
								Application.LoadLevel ("winningNumber");

						} else {
								spinBtnImage.normalSprite = "reset-button1-297x300";
								spinBtnImage.hoverSprite = "reset-button1-297x300";
								spinBtnImage.pressedSprite = "reset-button1-297x300";
								spinBtnImage.GetComponentInChildren<UISprite> ().spriteName = "reset-button1-297x300";
								// spin2ndPaid holds the remaining paid spins. A value of 0 or less
								// sends the player to the alertWinning popup instead.
								if (PlayerPrefs.GetInt ("spin2ndPaid") > 0) {
										int count = PlayerPrefs.GetInt ("spin2ndPaid");
										count--;
										Destroy (GetComponent<Animator> ());
										spinTheTable = true;
										transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));

										// The decremented count is saved before payBtn2nd runs,
										// and payBtn2nd refills it to 5 when it reads 0 or less.
										// The write below then replaces a zero with -1, so
										// spending the last spin leaves -1 stored: 1 → 0 → 5 → -1.
										PlayerPrefs.SetInt ("spin2ndPaid", count);
										payBtn2nd ();
										if (count == 0)
												count = -1;
										PlayerPrefs.SetInt ("spin2ndPaid", count);
									
								} else {
								firstPop.SetActive(false);
								alertWinning.SetActive(true);
								// Slides the popup to local y -91.84 over one second. alertCross
								// closes it.
								iTween.MoveTo(alertWinning,iTween.Hash("y",(-91.84f),"islocal",true,"time",1));
								}
						}
				} else {
						// Covers any other scene, including rouletteSpin. spinTheTable is set
						// before the paid check, so Update starts turning the table even when the
						// alertBox is shown instead of a paid spin.
						clockwiseBtn.GetComponent<BoxCollider> ().enabled = false;
						spinTheTable = true;
						if (spinBtnImage.GetComponentInChildren<UISprite> ().spriteName == "reset-button1-297x300") {
								
								Application.LoadLevel ("rouletteSpin");
								Destroy (hand);
								iTween.Stop ();
						} else {
				spinBtnImage.normalSprite = "reset-button1-297x300";
				spinBtnImage.hoverSprite = "reset-button1-297x300";
				spinBtnImage.pressedSprite = "reset-button1-297x300";
				spinBtnImage.GetComponentInChildren<UISprite> ().spriteName = "reset-button1-297x300";
				// spinPaid follows the same pattern as spin2ndPaid: decrement and save, let payBtn
				// refill a zero to 5, then overwrite a zero with -1.
				if (PlayerPrefs.GetInt ("spinPaid") > 0) {
										int count = PlayerPrefs.GetInt ("spinPaid");
										print ("The Count" + count);
										count--;
										PlayerPrefs.SetInt ("spinPaid", count);
										
										payBtn ();
										if (count == 0)
												count = -1;
										PlayerPrefs.SetInt ("spinPaid", count);

								} else {
								firstPop.SetActive(false);
								secondPop.SetActive(false);
								alertBox.SetActive(true);
								iTween.MoveTo(alertBox,iTween.Hash("y",(-91.84f),"islocal",true,"time",1));
						}
				}
		}
	}
	/// <summary>
	/// Closing either alert starts an unpaid spin. payment is cleared, the ball gets
	/// SpinTheFreeBall rather than SpinTheBall, and no arrow or highlight is placed. The rotation
	/// is reset and the Animator removed, so Update's Rotate starts from the identity rotation.
	/// </summary>
	void alertCross()
	{
		payment = false;
		alertBox.SetActive (false);
		alertWinning.SetActive (false);
		spinTheTable = true;
		mySource.clip = startSound;
		mySource.Play ();
		transform.localRotation = Quaternion.identity;
		Destroy(GetComponent<Animator>()); 
		GameObject.Find("Sphere").SendMessage("SpinTheFreeBall",SendMessageOptions.DontRequireReceiver);
		spinBtnImage.normalSprite = "reset-button1-297x300";
		spinBtnImage.hoverSprite = "reset-button1-297x300";
		spinBtnImage.pressedSprite = "reset-button1-297x300";
		spinBtnImage.GetComponentInChildren<UISprite> ().spriteName = "reset-button1-297x300";
		
	}
	/// <summary>
	/// Sets the time scale back to 1 and plays the current clip again.
	/// </summary>
	void normalSpeed()
	{
		Time.timeScale=1;
		mySource.Play ();
		print ("Make me Normal");
	}
	/// <summary>
	/// Stops the table and pauses the sound, then raises shownumber 3 seconds later through
	/// nextScene.
	/// </summary>
	void pauseThesound()
	{
		
		Invoke ("nextScene",3);
		mySource.Pause ();
		spinTheTable = false;
		
	}
	/// <summary>
	/// Paid spin for the winningNumber scene. It refills spin2ndPaid to 5 when empty and passes the
	/// tapped segment to winning before shifting it. It then shifts the segment two steps along the
	/// spin direction and shows the arrow, the betHere marker, the matching highlight and one
	/// winningNum entry. It ends by starting the ball with SpinTheBall and scheduling nextScene 16
	/// seconds later.
	/// </summary>
	public void payBtn2nd()
	{
				Destroy (GetComponent<Animator> ());
				spinTheTable = true;
				transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));

				int subs = 0;
				string predictObj = string.Empty;
				payment = true;
				transform.localRotation = Quaternion.identity;
				arrow.SetActive (true);
				// spinBtnPressed relies on this refill to 5, which runs on the saved, already
				// decremented count.
				if (PlayerPrefs.GetInt ("spin2ndPaid") <= 0) {
						PlayerPrefs.SetInt ("spin2ndPaid", 5);
				}

				if (DTdata != null) {
						if (DTdata.Contains ("LINE")) {
								// Update only stores LINE1–LINE8, so the text after the
								// four-letter prefix parses to 1–8.
								subs = int.Parse (DTdata.Substring (4));
								// winning gets the segment as tapped, before the shift below,
								// along with the direction.
								if (homeButtonHandler.tableSelected) {
										winning.europeanNumberLine (subs,rotateValue);
								} else {
										winning.americanNumbers (subs,rotateValue);
								}
								// Shifts by two on a ring of 8 segments. A negative direction adds
								// 2, with 7 wrapping to 1 and 8 to 2; a positive one subtracts 2,
								// with 1 wrapping to 7 and 2 to 8. Update places LINE k at
								// 45·(k−1) degrees on the sphere, so two steps are 90 degrees. For
								// example, tapping LINE3 gives 5 when rotateValue is -1 and 1 when
								// it is 1.
								if (rotateValue < 0) {
										if (subs == 8) {
												subs = 2;
										} else if (subs == 7) {
												subs = 1;
										} else {
												subs+=2;
										}
								} else {
										if (subs == 1) {
												subs = 7;
										} else if (subs == 2) {
												subs = 8;
										} else {
												subs-=2;
										}
								}

								predictObj = "LINE" + subs;
								print ("The DT Value " + subs);
								// numberVal per shifted line: 2·subs−2 when the direction is
								// negative (1→0 … 8→14), and 2·subs−4 when it is positive, with 1
								// wrapping to 14 (2→0 … 8→12). Lines therefore only use the even
								// indices 0–14.
								if (subs == 1) {
										if (rotateValue < 0) {
												numberVal = 0;
										} else {
												numberVal = 14;
										}
										
										arrow.transform.localPosition = new Vector3 (0.25f, -156.77f, -1.39f);
										betHere.transform.localPosition = arrow.transform.localPosition;		
								} else if (subs == 2) {
										arrow.transform.localPosition = new Vector3 (1.3f, -158.36f, -1.721483f);
										if (rotateValue < 0) {
												betHere.transform.localPosition = new Vector3 (0.72f, -158.36f, -2.03f);
												numberVal = 2;
										} else {
												betHere.transform.localPosition = new Vector3 (0.72f, -158.36f, -1.37f);
												numberVal = 0;
										}							
								} else if (subs == 3) {
										if (rotateValue < 0) {
												numberVal = 4;
												betHere.transform.localPosition = new Vector3 (0.83f, -201.1f, -1.18f);
										} else {
												numberVal = 2;
												betHere.transform.localPosition = new Vector3 (0.7f, -201.1f, -0.78f);
										}
										arrow.transform.localPosition = new Vector3 (1.7f, -201.1f, -1.721483f);

								} else if (subs == 4) {
										if (rotateValue < 0) {
												numberVal = 6;
												betHere.transform.localPosition = new Vector3 (0.19f, -201.1f, -1.87f);
										} else {
												numberVal = 4;
												betHere.transform.localPosition = new Vector3 (0.67f, -231.83f, -0.85f);
										}
										arrow.transform.localPosition = new Vector3 (1.1f, -231.83f, -1.721483f);
								} else if (subs == 5) {
										if (rotateValue < 0) {
												numberVal = 8;
										} else {
												numberVal = 6;
										}
										arrow.transform.localPosition = new Vector3 (0.25f, -247.87f, -1.721483f);
										betHere.transform.localPosition = new Vector3 (0.15f, -247.87f, -0.59f);
								} else if (subs == 6) {
										if (rotateValue < 0) {
												numberVal = 10;
												betHere.transform.localPosition = new Vector3 (-0.62f, -237.2f, -0.41f);
										} else {
												numberVal = 8;
												betHere.transform.localPosition = new Vector3 (-0.35f, -237.2f, -0.89f);
										}
										arrow.transform.localPosition = new Vector3 (-0.8f, -237.2f, -1.721483f);

								} else if (subs == 7) {
										if (rotateValue < 0) {
												numberVal = 12;
												betHere.transform.localPosition = new Vector3 (-0.74f, -201.1f, -6.7f);
										} else {
												numberVal = 10;
												betHere.transform.localPosition = new Vector3 (-0.96f, -201.1f, -1.42f);
										}
										arrow.transform.localPosition = new Vector3 (-1.22f, -201.1f, -1.721483f);
								} else if (subs == 8) {
										if (rotateValue < 0) {
												numberVal = 14;
												betHere.transform.localPosition = new Vector3 (-0.41f, -201.1f, -0.39f);
										} else {
												numberVal = 12;
												betHere.transform.localPosition = new Vector3 (-0.68f, -163.54f, -1.41f);
										}
										arrow.transform.localPosition = new Vector3 (-0.8f, -163.54f, -1.721483f);
								}
								// Loops the arrow 0.4 units along local x and back every half
								// second. It keeps looping until a navigation handler's
								// iTween.Stop ends it.
								iTween.MoveTo (arrow, iTween.Hash ("x", arrow.transform.localPosition.x + 0.4f, "islocal", true, "time", 0.5f, "looptype", "pingpong", "easetype", "linear"));
								// Child subs−1 of showLines is the highlight for the shifted line,
								// so the children must be ordered 1–8.
								showLines.transform.GetChild (subs - 1).GetComponent<MeshRenderer> ().enabled = true;
								betHere.SetActive (true);
								winningNum [numberVal].SetActive (true);
						} else if (DTdata.Contains ("DAIMOND")) {
								// The text after the seven-letter DAIMOND prefix parses to 1–8,
								// and the same two-step ring shift as the line branch follows.
								subs = int.Parse (DTdata.Substring (7));
								if (homeButtonHandler.tableSelected) {
										
										winning.europeanNumberDiamonds (subs,rotateValue);
								} else {
										winning.americanNumbersDiamonds (subs,rotateValue);
										
								}

								print ("SubVAl of LIne " + subs + "roulette val" + rotateValue);
								if (rotateValue < 0) {
										if (subs == 8) {
												subs = 2;
										} else if (subs == 7) {
												subs = 1;
										} else {
												subs+=2;
										}
								} else {
										if (subs == 1) {
												subs = 7;
										} else if (subs == 2) {
												subs = 8;
										} else {
												subs -= 2;
										}
								}
								
								predictObj = "DAIMOND" + subs;
								print ("DAIMOND" + subs);
								// numberVal per shifted diamond: 2·subs−1 when the direction is
								// negative (1→1 … 8→15), and 2·subs−3 when it is positive, with 1
								// wrapping to 15. Diamonds therefore use the odd indices 1–15.
								if (subs == 1) {
										if (rotateValue < 0) {
												numberVal = 1;
										} else {
												numberVal = 15;
										}
										arrow.transform.localPosition = new Vector3 (0.8f, -157.42f, -1.721483f);
					betHere.transform.localPosition=new Vector3 (0.8f, -157.42f, -1.45f);
								} else if (subs == 2) {
										if (rotateValue < 0) {
												numberVal = 3;
												betHere.transform.localPosition = new Vector3 (0.84f, -181.28f, -1.48f);
										} else {
												numberVal = 1;
												betHere.transform.localPosition = new Vector3 (0.9f, -181.28f, -0.94f);
										}
										arrow.transform.localPosition = new Vector3 (1.4f, -181.28f, -1.721483f);

								} else if (subs == 3) {
										if (rotateValue < 0) {
												numberVal = 5;
												betHere.transform.localPosition = new Vector3 (0.92f, -219.51f, -1.12f);
										} else {
												numberVal = 3;
												betHere.transform.localPosition = new Vector3 (1.1f, -219.51f, -0.54f);
										}
										arrow.transform.localPosition = new Vector3 (1.45f, -219.51f, -1.721483f);

								} else if (subs == 4) {
										if (rotateValue < 0) {
												numberVal = 7;
										} else {
												numberVal = 5;
										}
										arrow.transform.localPosition = new Vector3 (0.9f, -243.48f, -1.721483f);
					betHere.transform.localPosition=new Vector3 (0.42f, -243.48f, -0.65f);
								} else if (subs == 5) {
										if (rotateValue < 0) {
												numberVal = 9;
										} else {
												numberVal = 7;
										}
										arrow.transform.localPosition = new Vector3 (-0.25f, -245.13f, -1.721483f);
					betHere.transform.localPosition=new Vector3 (-0.25f, -245.13f, -0.37f);
				} else if (subs == 6) {
										if (rotateValue < 0) {
												numberVal = 11;
												betHere.transform.localPosition = new Vector3 (-0.64f, -219.22f, -0.77f);
										} else {
												numberVal = 9;
												betHere.transform.localPosition = new Vector3 (-0.46f, -219.22f, -1.12f);
										}
										arrow.transform.localPosition = new Vector3 (-1f, -219.22f, -1.721483f);

								} else if (subs == 7) {
										if (rotateValue < 0) {
												numberVal = 13;
												betHere.transform.localPosition = new Vector3 (-0.43f, -201.1f, -0.34f);
										} else {
												numberVal = 11;
												betHere.transform.localPosition = new Vector3 (-0.75f, -182.3f, -1.3f);
										}
										arrow.transform.localPosition = new Vector3 (-1f, -182.3f, -1.721483f);
								} else if (subs == 8) {
										if (rotateValue < 0) {
												numberVal = 15;
										} else {
												numberVal = 13;
										}
										arrow.transform.localPosition = new Vector3 (-0.32f, -157.64f, -1.721483f);
					betHere.transform.localPosition=new Vector3 (-0.32f, -157.64f, -1.45f);

								}
								iTween.MoveTo (arrow, iTween.Hash ("x", arrow.transform.localPosition.x + 0.4f, "islocal", true, "time", 0.5f, "looptype", "pingpong", "easetype", "linear"));
								// Diamond highlights are GUITexture children, where line
								// highlights are MeshRenderer children, indexed the same way by
								// subs−1.
								showDaimonds.transform.GetChild (subs - 1).GetComponent<GUITexture> ().enabled = true;
								betHere.SetActive (true);
								winningNum [numberVal].SetActive (true);
						}
				}
				// alertWinning is closed and the ball starts even when DTdata is empty, in which
				// case nothing is highlighted.
				alertWinning.SetActive (false);

				print ("predictObj" + predictObj + " Value  " + rotateValue);
				mySource.clip = startSound;
				mySource.Play ();
				GameObject.Find ("Sphere").SendMessage ("SpinTheBall", SendMessageOptions.DontRequireReceiver);

				// Raises shownumber 16 seconds after the ball starts. The 3-second Invoke from
				// pauseThesound can raise it as well.
				Invoke ("nextScene", 16);
		}
	/// <summary>
	/// Paid spin for the other scenes. It applies the same refill, two-step shift, arrow placement
	/// and line or diamond highlight as payBtn2nd, but makes no call into winning and shows no
	/// betHere or winningNum entry. It does not set spinTheTable itself, because spinBtnPressed has
	/// already set it before calling.
	/// </summary>
	public void payBtn()
	{
				int subs=0;
				string predictObj=string.Empty;

				payment=true;
				transform.localRotation = Quaternion.identity;
				Destroy(GetComponent<Animator>()); 
				arrow.SetActive (true);
				// Refills spinPaid to 5 when the saved count is 0 or less.
				if (PlayerPrefs.GetInt ("spinPaid") <= 0) {
						PlayerPrefs.SetInt ("spinPaid", 5);
				}
				if (DTdata != null) 
				{
						if (DTdata.Contains ("LINE")) { 
								subs = int.Parse (DTdata.Substring (4));
						
								// Same ring shift as in payBtn2nd, so the arrow positions below
								// are chosen by the shifted segment, not the tapped one.
								if (rotateValue < 0) {
										if (subs == 8) {
												subs = 2;
										} else if (subs == 7) {
												subs = 1;
										} else {
												subs+=2;
										}
								} else {
										if (subs == 1) {
												subs = 7;
										} else if (subs == 2) {
												subs = 8;
										} else {
												subs-=2;
										}
								}
						
								predictObj = "LINE" + subs;
								if (subs == 1) {
										
										arrow.transform.localPosition = new Vector3 (0.25f, -156.77f, -1.721483f);
								
								} else if (subs == 2) {
										arrow.transform.localPosition = new Vector3 (1.3f, -158.36f, -1.721483f);
								
								} else if (subs == 3) {
										arrow.transform.localPosition = new Vector3 (1.7f, -201.1f, -1.721483f);

								} else if (subs == 4) {
										arrow.transform.localPosition = new Vector3 (1.1f, -231.83f, -1.721483f);
								} else if (subs == 5) {
										arrow.transform.localPosition = new Vector3 (0.25f, -247.87f, -1.721483f);
								} else if (subs == 6) {
										arrow.transform.localPosition = new Vector3 (-0.8f, -237.2f, -1.721483f);
										
								} else if (subs == 7) {
										arrow.transform.localPosition = new Vector3 (-1.22f, -201.1f, -1.721483f);
								} else if (subs == 8) {
										
										arrow.transform.localPosition = new Vector3 (-0.8f, -163.54f, -1.721483f);
								}
								iTween.MoveTo (arrow, iTween.Hash ("x", arrow.transform.localPosition.x + 0.4f, "islocal", true, "time", 0.5f, "looptype", "pingpong", "easetype", "linear"));
								showLines.transform.GetChild (subs - 1).GetComponent<MeshRenderer> ().enabled = true;
						} else if (DTdata.Contains ("DAIMOND")) {
								subs = int.Parse (DTdata.Substring (7));
								if (rotateValue < 0) {
										if (subs == 8) {
												subs = 2;
										} else if (subs == 7) {
												subs = 1;
										} else {
												subs+=2;
										}
								} else {
										if (subs == 1) {
												subs = 7;
										} else if (subs == 2) {
												subs = 8;
										} else {
												subs-=2;
										}
								}
								
								predictObj = "DAIMOND" + subs;
								if (subs == 1) {
										
										arrow.transform.localPosition = new Vector3 (0.8f, -157.42f, -1.721483f);
								} else if (subs == 2) {
										
										arrow.transform.localPosition = new Vector3 (1.4f, -181.28f, -1.721483f);

								} else if (subs == 3) {
										
										arrow.transform.localPosition = new Vector3 (1.45f, -219.51f, -1.721483f);

								} else if (subs == 4) {
										
										arrow.transform.localPosition = new Vector3 (0.9f, -243.48f, -1.721483f);
								} else if (subs == 5) {
										
										arrow.transform.localPosition = new Vector3 (-0.25f, -245.13f, -1.721483f);
								} else if (subs == 6) {
								
										arrow.transform.localPosition = new Vector3 (-1f, -219.22f, -1.721483f);
										
								} else if (subs == 7) {
										
										arrow.transform.localPosition = new Vector3 (-1f, -182.3f, -1.721483f);
								} else if (subs == 8) {
										
										arrow.transform.localPosition = new Vector3 (-0.32f, -157.64f, -1.721483f);
										
								}
								iTween.MoveTo (arrow, iTween.Hash ("x", arrow.transform.localPosition.x + 0.4f, "islocal", true, "time", 0.5f, "looptype", "pingpong", "easetype", "linear"));
								showDaimonds.transform.GetChild (subs - 1).GetComponent<GUITexture> ().enabled = true;
						}
				}
				// Closes alertBox, where payBtn2nd closes alertWinning instead.
				alertBox.SetActive (false);
				
				mySource.clip = startSound;
				mySource.Play ();
				GameObject.Find ("Sphere").SendMessage ("SpinTheBall", SendMessageOptions.DontRequireReceiver);

				Invoke ("nextScene", 16);
		}
	void crossFromFirst()
	{
		firstPop.SetActive(false);
	}
	void crossFromSecond()
	{
		secondPop.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
		// Escape steps back one screen: freeSpinScreen goes to homeScreen, rouletteSpin goes to
		// freeSpinScreen, and any other scene goes to rouletteSpin. These checks match by
		// substring, unlike the exact comparisons in spinBtnPressed.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Application.loadedLevelName.Contains("freeSpinScreen"))
			{
				Application.LoadLevel("homeScreen");
			}
			else if(Application.loadedLevelName.Contains("rouletteSpin"))
			{
				Application.LoadLevel("freeSpinScreen");
			}
			else
			{
				Application.LoadLevel("rouletteSpin");
			}
			Destroy(hand);
			iTween.Stop();
		}

		if(spinTheTable)
		{
			// Turns about local Y by 50·rotateValue degrees per second with the sign flipped, for
			// example -50 degrees per second for the default factor 1. Multiplying by
			// Time.deltaTime keeps the speed independent of frame rate.
			transform.Rotate(new Vector3(0,50*Time.deltaTime*rotateValue*-1,0));
		}

				// Segment taps only count while the table is still. A ray from the main camera
				// through the click point picks the collider.
				if (!spinTheTable && Input.GetKeyDown (KeyCode.Mouse0)) {
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						RaycastHit hit;
						if (Physics.Raycast (ray, out hit))
								hitObjName = hit.collider.name;
						// Each case aims the sphere at the segment, moves and turns the hand onto
						// it, and removes the hand's movement script and iTween so it stays there.
						// It then records the segment in DTdata. LINE k sets the sphere to
						// 45·(k−1) degrees and DAIMOND k to 20 + 45·(k−1), so each diamond sits 20
						// degrees past its line. A name that matches no case, or a null name
						// before any hit, changes nothing.
						switch (hitObjName) {
			
				
						case "LINE1":
							sphere.transform.localRotation = Quaternion.Euler (0,0, 0);
						hand.transform.localPosition=new Vector3(0.04958886f, -177.48f, -1.721483f);
						hand.transform.localRotation = Quaternion.Euler (90, 0, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "LINE1";
										break;
								case "LINE2":
					sphere.transform.localRotation = Quaternion.Euler (0,45, 0);
					hand.transform.localPosition=new Vector3(1.5f, -156.32f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, -104.3f, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "LINE2";
										break;
								case "LINE3":
					sphere.transform.localRotation = Quaternion.Euler (0,90, 0);
					hand.transform.localPosition=new Vector3(2f, -198.1f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, -83.57f,0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "LINE3";
										break;
								case "LINE4":
					sphere.transform.localRotation = Quaternion.Euler (0,135, 0);
					hand.transform.localPosition=new Vector3(1.5f, -246.79f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, -45.95999f, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "LINE4";
										break;
								case "LINE5":
					sphere.transform.localRotation = Quaternion.Euler (0,180, 0);
					hand.transform.localPosition=new Vector3(0.05f, -277.27f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, 0, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "LINE5";
										break;
								case "LINE6":
					sphere.transform.localRotation = Quaternion.Euler (0,225, 0);
					hand.transform.localPosition=new Vector3(-1.41f, -257.69f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, 43.10001f, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "LINE6";
										break;
								case "LINE7":
					sphere.transform.localRotation = Quaternion.Euler (0,270, 0);
					hand.transform.localPosition=new Vector3(-2.1f, -203.87f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, 90, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "LINE7";
										break;
								case "LINE8":
					sphere.transform.localRotation = Quaternion.Euler (0,315, 0);
					hand.transform.localPosition=new Vector3(-1.5f, -153.77f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, 134.46f, 0);
										Destroy(hand.GetComponent<handMovementScript>());

										Destroy(hand.GetComponent<iTween>());
										DTdata = "LINE8";
										break;
								case "DAIMOND1":
					sphere.transform.localRotation = Quaternion.Euler (0,20, 0);
					hand.transform.localPosition=new Vector3(1.07f, -154.32f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, -93.33f, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "DAIMOND1";
										break;
								case "DAIMOND2":
					sphere.transform.localRotation = Quaternion.Euler (0,65, 0);
					hand.transform.localPosition=new Vector3(1.78f, -177.03f, -1.721483f);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
					hand.transform.localRotation = Quaternion.Euler (90, -93.33f, 0);
										DTdata = "DAIMOND2";
										break;
								case "DAIMOND3":
										sphere.transform.localRotation = Quaternion.Euler (0,110, 0);
										hand.transform.localPosition=new Vector3(1.78f, -214.58f, -1.721483f);
										hand.transform.localRotation = Quaternion.Euler (90, -93.33f, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "DAIMOND3";
										break;
								case "DAIMOND4":
					sphere.transform.localRotation = Quaternion.Euler (0,155, 0);
					hand.transform.localPosition=new Vector3(0.9f, -260.28f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, -30.58f, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "DAIMOND4";
										break;
								case "DAIMOND5":
					sphere.transform.localRotation = Quaternion.Euler (0,200, 0);
					hand.transform.localPosition=new Vector3(-0.7f, -260.28f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, 25.3f, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "DAIMOND5";
										break;
								case "DAIMOND6":
					sphere.transform.localRotation = Quaternion.Euler (0,245, 0);
					hand.transform.localPosition=new Vector3(-1.65f, -232.7f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, 57.79001f, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata = "DAIMOND6";
										break;
								case "DAIMOND7":
					sphere.transform.localRotation = Quaternion.Euler (0,290, 0);
					hand.transform.localPosition=new Vector3(-1.8f, -179.3f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, 109.98f, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata="DAIMOND7";
										break;
								case "DAIMOND8":
					sphere.transform.localRotation = Quaternion.Euler (0,335, 0);
					hand.transform.localPosition=new Vector3(-1, -155.7f, -1.721483f);
					hand.transform.localRotation = Quaternion.Euler (90, 99.89999f, 0);
										Destroy(hand.GetComponent<handMovementScript>());
										Destroy(hand.GetComponent<iTween>());
										DTdata="DAIMOND8";
									break;
								}
				}
	}
}
