/*
 * Runs a roulette wheel screen. Before a spin, a click on a collider named LINE1–LINE8 or
 * DAIMOND1–DAIMOND8 turns the sphere, moves the hand there and fills four static result numbers
 * picked by table type and spin direction. The spin button starts a spin through payBtn while the
 * free spin is unused or paid spins remain; otherwise it shows an alert, and closing that starts a
 * spin with no prediction. Update then turns the wheel from an animation curve, signed by the
 * direction saved in PlayerPrefs. The ball is started by a message to the object named "Sphere",
 * and after an alert spin the next button press reloads the scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Facebook.MiniJSON;

public class freeSpinScript : MonoBehaviour {
    /// <summary>
    /// Collider name from the last raycast hit. It is kept between clicks, so the switch in Update
    /// replays it when a later click hits nothing.
    /// </summary>
    string hitObjName;
    /// <summary>
    /// Selected zone as "LINE" or "DAIMOND" plus a digit 1–8. Update writes it and payBtn parses
    /// the digit after the prefix. It starts empty, so a spin with no selection shows no arrow.
    /// </summary>
    string DTdata;
    public UILabel title;
    public GameObject sphere, hand;
    public GameObject alertBox;
    public GameObject showDaimonds, showLines;
    public GameObject firstPop, secondPop;
    public GameObject arrow;
    public TweenPosition pos;
    /// <summary>
    /// Seconds since the wheel began spinning. Update divides it by 40 to get the curve input, so
    /// the whole curve is played over 40 seconds.
    /// </summary>
    float oneSecond;
    public UIImageButton spinBtnImage;
    /// <summary>
    /// True while Update should drive the wheel's rotation. While it is true, clicks on zones are
    /// ignored.
    /// </summary>
    bool spinTheTable;
    /// <summary>
    /// Shape of the wheel's spin over time. Update samples it on 0..1 across 40 seconds and scales
    /// the result to two full turns.
    /// </summary>
    public AnimationCurve ac;
    public AudioClip startSound;
    public GameObject ball;
    public GameObject clockwiseBtn;
    public GameObject infoPanel;
    /// <summary>
    /// Spin direction as a sign. It is loaded from "rotationFactor" and negated by
    /// clockWisePressed, so it stays ±1 unless the stored value was something else.
    /// </summary>
    float rotateValue;
    /// <summary>
    /// Static flag that payBtn sets true and alertCross sets false. It is shared by every instance
    /// and can be read as freeSpinScript.payment.
    /// </summary>
    public static bool payment = false;
    AudioSource mySource;
    /// <summary>
    /// Four numbers chosen in Update for the clicked zone. They are static, so they outlive this
    /// object and are shared across instances.
    /// </summary>
    public static int result1, result2, result3, result4;
    /// <summary>
    /// Integer multiplier on the wheel angle in Update. At 1 it leaves the curve's angle unchanged.
    /// </summary>
    private int rotationSpeed = 1;
    private static Dictionary<string, int> bh;

    /// <summary>
    /// Sets up direction, animator state, audio and title once when the scene loads. This must run
    /// before any button handler, because they rely on rotateValue and mySource.
    /// </summary>
    void Start() {
        DTdata = string.Empty;
        // GetFloat returns 0 for a missing key, so on first launch the direction is stored as 1
        // (clockwise). A stored 0 is also replaced, since a zero factor would stop Update from
        // turning the wheel at all.
        if (PlayerPrefs.GetFloat("rotationFactor") == 0f)
            PlayerPrefs.SetFloat("rotationFactor", 1f);
        // rotateValue is read back from PlayerPrefs instead of being set to 1 directly, so a
        // direction saved by clockWisePressed in an earlier session survives a reload.
        rotateValue = PlayerPrefs.GetFloat("rotationFactor");
        GetComponent<Animator>().SetBool("wheelRot", true);
        GetComponent<Animator>().SetBool("antiWheel", false);
        // The animator bools above always assume a positive direction. For a saved negative one,
        // setTable switches the animation and mirrors the sphere and button once, so the scene
        // matches the stored sign.
        if (rotateValue < 0f) {
            setTable();
        }

        // The clip is cleared so that nothing plays until a spin assigns startSound.
        mySource = transform.GetComponent<AudioSource>();
        mySource.clip = null;
        // tableSelected also decides which half of every results block in Update is used, so this
        // title and the result numbers always follow the same flag.
        if (homeButtonHandler.tableSelected == true) 
            title.text = "European Table";
        else 
            title.text = "American Table";
    }

    /// <summary>
    /// Reverses the spin direction and saves it. Every press flips the sign, so two presses bring
    /// back the first state. Example: rotateValue 1 becomes -1, stored, the animator switches to
    /// antiWheel, and both objects are mirrored.
    /// </summary>
    void clockWisePressed() {
        secondPop.SetActive(false);
        // Multiplying by -1 keeps the size of the value and flips only its sign. Update uses that
        // sign for the wheel angle, and payBtn uses it for which way the zone is shifted.
        rotateValue = rotateValue * -1f;
        print("ksjldsfdddh" + rotateValue);
        // Saved right away so that Start in a later scene load reads the new direction.
        PlayerPrefs.SetFloat("rotationFactor", rotateValue);
        // Only one of the two animator bools is true at any time, which picks the clockwise or the
        // anticlockwise wheel animation.
        if (rotateValue < 0f) {
            GetComponent<Animator>().SetBool("wheelRot", false);
            GetComponent<Animator>().SetBool("antiWheel", true);
        }
        else {
            GetComponent<Animator>().SetBool("wheelRot", true);
            GetComponent<Animator>().SetBool("antiWheel", false);
        }
        // Negating the x scale mirrors the sphere and the direction button on each toggle. It is
        // the same flip that setTable makes once at load, so the mirroring stays in step with the
        // sign of rotateValue.
        sphere.transform.localScale = new Vector3(-sphere.transform.localScale.x, sphere.transform.localScale.y, sphere.transform.localScale.z);
        clockwiseBtn.transform.localScale = new Vector3(-clockwiseBtn.transform.localScale.x, clockwiseBtn.transform.localScale.y, clockwiseBtn.transform.localScale.z);
    }

    /// <summary>
    /// Applies the negative-direction look at load without touching rotateValue or PlayerPrefs. It
    /// is called only from Start when the saved value is below zero.
    /// </summary>
    void setTable() {
        GetComponent<Animator>().SetBool("wheelRot", false);
        GetComponent<Animator>().SetBool("antiWheel", true);
        sphere.transform.localScale = new Vector3(-sphere.transform.localScale.x, sphere.transform.localScale.y, sphere.transform.localScale.z);
        clockwiseBtn.transform.localScale = new Vector3(-clockwiseBtn.transform.localScale.x, clockwiseBtn.transform.localScale.y, clockwiseBtn.transform.localScale.z);
    }

    public void crossBtnPressed() {
        infoPanel.SetActive(false);
    }

    /// <summary>
    /// LoadLevel switches scenes at the end of the frame, so the Destroy on the next line still
    /// runs and removes the hand.
    /// </summary>
    void backBtnPressed() {
        Application.LoadLevel("homeScreen");
            Destroy(hand);
    }

    public void infoBtnPressed() {
        infoPanel.SetActive(true);
    }

    /// <summary>
    /// Handles the spin button in three ways. A button showing the reset sprite reloads the scene.
    /// Otherwise a spin is allowed while the free spin is unused or paid spins remain, and if
    /// neither holds the alert box slides in.
    /// </summary>
    void spinBtnPressed() {
        secondPop.SetActive(false);
        // Turning off the direction button's collider as soon as the spin button is pressed stops
        // the direction from changing during or after the spin. This happens on every path through
        // this method.
        clockwiseBtn.GetComponent<BoxCollider>().enabled = false;
        // The sprite name only becomes the reset name in alertCross, so this path is taken on the
        // press that follows an alert spin.
        if (spinBtnImage.GetComponentInChildren<UISprite>().spriteName == "reset-button1-297x300") {
            Application.LoadLevel("rouletteSpin");
            Destroy(hand);
        }
        else {
            print("jjjjjjj"+ PlayerPrefs.GetInt("FreeSpin"));
            // "FreeSpin" is set to 2 after any allowed spin, so the first spin is free and later
            // ones need "spinPaid" above 0. Example: with FreeSpin 2 and spinPaid 0, the else
            // branch shows the alert.
            if (PlayerPrefs.GetInt("FreeSpin") != 2 || PlayerPrefs.GetInt("spinPaid") > 0) {
                spinTheTable = true;
                // One paid spin is spent. From spinPaid 3, spinC becomes 2 and is stored before
                // payBtn runs, so payBtn reads the decremented count.
                int spinC = PlayerPrefs.GetInt("spinPaid");
                print("The Count" + spinC);
                spinC--;
                PlayerPrefs.SetInt("spinPaid", spinC);

                // payBtn runs while spinTheTable is already true, so Update starts turning the
                // wheel on the next frame.
                payBtn();
                // A count of 0 is stored as -1. spinPaid is written again after payBtn returns, so
                // this final write decides the stored count and replaces anything payBtn set.
                if (spinC == 0)
                    spinC = -1;
                PlayerPrefs.SetInt("spinPaid", spinC);
                // Setting FreeSpin to 2 marks the free spin as used. Every later press is then
                // allowed only through spinPaid.
                PlayerPrefs.SetInt("FreeSpin", 2);
            }
            else {
            // The first popup is hidden so that only the alert box is left on screen.
            firstPop.SetActive(false);
                alertBox.SetActive(true);
                // The alert slides to a local y of -91.84 over one second. Closing it through
                // alertCross starts a spin without a prediction arrow.
                iTween.MoveTo(alertBox, iTween.Hash("y", -91.84f, "islocal", true, "time", 1));
            }
        }
    }

    /// <summary>
    /// Closes the alert and starts a spin with payment false. It does not call payBtn, so no arrow
    /// or zone highlight is shown and no nextScene is scheduled from here.
    /// </summary>
    void alertCross() {
        payment = false;
        alertBox.SetActive(false);
        // spinTheTable is set to true before the Animator is removed, so the wheel is not left
        // still between the two.
        spinTheTable = true;
        mySource.clip = startSound;
        mySource.Play();
        // Rotation is reset to identity, and Update then writes absolute angles from this zero.
        transform.localRotation = Quaternion.identity;
        // Removing the Animator stops the wheel animation, so only Update drives the transform
        // from here on.
        Destroy(GetComponent<Animator>());
        GameObject.Find("Sphere").SendMessage("SpinTheFreeBall", SendMessageOptions.DontRequireReceiver);
        // All three button states and the visible sprite are switched to the reset image.
        // spinBtnPressed checks that name to decide on reloading the scene.
        spinBtnImage.normalSprite = "reset-button1-297x300";
        spinBtnImage.hoverSprite = "reset-button1-297x300";
        spinBtnImage.pressedSprite = "reset-button1-297x300";
        spinBtnImage.GetComponentInChildren<UISprite>().spriteName = "reset-button1-297x300";
    }





    /// <summary>
    /// Sets the time scale back to 1, so everything driven by Time.deltaTime runs at real-time rate
    /// again, and resumes the audio source.
    /// </summary>
    void normalSpeed() { // set the timescale to normal speed
        Time.timeScale = 1;
        mySource.Play();
        print("Make me Normal");
    }

    /// <summary>
    /// Pauses the spin audio and stops Update's rotation, leaving the wheel at its last angle. The
    /// hand is destroyed three seconds later through nextScene.
    /// </summary>
    void pauseThesound() {
        Invoke("nextScene", 3f);
        mySource.Pause();
        spinTheTable = false;
    }

    /// <summary>
    /// Starts a paid or free predicted spin. It removes the animation, shows an arrow at the
    /// selected zone shifted two places according to direction, lights that zone, plays the start
    /// sound, tells "Sphere" to spin, and schedules nextScene.
    /// </summary>
    void payBtn() {
        string predictObj = string.Empty;
        // payment true marks this path. alertCross sets the same static to false.
        payment = true;

        // As in alertCross, the wheel starts from identity and the Animator is removed, so
        // Update's absolute angles are not overridden.
        transform.localRotation = Quaternion.identity;
        Destroy(GetComponent<Animator>());
        arrow.SetActive(true);
        print("VVV"+PlayerPrefs.GetInt("spinPaid"));
        // Refills the paid count to 5 when the free spin is used and the count is negative.
        // spinBtnPressed writes spinPaid again after this call returns.
        if (PlayerPrefs.GetInt("FreeSpin") == 2 && PlayerPrefs.GetInt("spinPaid") < 0) {
            PlayerPrefs.SetInt("spinPaid", 5);
        }
        // value stays 0 when DTdata holds neither prefix. In that case no arrow position, zone
        // child or predictObj is set, although the sound and ball spin still happen.
        int value = 0;
        // DTdata starts as an empty string and is only ever given zone names, so this check
        // passes. An empty value then falls through both Contains tests.
        if (DTdata != null) {
            print("The DT Value " + DTdata);
            // The digit after "LINE" (4 characters) is parsed. DTdata is only set from the switch
            // in Update, so it holds a single digit from 1 to 8.
            if (DTdata.Contains("LINE")) {
                value = int.Parse(DTdata.Substring(4));
                // For a negative direction the index moves forward by 2, wrapping within 1–8 (7→1,
                // 8→2). Example: LINE3 becomes 5 and LINE8 becomes 2.
                if (rotateValue < 0f) {
                    if (value == 8)
                        value = 2;
                    else if (value == 7)
                        value = 1;
                    else
                        value += 2;
                }
                else {
                    // For a positive direction the index moves back by 2, wrapping (1→7, 2→8).
                    // Example: LINE3 becomes 1. The two branches undo each other for the same
                    // starting index.
                    if (value == 1)
                        value = 7;
                    else if (value == 2)
                        value = 8;
                    else value -= 2;
                }
                // predictObj only feeds the log line further down.
                predictObj = "LINE" + value;
                // Each of the eight shifted indices has a fixed local arrow position, with z the
                // same as the hand's.
                if (value == 1)
                    arrow.transform.localPosition = new Vector3(0.25f, -156.77f, -1.721483f);
                else if (value == 2)
                    arrow.transform.localPosition = new Vector3(1.30f, -158.36f, -1.721483f);
                else if (value == 3)
                    arrow.transform.localPosition = new Vector3(1.70f, -201.1f, -1.721483f);
                else if (value == 4)
                    arrow.transform.localPosition = new Vector3(1.10f, -231.83f, -1.721483f);
                else if (value == 5)
                    arrow.transform.localPosition = new Vector3(0.25f, -247.87f, -1.721483f);
                else if (value == 6)
                    arrow.transform.localPosition = new Vector3(-0.8f, -237.2f, -1.721483f);
                else if (value == 7)
                    arrow.transform.localPosition = new Vector3(-1.22f, -201.1f, -1.721483f);
                else if (value == 8)
                    arrow.transform.localPosition = new Vector3(-0.8f, -163.54f, -1.721483f);
                // The arrow swings 0.4 units along x and back every half second, with no end,
                // until the object is destroyed or the scene changes.
                iTween.MoveTo(arrow, iTween.Hash("x", arrow.transform.localPosition.x + 0.4f, "islocal", true, "time", 0.5f, "looptype", "pingpong", "easetype", "linear"));
                // Children of showLines are matched to the shifted index in order: child value-1
                // is turned on, so LINE1 uses child 0. Eight children are needed for indices up to
                // 8.
                showLines.transform.GetChild(value-1).GetComponent<MeshRenderer>().enabled = true;

            }
            else if (DTdata.Contains("DAIMOND")) {

                // Same as the LINE case, but "DAIMOND" is 7 characters, so the digit starts at
                // index 7.
                value = int.Parse(DTdata.Substring(7));
                print("fdds"+value);
                // The same shift by two as the LINE branch. Example with a positive direction:
                // DAIMOND2 becomes 8.
                if (rotateValue < 0f) {
                    if (value == 8)
                        value = 2;
                    else if (value == 7)
                        value = 1;
                    else
                        value += 2;
                }
                else {
                    if (value == 1)
                        value = 7;
                    else if (value == 2)
                        value = 8;
                    else value -= 2;
                }
                // The DAIMOND arrow positions differ from the LINE ones, because these zones sit
                // at angles between the line angles.
                predictObj = "DAIMOND" + value;
                print("DAIMOND" + value);
                if (value == 1)
                    arrow.transform.localPosition = new Vector3(0.80f, -157.42f, -1.721483f);
                else if (value == 2)
                    arrow.transform.localPosition = new Vector3(1.40f, -181.28f, -1.721483f);
                else if (value == 3)
                    arrow.transform.localPosition = new Vector3(1.45f, -219.51f, -1.721483f);
                else if (value == 4)
                    arrow.transform.localPosition = new Vector3(0.9f, -243.48f, -1.721483f);
                else if (value == 5)
                    arrow.transform.localPosition = new Vector3(-0.25f, -245.13f, -1.721483f);
                else if (value == 6)
                    arrow.transform.localPosition = new Vector3(-1f, -219.22f, -1.721483f);
                else if (value == 7)
                    arrow.transform.localPosition = new Vector3(-1f, -182.3f, -1.721483f);
                else if (value == 8)
                    arrow.transform.localPosition = new Vector3(-0.32f, -157.64f, -1.721483f);
                // The same endless ping-pong movement as the LINE arrow.
                iTween.MoveTo(arrow, iTween.Hash("x", arrow.transform.localPosition.x + 0.4f, "islocal", true, "time", 0.5f, "looptype", "pingpong", "easetype", "linear"));
                // The diamond marker is turned on through its GUITexture component, while line
                // markers use a MeshRenderer.
                showDaimonds.transform.GetChild(value-1).GetComponent<GUITexture>().enabled = true;

            }
        }
        // The alert is hidden in case this spin began from a state where it was showing.
        alertBox.SetActive(false);
        print("predictObj" + predictObj + " Value  " + rotateValue);
        mySource.clip = startSound;
        mySource.Play();
        // The message is sent by name to the object called "Sphere". DontRequireReceiver means a
        // missing SpinTheBall method raises no error, but Find returns null if no such object
        // exists.
        GameObject.Find("Sphere").SendMessage("SpinTheBall", SendMessageOptions.DontRequireReceiver);

        // Sixteen seconds after the spin starts, nextScene destroys the hand.
        Invoke("nextScene", 16f);
    }

    /// <summary>
    /// Only destroys the hand object. It does not load a scene.
    /// </summary>
    void nextScene() {
        Destroy(hand);
    }
    void crossFromFirst() {
        firstPop.SetActive(false);
    }
    void crossFromSecond() {
        secondPop.SetActive(false);
    }


    /// <summary>
    /// Handles the back key every frame, turns the wheel while spinning, and otherwise turns clicks
    /// into a zone selection.
    /// </summary>
    void Update() {
        // The Escape key has the same effect as the back button: load the home screen and destroy
        // the hand.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.LoadLevel("homeScreen");
                Destroy(hand);
        }
        // The angle is set in absolute terms from oneSecond each frame and is not added to the
        // last angle, so frame rate changes only how smooth the motion is.
        if (spinTheTable == true) {
            oneSecond += Time.deltaTime;
            // The curve is read at oneSecond/40 and scaled by -720 degrees. Example: at 20
            // seconds, with a curve value of 0.5 the angle is -360. Past 40 seconds, Evaluate
            // follows the curve's post-wrap mode.
            float angle = ac.Evaluate(oneSecond / 40f) * -360f * 2f;
            // rotateValue gives the sign, so -1 turns the same curve the other way. rotationSpeed
            // scales the angle.
            transform.eulerAngles = new Vector3(0f, angle * rotateValue * rotationSpeed, 0f);
        }
        // Zones can be chosen only while the wheel is not spinning, which covers the time before a
        // spin and after pauseThesound.
        if (spinTheTable == false) {
            if (Input.GetKeyDown(KeyCode.Mouse0)) {
                // A ray is cast from the main camera through the mouse point. Camera.main needs a
                // camera tagged MainCamera.
                Ray clickRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                // On a hit the collider's name becomes the selection and both popups close. On a
                // miss hitObjName keeps its old value.
                if (Physics.Raycast(clickRay, out hit)) {
                    hitObjName = hit.collider.name;
                    firstPop.SetActive(false);
                    secondPop.SetActive(false);
                }
                // Every case turns the sphere to the zone's angle, parks the hand, removes its
                // movement scripts, stores DTdata and fills result1–4. Names outside the sixteen
                // cases, or a null name before the first hit, change nothing.
                switch (hitObjName) {
                    // In each case the European block (tableSelected true) gives the
                    // positive-direction numbers first, while the American block checks
                    // rotateValue < 0 first. Take care to put new numbers in the correct half.
                    case "LINE1":
                    // The sphere angles for LINE1–LINE8 go up by 45 degrees, from 0 to 315.
                    sphere.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                    hand.transform.localPosition = new Vector3(0.04958886f, -177.48f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
                    // Removing the hand's movement script and iTween stops its motion, so it stays
                    // at the position set above. Both are gone for good after the first selection.
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    print("Line 1 :");
                    DTdata = "LINE1";
                    // tableSelected is the same flag that sets the title in Start, so European and
                    // American numbers follow the title.
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 14;
                            result2 = 31;
                            result3 = 9;
                            result4 = 22;
                        }
                        else {
                            result1 = 13;
                            result2 = 27;
                            result3 = 6;
                            result4 = 34;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 12;
                            result2 = 31;
                            result3 = 18;
                            result4 = 6;
                        }
                        else {
                            result1 = 15;
                            result2 = 34;
                            result3 = 22;
                            result4 = 5;
                        }
                    }
                    break;
                // LINE2 turns the sphere to 45 degrees, and its American negative-direction set is
                // 21, 33, 16, 4.
                case "LINE2":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 45f, 0f);
                    hand.transform.localPosition = new Vector3(1.5f, -156.32f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, -104.3f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());

                    DTdata = "LINE2";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 29;
                            result2 = 7;
                            result3 = 28;
                            result4 = 12;
                        }
                        else {
                            result1 = 8;
                            result2 = 30;
                            result3 = 11;
                            result4 = 36;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 21;
                            result2 = 33;
                            result3 = 16;
                            result4 = 4;
                        }
                        else {
                            result1 = 2;
                            result2 = 0;
                            result3 = 28;
                            result4 = 9;
                        }
                    }
                    break;
                // LINE3, at 90 degrees, follows the same pattern. Its American positive set ends
                // with 0.
                case "LINE3":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
                    hand.transform.localPosition = new Vector3(2f, -198.1f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, -83.57f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());

                    DTdata = "LINE3";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 35;
                            result2 = 3;
                            result3 = 26;
                            result4 = 0;
                        }
                        else {
                            result1 = 16;
                            result2 = 25;
                            result3 = 5;
                            result4 = 10;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 35;
                            result2 = 14;
                            result3 = 2;
                            result4 = 0;
                        }
                        else {
                            result1 = 26;
                            result2 = 10;
                            result3 = 27;
                            result4 = 0;
                        }
                    }
                    break;
                case "LINE4":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 135f, 0f);
                    hand.transform.localPosition = new Vector3(1.5f, -246.79f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, -45.95999f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());

                    DTdata = "LINE4";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 15;
                            result2 = 19;
                            result3 = 4;
                            result4 = 21;
                        }
                        else {
                            result1 = 13;
                            result2 = 14;
                            result3 = 20;
                            result4 = 1;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 9;
                            result2 = 26;
                            result3 = 30;
                            result4 = 11;
                        }
                        else {
                            result1 = 31;
                            result2 = 19;
                            result3 = 8;
                            result4 = 12;
                        }
                    }
                    break;
                // LINE5 sits opposite LINE1 at 180 degrees, and its hand rotation is 0 like
                // LINE1's.
                case "LINE5":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
                    hand.transform.localPosition = new Vector3(0.05f, -277.27f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    print("Line 5");
                    DTdata = "LINE5";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 2;
                            result2 = 25;
                            result3 = 17;
                            result4 = 34;
                        }
                        else {
                            result1 = 7;
                            result2 = 29;
                            result3 = 18;
                            result4 = 22;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 7;
                            result2 = 20;
                            result3 = 32;
                            result4 = 17;
                        }
                        else {
                            result1 = 33;
                            result2 = 21;
                            result3 = 6;
                            result4 = 18;
                        }
                    }
                    break;
                case "LINE6":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 225f, 0f);
                    hand.transform.localPosition = new Vector3(-1.41f, -257.69f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, 43.10001f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());

                    DTdata = "LINE6";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 23;
                            result2 = 10;
                            result3 = 5;
                            result4 = 24;
                        }
                        else {
                            result1 = 3;
                            result2 = 35;
                            result3 = 12;
                            result4 = 28;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 34;
                            result2 = 15;
                            result3 = 3;
                            result4 = 24;
                        }
                        else {
                            result1 = 14;
                            result2 = 35;
                            result3 = 23;
                            result4 = 4;
                        }
                    }
                    break;
                case "LINE7":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 270f, 0f);
                    hand.transform.localPosition = new Vector3(-2.1f, -203.87f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, 90f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    DTdata = "LINE7";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 30;
                            result2 = 8;
                            result3 = 3;
                            result4 = 10;
                        }
                        else {
                            result1 = 19;
                            result2 = 15;
                            result3 = 32;
                            result4 = 0;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 34;
                            result2 = 13;
                            result3 = 1;
                            result4 = 0;
                        }
                        else {
                            result1 = 26;
                            result2 = 9;
                            result3 = 28;
                            result4 = 0;
                        }
                    }
                    break;
                case "LINE8":
                    // LINE8's American positive-direction numbers are the same as LINE1's (15, 34,
                    // 22, 5).
                    sphere.transform.localRotation = Quaternion.Euler(0f, 315f, 0f);
                    hand.transform.localPosition = new Vector3(-1.5f, -153.77f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, 134.46f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());

                    DTdata = "LINE8";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 16;
                            result2 = 33;
                            result3 = 1;
                            result4 = 20;
                        }
                        else {
                            result1 = 25;
                            result2 = 2;
                            result3 = 21;
                            result4 = 4;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 10;
                            result2 = 25;
                            result3 = 29;
                            result4 = 12;
                        }
                        else {
                            result1 = 15;
                            result2 = 34;
                            result3 = 22;
                            result4 = 5;
                        }
                    }
                    break;
                // The diamond angles are 20 + 45 × (n − 1), so DAIMOND1–DAIMOND8 fall 20 degrees
                // past each line, from 20 to 335.
                case "DAIMOND1":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 20f, 0f);
                    hand.transform.localPosition = new Vector3(1.07f, -154.32f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, -93.33f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    DTdata = "DAIMOND1";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 3;
                            result2 = 26;
                            result3 = 0;
                            result4 = 32;
                        }
                        else {
                            result1 = 25;
                            result2 = 2;
                            result3 = 31;
                            result4 = 4;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 5;
                            result2 = 17;
                            result3 = 32;
                            result4 = 20;
                        }
                        else {
                            result1 = 18;
                            result2 = 6;
                            result3 = 21;
                            result4 = 33;
                        }
                    }
                    break;
                case "DAIMOND2":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 65f, 0f);
                    hand.transform.localPosition = new Vector3(1.78f, -177.03f, -1.721483f);
                    // In this case the hand's rotation is set after its scripts are removed. It
                    // lands on the same final state as the other cases.
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    hand.transform.localRotation = Quaternion.Euler(90f, -93.33f, 0f);
                    DTdata = "DAIMOND2";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 15;
                            result2 = 19;
                            result3 = 4;
                            result4 = 21;
                        }
                        else {
                            result1 = 13;
                            result2 = 27;
                            result3 = 6;
                            result4 = 34;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 27;
                            result2 = 0;
                            result3 = 1;
                            result4 = 13;
                        }
                        else {
                            result1 = 4;
                            result2 = 23;
                            result3 = 35;
                            result4 = 14;
                        }
                    }
                    break;
                // DAIMOND3's European positive set repeats DAIMOND2's (15, 19, 4, 21).
                case "DAIMOND3":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 110f, 0f);
                    hand.transform.localPosition = new Vector3(1.78f, -214.58f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, -93.33f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    DTdata = "DAIMOND3";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 15;
                            result2 = 19;
                            result3 = 4;
                            result4 = 21;
                        }
                        else {
                            result1 = 25;
                            result2 = 17;
                            result3 = 34;
                            result4 = 6;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 12;
                            result2 = 29;
                            result3 = 25;
                            result4 = 10;
                        }
                        else {
                            result1 = 0;
                            result2 = 28;
                            result3 = 26;
                            result4 = 9;
                        }
                    }
                    break;
                case "DAIMOND4":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 155f, 0f);
                    hand.transform.localPosition = new Vector3(0.9f, -260.28f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, -30.58f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    DTdata = "DAIMOND4";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 13;
                            result2 = 36;
                            result3 = 11;
                            result4 = 30;
                        }
                        else {
                            result1 = 3;
                            result2 = 16;
                            result3 = 24;
                            result4 = 5;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 6;
                            result2 = 18;
                            result3 = 31;
                            result4 = 19;
                        }
                        else {
                            result1 = 30;
                            result2 = 11;
                            result3 = 1;
                            result4 = 20;
                        }
                    }
                    break;
                // DAIMOND5's European positive set matches DAIMOND4's (13, 36, 11, 30).
                case "DAIMOND5":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 200f, 0f);
                    hand.transform.localPosition = new Vector3(-0.7f, -260.28f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, 25.3f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    DTdata = "DAIMOND5";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 13;
                            result2 = 36;
                            result3 = 11;
                            result4 = 30;
                        }
                        else {
                            result1 = 8;
                            result2 = 23;
                            result3 = 10;
                            result4 = 5;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 23;
                            result2 = 4;
                            result3 = 33;
                            result4 = 16;
                        }
                        else {
                            result1 = 17;
                            result2 = 5;
                            result3 = 22;
                            result4 = 34;
                        }
                    }
                    break;
                // DAIMOND6 turns the sphere to 245 degrees, and its hand rotation is positive like
                // the other zones on the left side.
                case "DAIMOND6":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 245f, 0f);
                    hand.transform.localPosition = new Vector3(-1.65f, -232.7f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, 57.79001f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    DTdata = "DAIMOND6";
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 33;
                            result2 = 1;
                            result3 = 20;
                            result4 = 13;
                        }
                        else {
                            result1 = 29;
                            result2 = 18;
                            result3 = 22;
                            result4 = 9;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 0;
                            result2 = 2;
                            result3 = 35;
                            result4 = 14;
                        }
                        else {
                            result1 = 3;
                            result2 = 24;
                            result3 = 36;
                            result4 = 13;
                        }
                    }
                    break;
                case "DAIMOND7":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 290f, 0f);
                    hand.transform.localPosition = new Vector3(-1.8f, -179.3f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, 109.98f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    // In this case DTdata is assigned after the results rather than before.
                    // Nothing reads it in between, so the outcome is the same.
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 9;
                            result2 = 22;
                            result3 = 18;
                            result4 = 29;
                        }
                        else {
                            result1 = 3;
                            result2 = 35;
                            result3 = 12;
                            result4 = 18;
                        }
                    }
                    else {
                        if (rotateValue < 0f) {
                            result1 = 23;
                            result2 = 2;
                            result3 = 35;
                            result4 = 14;
                        }
                        else {
                            result1 = 0;
                            result2 = 27;
                            result3 = 25;
                            result4 = 10;
                        }
                    }
                    DTdata = "DAIMOND7";
                    break;
                case "DAIMOND8":
                    sphere.transform.localRotation = Quaternion.Euler(0f, 335f, 0f);
                    hand.transform.localPosition = new Vector3(-1f, -155.7f, -1.721483f);
                    hand.transform.localRotation = Quaternion.Euler(90f, 99.89999f, 0f);
                    Destroy(hand.GetComponent<handMovementScript>());
                    Destroy(hand.GetComponent<iTween>());
                    if (homeButtonHandler.tableSelected == true) {
                        if (rotateValue > 0f) {
                            result1 = 7;
                            result2 = 28;
                            result3 = 12;
                            result4 = 35;
                        }
                        else {
                            result1 = 19;
                            result2 = 32;
                            result3 = 15;
                            result4 = 0;
                        }
                    }
                    else {
                        // DAIMOND8's American negative-direction set repeats DAIMOND1's (5, 17,
                        // 32, 20).
                        if (rotateValue < 0f) {
                            result1 = 5;
                            result2 = 17;
                            result3 = 32;
                            result4 = 20;
                        }
                        else {
                            result1 = 29;
                            result2 = 12;
                            result3 = 8;
                            result4 = 19;
                        }
                    }
                    // With DTdata set to "DAIMOND8", a later payBtn call parses 8 and shifts it to
                    // 2 for a negative direction or 6 for a positive one.
                    DTdata = "DAIMOND8";
                    break;
                }
            }
        }
    }
}
