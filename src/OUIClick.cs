/*
 * Click listener that stores a handler and an arbitrary object. When a click arrives it calls
 * EVT_Click with that object, and it does nothing if no handler is set. UI is only stored.
 */
using UnityEngine;

public class OUIClick : UIEventListener
{
	private TUI_Base mUI;

	private object mObject;

	private OnUIClickEvent mEVT_Click;

	public TUI_Base UI
	{
		get
		{
			return this.mUI;
		}
		set
		{
			this.SetUI(value);
		}
	}

	public object Object
	{
		get
		{
			return this.mObject;
		}
		set
		{
			this.SetObject(value);
		}
	}

	public OnUIClickEvent EVT_Click
	{
		get
		{
			return this.mEVT_Click;
		}
		set
		{
			this.SetEVT_Click(value);
		}
	}

	private void OnClick()
	{
		if (this.mEVT_Click != null)
		{
			this.mEVT_Click(this.mObject);
		}
	}

	private void SetUI(TUI_Base vUI)
	{
		this.mUI = vUI;
	}

	private void SetObject(object vObject)
	{
		this.mObject = vObject;
	}

	private void SetEVT_Click(OnUIClickEvent vEVT_Click)
	{
		this.mEVT_Click = vEVT_Click;
	}
}
