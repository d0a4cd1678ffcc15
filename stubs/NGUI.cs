// A small working replacement of the NGUI members that src/ calls: label text, sprite name, scroll bar value,
// and NGUITools' activation of a GameObject.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}
}
