// Stand-in for the NGUI package (global namespace, as the package has it): the widget, panel, tween
// and event members the game's scripts use. Layout and drawing are the renderer's and are not
// rebuilt: anchors, sizes, colours and tweens are held as values.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public int absolute;
	}

	public AnchorPoint topAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public float alpha = 1;

	/// <summary>The nearest UIRect above this one.</summary>
	public UIRect parent
	{
		get { return transform.parent == null ? null : transform.parent.GetComponentInParent<UIRect>(); }
	}

	// Moving the widget to its anchors is the renderer's layout.
	public void UpdateAnchors()
	{
	}
}

public class UIWidget : UIRect
{
	public int width;
	public int depth;
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1;

	// Sizing to the sprite's pixels is the renderer's layout.
	public void MakePixelPerfect()
	{
	}
}

public class UIPanel : UIRect
{
	public int depth;
	public int startingRenderQueue;
}

public class UITweener : MonoBehaviour
{
	public bool playingForward;

	public void ResetToBeginning()
	{
		playingForward = false;
	}

	public void PlayForward()
	{
		enabled = true;
		playingForward = true;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1;
	public float to = 1;
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
}

/// <summary>NGUI sends OnClick to the object under a click; the listener hands it to onClick.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}
}

public static class NGUITools
{
	/// <summary>Instantiates the prefab under the parent, at its local origin.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
}
