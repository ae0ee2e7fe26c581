// Stand-in for 2D Toolkit (tk2d): a sprite that keeps the name it shows, and a button that the host presses.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string CurrentSpriteName { get; private set; }

	public void SetSprite(string name) { CurrentSpriteName = name; }
}

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);

	public event ButtonHandlerDelegate ButtonDownEvent;

	// The host's touch on the button.
	public void Press()
	{
		if (ButtonDownEvent != null) ButtonDownEvent(this);
	}
}
