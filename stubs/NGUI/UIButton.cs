// Stands in for NGUI's input side: UIWidgetContainer, UIButtonColor, UIButton, UIGrid, UIScrollView,
// UIDragScrollView and UICamera. Clicks arrive as the OnClick message (the player sends it).
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	bool isEnabled
	{
		get
		{
			if (!enabled)
				return false;
			Collider col = GetComponent<Collider>();
			if (col != null && col.enabled)
				return true;
			Collider2D col2 = GetComponent<Collider2D>();
			if (col2 != null)
				return col2.enabled;
			return col == null;
		}
	}

	void OnClick()
	{
		if (isEnabled)
			EventDelegate.Execute(onClick);
	}
}

public class UIGrid : UIWidgetContainer
{
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;

	void Start()
	{
		enabled = false;
	}
}

public class UIScrollView : MonoBehaviour
{
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	Vector3 moved;

	public void MoveRelative(Vector3 relative)
	{
		moved += relative;
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null)
			p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
	}

	// The project's own addition: moves the view to that offset from where it started, so
	// _MoveRelative(Vector2.zero) is the hub's reset move and the stage map scrolls back with it.
	public void _MoveRelative(Vector3 offset)
	{
		MoveRelative(offset - moved);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public class UICamera : MonoBehaviour
{
	public enum EventType { World_3D, UI_3D, World_2D, UI_2D }

	public EventType eventType = EventType.UI_3D;

	public static UICamera eventHandler
	{
		get
		{
			UICamera cam = Object.FindObjectOfType<UICamera>();
			if (cam == null)
			{
				GameObject go = new GameObject("UICamera");
				go.AddComponent<Camera>();
				cam = go.AddComponent<UICamera>();
			}
			return cam;
		}
	}

	public static Camera mainCamera
	{
		get
		{
			UICamera ui = eventHandler;
			Camera cam = ui.GetComponent<Camera>();
			return cam != null ? cam : ui.gameObject.AddComponent<Camera>();
		}
	}
}
