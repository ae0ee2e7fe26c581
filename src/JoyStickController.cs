using UnityEngine;
using System;

/// <summary>
/// Movement code subscribes to the OnAction fields; any of them can be replaced or cleared by
/// assigning to it.
/// </summary>
public class JoyStickController : Rooster.SingletonGame<JoyStickController> {
	
	/// <summary>
	/// The up control
	/// </summary>
	public tk2dButton buttonUp;

	/// <summary>
	/// The down control
	/// </summary>
	public tk2dButton buttonDown;

	/// <summary>
	/// The left control
	/// </summary>
	public tk2dButton buttonLeft;

	/// <summary>
	/// The right control
	/// </summary>
	public tk2dButton buttonRight;

	/// <summary>
	/// The fire control
	/// </summary>
	public tk2dButton buttonFire;
	
	/// <summary>
	/// Action when press control up
	/// </summary>
	public Action OnActionUp;
	
	/// <summary>
	/// Action when press control down
	/// </summary>
	public Action OnActionDown;
	
	/// <summary>
	/// Action when press control Left
	/// </summary>
	public Action OnActionLeft;

	/// <summary>
	/// Action when press control Right
	/// </summary>
	public Action OnActionRight;

	/// <summary>
	/// Action when press control Fire
	/// </summary>
	public Action OnActionFire;
    
	/// <summary>
	/// Determines if button on joystick is ative
	/// </summary>
	bool IsActive = false;	
	
	void Start () 
	{
		buttonUp.ButtonDownEvent += this.OnClickUp;
		buttonDown.ButtonDownEvent += this.OnClickDown;
		buttonLeft.ButtonDownEvent += this.OnClickLeft;
		buttonRight.ButtonDownEvent += this.OnClickRight;
		buttonFire.ButtonDownEvent += this.OnClickFire;
		// Presses are ignored until the button events are wired here, and StopJoyStick can switch
		// them off again later.
		IsActive = true;
	}
	
	private void OnClickRight (tk2dButton source)
	{
		// While the joystick is stopped, presses are dropped rather than queued, so nothing fires
		// when it resumes.
		if(!IsActive){
			return;
		}
		// No handler may be attached yet, so a null check guards each invoke.
		if(OnActionRight != null){
			OnActionRight();
		}
	}

	private void OnClickLeft (tk2dButton source)
	{
		if(!IsActive){
			return;
		}
		if(OnActionLeft != null){
			OnActionLeft();
		}
	}

	private void OnClickDown (tk2dButton source)
	{
		if(!IsActive){
			return;
		}
		if(OnActionDown != null){
			OnActionDown();
		}
	}

	private void OnClickUp (tk2dButton source)
	{
		if(!IsActive){
			return;
		}
		if(OnActionUp != null){
			OnActionUp();
		}
	}
	
	private void OnClickFire (tk2dButton source)
	{
		if(!IsActive){
			return;
		}
		if(OnActionFire != null){
			OnActionFire();
		}
	}
	
	//Block moveing control ----------
	public void StopJoyStick(){
		IsActive = false;		
	}

	public void PlayJoyStick(){
		IsActive = true;
	}
    //----------------------------------
}
