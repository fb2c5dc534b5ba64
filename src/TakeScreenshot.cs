/*
 * Component with an empty Start method and no other behavior.
 */
using UnityEngine;

public class TakeScreenshot : MonoBehaviour {
	void Start () {
		
	}
}
