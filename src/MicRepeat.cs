using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class MicRepeat : MonoBehaviour
{



	// Mic input variables
	public float sensitivity = 100;
	public float loudness = 0;
	private AudioSource audioS;                    // Mic input is played back into the audio source.
	public bool shouting = false;
	AudioClip audioC;
	int countStop = 0;

	// Use this for initialization
	void Start()
	{
		
		audioS = GetComponent<AudioSource>();
		// With no microphone there is nothing to hear, so Update never runs.
		if (Microphone.devices.Length <= 0) {
			enabled = false;
			return;
		}
		// Loops a 1-second buffer at 44100 Hz from the first microphone.
		audioC = Microphone.Start(Microphone.devices[0], true, 1 ,44100);

	}



	// Update is called once per frame
	void Update()
	{
		// get data from default mic
		loudness = GetAveragedVolume() * sensitivity;
		Debug.Log("loud "+loudness);

		// Loudness is the mean absolute level of 256 samples times sensitivity: a mean of 0.2
		// gives 20, above the threshold of 15.
		if(!shouting && loudness > 15){
			audioS.Stop();
			Debug.Log("start1 "+audioC.length);
			shouting = true;
			// Restarting the microphone begins a fresh looping take.
			audioC = Microphone.Start(Microphone.devices[0], true, 1 ,44100);
			Debug.Log("start2 "+audioC.length);
		}
		if (shouting && loudness < 1) {
			// Louder frames do not reset this counter, so 51 quiet frames in total end the take
			// and play it back.
			countStop ++;
			if (countStop > 50) {
				
				shouting = false;
				Debug.Log ("stop");
				audioS.clip = audioC;
				audioS.mute = false;
				audioS.Play();
				countStop = 0;
			}
		}



	}

	float GetAveragedVolume()
	{
		// Reads the 256 samples the microphone wrote last.
		float[] data = new float[256];
		float a = 0;
		audioC.GetData(data, Mathf.Max(0, Microphone.GetPosition(null) - 256));
		foreach (float s in data)
		{
			a += Mathf.Abs(s);
		}
		return a / 256;
	}


}
