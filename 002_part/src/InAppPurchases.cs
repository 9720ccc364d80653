/*
 * Initializes Google Play billing on start, queries three managed products, and offers one public
 * method per product to buy it.
 */
using UnityEngine;

public class InAppPurchases : MonoBehaviour {
	// Use this for initialization
	void Start () {
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY"; //enter your public key here
		GoogleIAB.init(key);
		
		// These IDs must match the strings passed to purchaseProduct below.
		string[] managedProductIds = new string[] {"predictionpoint", "winningnumbers", "livetraining"};
		GoogleIAB.queryInventory( managedProductIds );                
	}

	public void buyPrediction(){
		GoogleIAB.purchaseProduct("predictionpoint");
	}

	public void buyWinning(){
		GoogleIAB.purchaseProduct("winningnumbers");
	}

	public void buyTraining(){
		GoogleIAB.purchaseProduct("livetraining");
	}

}
