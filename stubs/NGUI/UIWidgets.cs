// Stands in for NGUI's widget classes (UIRect, UIPanel, UIWidget, UIBasicSprite, UISprite, UI2DSprite,
// UILabel, UIAtlas): they keep the values the game sets; nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	public UIRect parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				UIRect r = t.GetComponent<UIRect>();
				if (r != null)
					return r;
			}
			return null;
		}
	}
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;

	public override float alpha { get { return mAlpha; } set { mAlpha = value < 0f ? 0f : value > 1f ? 1f : value; } }

	public Vector2 clipOffset { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = new Color(1f, 1f, 1f, 1f);
	public int depth { get; set; }
	public int width = 100;
	public int height = 100;

	public override float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }

	public virtual Vector2 localSize { get { return new Vector2(width, height); } }

	/// <summary>
	/// Does nothing here or in the sprite classes below, whereas NGUI's version snaps the widget to
	/// whole pixels and sprites also take their image's size.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
	}
}

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = value < 0f ? 0f : value > 1f ? 1f : value; }
	}
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas { get; set; }
	public string spriteName { get; set; }

	public override void MakePixelPerfect()
	{
	}
}

public class UI2DSprite : UIBasicSprite
{
	public Sprite sprite2D { get; set; }

	public override void MakePixelPerfect()
	{
	}
}

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }
	public string overrtext { get { return text; } set { text = value; } }
	public Overflow overflowMethod { get; set; }
}

public class UIAtlas : MonoBehaviour
{
}
