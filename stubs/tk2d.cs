// Stand-in for the 2D Toolkit (tk2d) sprite and UI plug-in: sprites are only their colour, and a
// button's press is raised by the host.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = new Color(1, 1, 1, 1);
}

public class tk2dClippedSprite : tk2dSprite {
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dButton : MonoBehaviour {
	public delegate void ButtonHandlerDelegate (tk2dButton source);

	public event ButtonHandlerDelegate ButtonPressedEvent;

	// The host's touch on this button; a disabled button takes none.
	public void Press () {
		if(enabled && ButtonPressedEvent != null)
			ButtonPressedEvent(this);
	}
}

public class tk2dUIManager : MonoBehaviour {
	public static tk2dUIManager Instance;

	void Awake () {
		Instance = this;
	}
}
