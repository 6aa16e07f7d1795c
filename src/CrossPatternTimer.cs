/*
 * Fades every child Image out, then switches off the CrossToggle toggle, resets the image to
 * opaque, and deactivates both this object and this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrossPatternTimer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Image[] images = gameObject.GetComponentsInChildren<Image>  ();
		foreach (Image image in images) {
			// Loses 1/5 alpha per second, so going from 1 to 0 takes five seconds.
			image.color = new Color (255,255,255,image.color.a - Time.deltaTime/5f);
			if (image.color.a <= 0) {
				GameObject.Find ("CrossToggle").GetComponent<Toggle> ().isOn = false;
				image.color = new Color (255,255,255,1f);
				gameObject.SetActive (false);
				this.enabled = false;
			}
		}
	}
	void Hide(){
	}
}
