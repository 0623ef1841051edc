// Stand-in for NGUI, outside code that can't be had here: the widgets, the event listener and the
// tweener that the menu uses. The host taps a widget by sending it OnPress and OnClick.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onHover;
	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}

	void OnClick() { onClick?.Invoke(gameObject); }
	void OnHover(bool isOver) { onHover?.Invoke(gameObject, isOver); }
	void OnPress(bool isPressed) { onPress?.Invoke(gameObject, isPressed); }
}

/// <summary>
/// Sends functionName to target when clicked, as wired in the scene.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick() { target.SendMessage(functionName); }
}

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1);
	public int width = 100, height = 100;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
}

public class UITexture : UIWidget
{
	public Texture2D mainTexture;
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() { transform.localPosition = Vector3.zero; }
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

/// <summary>
/// Runs its factor from 0 to 1 over duration while enabled, then disables itself.
/// </summary>
public class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float tweenFactor;

	public void ResetToBeginning() { tweenFactor = 0; }
	public void PlayForward() { enabled = true; }

	void Update()
	{
		tweenFactor = System.Math.Min(1, tweenFactor + Time.deltaTime / duration);
		enabled = tweenFactor < 1;
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
