/*
 * Grows a loading bar each frame, shows its percent and hides the bar once it is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar: MonoBehaviour {

	public Image bar_body;
	public Image bar_slider;
	public Text loading_Percent;


	public int level_index;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Progress acts as a rate, not as the fill: at progress 1 with 0.02 s frames, the bar
		// gains 0.02 per frame.
		bar_slider.fillAmount = bar_slider.fillAmount + (Application.GetStreamProgressForLevel (level_index) * Time.deltaTime);

		float percentage = (bar_slider.fillAmount * 100);

		loading_Percent.text =  percentage.ToString("F0") + " %";

		// Image clamps fillAmount to 1, so this equality is reached.
		if (bar_slider.fillAmount == 1) 
		{
			bar_slider.gameObject.SetActive (false);
			bar_body.gameObject.SetActive (false);
		}
	}
}
