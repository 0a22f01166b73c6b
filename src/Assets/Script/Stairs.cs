/*
 * Holds only public fields, a left-side flag and up and down button transforms, with no behaviour.
 */
using UnityEngine;

public class Stairs : MonoBehaviour {
	public bool isOnLeft;

	public Transform buttonUp;
	public Transform buttonDown;
}
