/*
 * Moves the player right at a steady speed, and a touch makes one jump until the body next
 * collides with something. Each jump adds a point to the static score shown on screen. Falling
 * below y = -2 saves any new best score and reloads the scene. Pause freezes or resumes game time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {

	public Vector2 jumpForce = new Vector2(0, 100);
	
	/// <summary>
	/// Static, so it survives the scene reload; Die and Reinit must reset it.
	/// </summary>
	public static int score = 0;
	private bool jumping;

	private Text scoreT;

	void Start () {
		scoreT = GameObject.Find ("ScoreText").GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (5 * Time.deltaTime, 0, 0);
		if (Input.touchCount > 0 && !jumping) {
			// Zeroing the velocity first makes every jump start from rest, whatever the body's
			// previous speed was.
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			GetComponent<Rigidbody2D>().AddForce(jumpForce);

			jumping = true;

			score ++;

			scoreT.text = "Score - "+score;
		}
		if (transform.position.y < -2) {
			Die();
		}
	}

	void OnCollisionEnter2D (Collision2D other){
		// Any collision re-arms the jump, not only landing on the ground.
		jumping = false;

	}

	void Die () {
		if(PlayerPrefs.GetInt("MaxScore", 0) < score){
			PlayerPrefs.SetInt("MaxScore", score);
		}
		score = 0;
		// Reloading restarts the run, and only the static score and PlayerPrefs carry over.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Reinit () {
		score = 0;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Pause (bool pause) {
		if(pause){
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
			Input.ResetInputAxes();
		}
	}
}
