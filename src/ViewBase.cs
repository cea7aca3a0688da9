/*
 * Delays a view's readiness by a set number of frames, then turns on culling layer 0 of the
 * CameraMain camera; Show and Hide toggle the object.
 */
using UnityEngine;

public class ViewBase : MonoBehaviour
{
	protected int initCycles;
	protected int cyclesCompleted;
	protected bool ready = false;

	public ViewBase(int initCycles)
	{
		this.initCycles = initCycles;
	}

	protected void ResetCycles(int initCycles)
	{
		this.initCycles = initCycles;
		// Restarts the count so that Update runs the camera step again.
		cyclesCompleted = 0;
		ready = false;
	}

	protected virtual void Update()
	{
		// If initCycles is zero or below, this block never runs and ready stays false.
		if (cyclesCompleted < this.initCycles)
		{
			cyclesCompleted++;
			if (cyclesCompleted == this.initCycles)
			{
				GameObject obj = GameObject.Find("CameraMain");
				if (obj != null)
				{
					Camera cMain = obj.GetComponent<Camera>();
					cMain.cullingMask |= 1;
				}
			}
			if(cyclesCompleted >= this.initCycles)
			{
				ready = true;
			}
		}
	}

	public virtual void Show()
	{
		this.gameObject.SetActive(true);
		SceneMgr.HideCurtain();
	}

	public virtual void Hide()
	{
		this.gameObject.SetActive(false);
	}
}
