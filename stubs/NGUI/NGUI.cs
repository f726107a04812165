// Stand-in for the NGUI interface library: the widgets' values and the tap messages the game uses.
// A tap is NGUI's messages sent to the tapped object: OnClick, or OnPress(true) and OnPress(false).
using System;
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go) { return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>(); }

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}

	void OnPress(bool pressed)
	{
		if (onPress != null)
			onPress(gameObject, pressed);
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	float value;

	public float sliderValue
	{
		get { return value; }
		set { this.value = Math.Clamp(value, 0f, 1f); }
	}
}

public class UISprite : MonoBehaviour
{
}
