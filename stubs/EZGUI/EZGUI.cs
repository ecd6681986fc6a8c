// Stand-in for the EZ GUI controls the game uses (UIManager, POINTER_INFO, UIButton, UIStateToggleBtn,
// SpriteText, PackedSprite, UIPanel, UIPanelManager): written from the scripts' calls, doing the
// pointer tracking, clicks, toggle states, texts, animations and panel switching for real.
using System.Collections.Generic;
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, DRAG }

	public INPUT_EVENT evt;
	/// <summary>Screen position of the pointer.</summary>
	public Vector3 origPos;
	/// <summary>The raycast hit under the pointer; transform is null when nothing was hit.</summary>
	public RaycastHit hitInfo;
}

/// <summary>Hands every listener one POINTER_INFO a frame, and clicks the control under a TAP.</summary>
public class UIManager : MonoBehaviour
{
	public delegate void PointerInfoDelegate(POINTER_INFO ptr);

	/// <summary>Farthest a pointer may move, in pixels, between press and release for a TAP.</summary>
	const float DragThreshold = 8f;

	readonly List<PointerInfoDelegate> _listeners = new List<PointerInfoDelegate>();
	Vector3 _pressPos;
	Vector3 _lastPos;

	public void AddMouseTouchPtrListener(PointerInfoDelegate del)
	{
		_listeners.Add(del);
	}

	void Update()
	{
		POINTER_INFO ptr = new POINTER_INFO();
		Vector3 pos = Input.mousePosition;
		if (Input.GetMouseButtonDown(0)) {
			ptr.evt = POINTER_INFO.INPUT_EVENT.PRESS;
			_pressPos = pos;
		} else if (Input.GetMouseButtonUp(0)) {
			ptr.evt = Vector3.Distance(pos, _pressPos) <= DragThreshold ? POINTER_INFO.INPUT_EVENT.TAP : POINTER_INFO.INPUT_EVENT.RELEASE;
		} else if (Input.GetMouseButton(0) && pos != _lastPos) {
			ptr.evt = POINTER_INFO.INPUT_EVENT.DRAG;
		} else {
			ptr.evt = POINTER_INFO.INPUT_EVENT.NO_CHANGE;
		}
		_lastPos = pos;
		ptr.origPos = pos;
		Camera cam = Camera.main;
		List<RaycastHit> hits = cam == null ? new List<RaycastHit>() : Physics.RaycastAll(cam.ScreenPointToRay(pos), -1);
		if (hits.Count > 0) ptr.hitInfo = hits[0];

		foreach (PointerInfoDelegate del in _listeners.ToArray()) del(ptr);

		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;
		foreach (RaycastHit hit in hits) {
			UIButton btn = hit.transform.gameObject.GetComponent<UIButton>();
			if (btn != null && btn.controlIsEnabled && btn.IsShown()) {
				btn.Click();
				return;
			}
		}
	}
}

/// <summary>On a click calls methodToInvoke on scriptWithMethodToInvoke, whatever its access.</summary>
public class UIButton : MonoBehaviour
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public bool controlIsEnabled = true;
	/// <summary>Panels this control brings in or dismisses when clicked, as the scene sets them.</summary>
	public UIPanel panelToBringIn;
	public UIPanel panelToDismiss;
	bool _hidden;

	public void Hide(bool tf) { _hidden = tf; }
	public bool IsHidden() { return _hidden; }

	/// <summary>Not hidden, and no panel above it dismissed.</summary>
	public bool IsShown()
	{
		if (_hidden) return false;
		for (Transform t = transform; t != null; t = t.parent) {
			UIPanel panel = t.GetComponent<UIPanel>();
			if (panel != null && !panel.shown) return false;
		}
		return true;
	}

	public virtual void Click()
	{
		if (panelToBringIn != null) panelToBringIn.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		if (panelToDismiss != null) panelToDismiss.StartTransition(UIPanelManager.SHOW_MODE.DismissForward);
		if (scriptWithMethodToInvoke != null && methodToInvoke != "") Engine.Call(scriptWithMethodToInvoke, methodToInvoke);
	}
}

/// <summary>A button with named states; a click steps to the next state (wrapping) before the call.</summary>
public class UIStateToggleBtn : UIButton
{
	public string[] states = new string[] { "State 0" };
	int _state;

	public int StateNum { get { return _state; } }
	public string StateName { get { return states[_state]; } }

	public void SetToggleState(string stateName)
	{
		int idx = System.Array.IndexOf(states, stateName);
		if (idx >= 0) _state = idx;
	}

	public override void Click()
	{
		_state = (_state + 1) % states.Length;
		base.Click();
	}
}

public class SpriteText : MonoBehaviour
{
	public string Text { get; set; } = "";
}

public class PackedSprite : MonoBehaviour
{
	/// <summary>The animation last played.</summary>
	public string currentAnim = "";

	public void PlayAnim(string name) { currentAnim = name; }
}

public class UIPanel : MonoBehaviour
{
	public bool shown = true;

	public void StartTransition(UIPanelManager.SHOW_MODE mode)
	{
		shown = mode == UIPanelManager.SHOW_MODE.BringInForward || mode == UIPanelManager.SHOW_MODE.BringInBack;
	}
}

/// <summary>Shows one of the panels among its children at a time.</summary>
public class UIPanelManager : MonoBehaviour
{
	public enum SHOW_MODE { BringInForward, BringInBack, DismissForward, DismissBack }

	public void BringIn(string panelName)
	{
		foreach (Transform child in transform.children) {
			UIPanel panel = child.GetComponent<UIPanel>();
			if (panel != null) panel.shown = child.name == panelName;
		}
	}
}
