using UnityEngine;

public class CakeDiss : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fires only when the local position equals these values exactly, then starts the talk
		// animation and removes the cake.
		if (transform.localPosition.Equals(new Vector3(0.026f,0.085f,0.44f))) {
			GameObject.Find ("talking").GetComponent<Animator> ().Play ("Talking");
			GameObject.Find ("talking").GetComponent<Animator> ().SetFloat ("Talk", 1f);
			Destroy(gameObject);
		}
	}
}
