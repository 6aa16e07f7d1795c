/*
 * Narrows each obstacle by a random amount when it starts, and destroys it once it is more than
 * five units behind the player.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

	public Vector2 velocity = new Vector2(-4, 0);
	public float range = 2;

	void Start () {
		// Random.Range(-0.5f, 0) returns a value from -0.5 to 0, so a width of 2 becomes somewhere
		// between 1.5 and 2.
		transform.localScale = new Vector3 (transform.localScale.x + Random.Range(-0.5f, 0), transform.localScale.y, transform.localScale.z);
	}

	// Update is called once per frame
	void Update () {
		if(transform.position.x + 5 < GameObject.FindWithTag("Player").transform.position.x){
			Destroy(this.gameObject);
		}
	}
}
