/*
 * Every five seconds, spawns the backdrop shifted right by the current rock count times 7.5; for
 * example, 10 rocks gives 75 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenerateBack : MonoBehaviour {
	public GameObject backObj;
	// Use this for initialization
	void Start () {
		InvokeRepeating ("CreateBack", 0, 5f);
	}

	void CreateBack(){
		Instantiate (backObj, backObj.transform.position + (Generate.numrock * 7.5f)*Vector3.right, backObj.transform.rotation);
	}
}
