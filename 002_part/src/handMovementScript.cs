/*
 * Animates a hand through a repeating cycle of poses. Start sets the first pose, starts a
 * ping-pong iTween tween and schedules changeHand every second. Each call raises the counter i and
 * uses it to pick a step. Each step stops a tween by its name, snaps the local position and
 * rotation to a new pose, and starts a new named ping-pong tween from there. Step 15 sets i back
 * to 0, so the cycle begins again.
 */
using UnityEngine;

public class handMovementScript : MonoBehaviour {
	/// <summary>
	/// Step counter for changeHand: 0 is the Start pose, and 1 to 15 select the branches below.
	/// </summary>
	int i;

	// Use this for initialization
	void Start () {
		// Sets the pose directly so the tween begins from a known point. Positions are local to
		// the parent.
		transform.localPosition = new Vector3(0.04958886f, -177.48f, -1.721483f);
		transform.localRotation = Quaternion.Euler(90, 0, 0);
		// With no arguments this stops every iTween in the scene, not only this object's.
		iTween.Stop ();
		// Tweens only y, from -177.48 to -194.32 in 0.5 s and back in 0.5 s, so one swing lasts 1
		// s, the same as the changeHand interval. The name lets changeHand stop just this tween.
		iTween.MoveTo(gameObject,iTween.Hash("y",-194.32f,"time",0.5,"looptype", "pingpong", "easetype", "linear",
		                                     "name","first"));
		// The first call comes 1 s later, after i is set to 0 on the next line, so it enters step
		// 1.
		InvokeRepeating ("changeHand", 1f, 1f);
		i = 0;
	}

	void changeHand()
	{
		// Raised before the checks, so the first call turns 0 into 1 and runs the first branch.
		i++;
		if(i == 1){
			// Stop the old tween before setting the transform. A running MoveTo keeps writing its
			// own position each frame and would undo the snap.
			iTween.StopByName("first");
			transform.localPosition = new Vector3(1.5f, -156.32f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, -104.3f, 0);
			// x and y move together here; z keeps its current value.
			iTween.MoveTo(gameObject,iTween.Hash("name","second","x",1.94663f,"y",-155.14f,"time", 0.5, "looptype", "pingpong", "easetype", "linear"));
		}
		else if(i == 2){
			iTween.StopByName ("second");
			transform.localPosition = new Vector3(2.0f, -198.1f,-1.721483f);
			transform.localRotation = Quaternion.Euler(90, -83.57f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","third","x",2.327774f,"y",-195.1f,"time",0.5,"looptype", "pingpong", "easetype", "linear"));
		}
		else if(i == 3){
			iTween.StopByName ("third");
			transform.localPosition = new Vector3(1.6f, -246.79f,-1.721483f);
			transform.localRotation = Quaternion.Euler(90, -45.95999f, 0);
			// The only branch that also tweens z, from -1.721483 to -2.164434.
			iTween.MoveTo(gameObject,iTween.Hash("name","fourth","x",1.832943f,"y",-246f,"z",-2.164434f,"time",0.5,"looptype","pingpong","easetype","linear"));
		}
		else if(i == 4){
			iTween.StopByName("fourth");
			transform.localPosition = new Vector3(0.05f, -277.27f,-1.721483f);
			transform.localRotation = Quaternion.Euler(90, 0, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","fivth","y",-290.8f,"time",0.5,"looptype", "pingpong", "easetype", "linear"));
		}
		else if(i == 5){
			iTween.StopByName("fivth");
			transform.localPosition = new Vector3(-1.41f, -257.69f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, 43.10001f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","sixth","x",-1.683882f,"y",-257.69f,"time",0.5,"looptype","pingpong","easetype","linear"));
		}
		else if(i == 6){
			iTween.StopByName("sixth");
			transform.localPosition = new Vector3(-2.1f, -203.87f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, 90, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","seventh","x",-2.61f,"y",-203.87f,"time",0.5,"looptype", "pingpong", "easetype", "linear"));
		}
		else if(i == 7){
			iTween.StopByName("seventh");
			transform.localPosition = new Vector3(-1.5f, -153.77f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, 134.46f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","eight","x",-1.859495f,"y",-146.45f,"time",0.5,"looptype","pingpong","easetype","linear"));
		}
		else if(i == 8){
			iTween.StopByName("eight");
			transform.localPosition = new Vector3(1.0f, -151f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, -97.9f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","nine","x",1.51f,"y",-143.3f,"time",0.5,"looptype","pingpong","easetype","linear"));
		}
		else if(i == 9){
			iTween.StopByName("nine");
			transform.localPosition = new Vector3(1.78f, -177.03f,-1.721483f);
			transform.localRotation = Quaternion.Euler(90, -93.33f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","ten","x",2.41f,"y",-173.47f,"time",0.5,"looptype","pingpong","easetype","linear"));
		}
		else if(i == 10){
			iTween.StopByName("ten");
			transform.localPosition = new Vector3(1.78f, -244.8f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, -67.7f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","eleven","x",2.39f,"y",-234.2f,"time",0.5,"looptype","pingpong","easetype","linear"));
		}
		else if(i == 11){
			iTween.StopByName("eleven");
			transform.localPosition = new Vector3(0.9f, -260.28f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, -30.58f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","twetve","x",1.2f,"y",-281.55f,"time",0.5,"looptype","pingpong","easetype","linear"));
		}
		else if(i == 12){
			iTween.StopByName("twetve");
			transform.localPosition = new Vector3(-0.64f, -261.9f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, 25.3f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","thirdteen","x",-0.89f,"y",-286,"time",0.5,"looptype","pingpong","easetype","linear"));
		}
		else if(i == 13){
			iTween.StopByName("thirdteen");
			transform.localPosition = new Vector3(-1.65f, -232.7f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, 57.79001f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","fourteen","x",-2.2f,"y",-246.4f,"time",0.5,"looptype","pingpong","easetype","linear"));
		}
		else if(i == 14){
			iTween.StopByName("fourteen");
			transform.localPosition = new Vector3(-1.8f, -179.3f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, 109.98f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","fifteen","x",-2.4f,"y",-172.3f,"time",0.5,"looptype","pingpong","easetype","linear"));
		}
		else if(i == 15){
			iTween.StopByName("fifteen");
			transform.localPosition = new Vector3(-0.8f, -142.52f, -1.721483f);
			transform.localRotation = Quaternion.Euler(90, 161.05f, 0);
			iTween.MoveTo(gameObject,iTween.Hash("name","sixteen","x",-1.0f,"y",-120f,"time",0.5,"looptype","pingpong","easetype","linear"));
			// Reset last, so the next call, 1 s later, is step 1 again.
			i = 0;
		}
	}

	/// <summary>
	/// Stops all iTweens in the scene. The changeHand timer is not cancelled, so its next step
	/// starts a new tween.
	/// </summary>
	public void stopTween(){
		iTween.Stop ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
