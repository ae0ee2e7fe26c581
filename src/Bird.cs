/*
 * Plays the bird's destruction: spawns a pooled BirdDestroy effect at its position, shakes the
 * camera and swaps its sprite.
 */
using UnityEngine;
using Rooster;

public class Bird : SingletonGame<Bird> {

	public tk2dSprite BirdSprite;

	public void Action(){
		PoolUtils.Spawn("BirdDestroy", transform.position, Quaternion.identity);
		SingletonGame<CameraManager>.Instance.ShakeCamera(0.4f);
		this.BirdSprite.SetSprite("bird/1");
	}
}
