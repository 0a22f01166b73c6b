/*
 * Gives a public method that deactivates the GameObject this component is attached to.
 */
using UnityEngine;

public class SelfDisable : MonoBehaviour {

	public void DisableMe() 
	{
        gameObject.SetActive(false);
	}
}
