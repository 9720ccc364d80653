// Replacement for the NGUI widgets that the scripts use: their text and sprite names.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text { get; set; } = string.Empty;
}

public class UISprite : MonoBehaviour {
	public string spriteName { get; set; } = string.Empty;
}

public class UIImageButton : MonoBehaviour {
	public string normalSprite = string.Empty;
	public string hoverSprite = string.Empty;
	public string pressedSprite = string.Empty;
}

public class UIInput : MonoBehaviour {
	public UILabel label;

	// Setting the value writes the label's text.
	public string value {
		get { return label.text; }
		set { label.text = value; }
	}
}

public class TweenPosition : MonoBehaviour {
}
