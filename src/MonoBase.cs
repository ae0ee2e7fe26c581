/*
 * Empty virtual 2D trigger and collision callbacks, which subclasses override to react only to the
 * contacts they need.
 */
using UnityEngine;

public class MonoBase : MonoBehaviour {
	
	public virtual void OnTriggerEnter2D(Collider2D col) {
		
	}

	public virtual void OnTriggerExit2D(Collider2D col) {
		
	}
	
	public virtual void OnCollisionEnter2D(Collision2D col)
	{
		
	}
	
	public virtual void OnCollisionExit2D(Collision2D col)
	{
		
	}
}
