// Plain billing stand-in for Prime31's Google Play plug-in: it prints what was asked and answers
// unpaid, so no purchase completes.
using System;

namespace Prime31 {
	public class MonoBehaviourGUI : UnityEngine.MonoBehaviour {
	}
}

public static class GoogleIAB {
	public static void init(string publicKey) {
		Console.WriteLine("[billing] init " + publicKey);
	}

	public static void queryInventory(string[] skus) {
		Console.WriteLine("[billing] query " + string.Join(", ", skus));
	}

	public static void purchaseProduct(string sku) {
		Console.WriteLine("[billing] purchase " + sku + ": not paid");
	}
}
