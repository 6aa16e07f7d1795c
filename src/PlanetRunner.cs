/*
 * Launches the object's 2D rigidbody at a fixed velocity and destroys the object once it is more
 * than five units behind the player.
 */
using UnityEngine;

public class PlanetRunner : MonoBehaviour {

	public Vector2 velocity = new Vector2(10, 0);

	void Start () {
		GetComponent<Rigidbody2D>().velocity = velocity;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.x + 5 < GameObject.FindWithTag("Player").transform.position.x){
			Destroy(this.gameObject);
		}
	}
}
