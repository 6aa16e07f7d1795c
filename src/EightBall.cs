/*
 * Runs a question-and-answer cycle on a text object. Adivine turns up a background sound, enables
 * the text's audio, shows "..." and calls Work five seconds later. Work stops that audio, plays a
 * completion sound, shows one of nine random answers, starts a fade-in and re-enables the
 * new-question button. NewQ silences the background, disables that button, shows the prompt and
 * clears the questioning flag on a MicrophoneInput component on the same object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EightBall : MonoBehaviour {
	public GameObject eigthText;
	public AudioClip doneSound;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Adivine(){
		GameObject.Find ("New Sprite").GetComponent<AudioSource>().volume = 0.67f;
		eigthText.GetComponent<AudioSource>().enabled = true;
		eigthText.GetComponent<TextMesh> ().text = "...";
		// Invoke finds the method by its name, so Work must keep that exact name.
		Invoke ("Work", 5f);
	}
	public void NewQ(){
		GameObject.Find ("New Sprite").GetComponent<AudioSource>().volume = 0f;
		GameObject.Find ("NewQBut").GetComponent<Button>().interactable =false;
		eigthText.GetComponent<TextMesh> ().text = "Make a\nquestion";
		GetComponent<MicrophoneInput>().questioning = false;
	}
	void Work(){
		StartCoroutine ("FadeInCR");
		eigthText.GetComponent<AudioSource>().enabled = false;
		GameObject.Find ("Main Camera").GetComponent<AudioSource>().PlayOneShot(doneSound);
		// The int overload leaves out the upper bound, so the value runs from 1 to 9 and the
		// default branch is taken only for 9.
		switch(Random.Range(1, 10)){
		case 1: eigthText.GetComponent<TextMesh> ().text = "Go for it";break;
		case 2: eigthText.GetComponent<TextMesh> ().text = "Don't\ncount on it";break;
		case 3: eigthText.GetComponent<TextMesh> ().text = "Never";break;
		case 4: eigthText.GetComponent<TextMesh> ().text = "It's a\nfact";break;
		case 5: eigthText.GetComponent<TextMesh> ().text = "No one\nknows";break;
		case 6: eigthText.GetComponent<TextMesh> ().text = "Sure";break;
		case 7: eigthText.GetComponent<TextMesh> ().text = "It's True!";break;
		case 8: eigthText.GetComponent<TextMesh> ().text = "Not a chance";break;
		default: eigthText.GetComponent<TextMesh> ().text = "It's\nfalse";break;
		}
		GameObject.Find ("NewQBut").GetComponent<Button>().interactable =true;
	}
	public IEnumerator FadeInCR(){
		float duration = 4f;
		float currentTime = 0;
		while (currentTime < duration) {
			// Alpha rises linearly with elapsed time; for example, 2 of the 4 seconds gives 0.5.
			float alpha = Mathf.Lerp(0f, 1f, currentTime/duration);
			eigthText.GetComponent<TextMesh>().color = new Color(eigthText.GetComponent<TextMesh>().color.r,
				                                                     eigthText.GetComponent<TextMesh>().color.g,
				                                                     eigthText.GetComponent<TextMesh>().color.b, alpha);
			currentTime += Time.deltaTime;
			yield return null;
		}
	}
}
