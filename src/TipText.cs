using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hides its object after disableTimer seconds.
/// </summary>
public class TipText : MonoBehaviour {
	private float timer;
	public float disableTimer = 1f;

	// Use this for initialization
	void Start () {
		timer = disableTimer;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (timer <= 0) {
			// Reset so the full delay runs again when reactivated.
			timer = disableTimer;
			this.gameObject.SetActive (false);
		}
	}
}
