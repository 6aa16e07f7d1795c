/*
 * Spawns a copy of the rocks prefab every second, each 7.5 units further right than the last, and
 * shows the stored best score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Generate : MonoBehaviour {
	public GameObject rocks;
	/// <summary>
	/// Static so that GenerateBack reads the same count. Start resets it for each new scene.
	/// </summary>
	public static int numrock =0;
	// Use this for initialization
	void Start () {
		numrock = 0;
		InvokeRepeating ("CreateObstacle", 0, 1f);
		GameObject.Find ("MaxScoreText").GetComponent<Text> ().text = "Max Score - "+PlayerPrefs.GetInt("MaxScore",0);
	}

	void CreateObstacle(){
		Instantiate (rocks, rocks.transform.position + (numrock * 7.5f)*Vector3.right, rocks.transform.rotation);
		numrock ++;
	}
}
