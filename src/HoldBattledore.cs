/*
 * Stores the racket sprite's local position and rotation at start and writes them back every
 * frame, undoing any change made to them relative to the parent.
 */
using UnityEngine;

public class HoldBattledore : MonoBehaviour {
	
	public tk2dSprite Battledore;
	Vector3 LocalPosition;
	Quaternion LocalRotation;
	
	void Start () {
		LocalPosition = Battledore.transform.localPosition;
		LocalRotation = Battledore.transform.localRotation;
	}
	
	void Update () {
		Battledore.transform.localPosition = LocalPosition;
		Battledore.transform.localRotation = LocalRotation;
	}
}
