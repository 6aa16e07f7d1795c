using UnityEngine;

/// <summary>
/// Mutes the microphone while listening and, once a shout falls silent, plays back its last second.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MicroRepeater : MonoBehaviour {

	public float sensitivity = 100;
	public float loudness;
	private AudioSource audioS;
	public bool shouting;

	private int countStop;

	// Use this for initialization
	void Start () {
		audioS = GetComponent<AudioSource>();
		// With no microphone there is nothing to hear, so Update never runs.
		if (Microphone.devices.Length <= 0) {
			enabled = false;
			return;
		}

		// Records into a looping one-second clip at 44100 Hz.
		audioS.clip = Microphone.Start(Microphone.devices[0], true, 1, 44100);
		audioS.loop = true;

		audioS.mute = true;
		// Waits until the microphone has written samples, so playback starts with data in the
		// clip.
		while (!(Microphone.GetPosition(null) > 0)){}
		audioS.Play();
	}

	// Update is called once per frame
	void Update () {
		loudness = GetAveragedVolume() * sensitivity;

		// Above 15, the shout starts. That is an average sample of 0.15 at sensitivity 100.
		// Recording restarts so the clip holds the shout.
		if(!shouting && loudness > 15) {
			Debug.Log ("start1 "+audioS.clip.length);
			shouting = true;

			audioS.clip = Microphone.Start(Microphone.devices[0], true, 1, 44100);
			audioS.mute = true;
			audioS.loop = true;

			while (!(Microphone.GetPosition(null) > 0)){}
			audioS.Play();
			Debug.Log ("start2 "+audioS.clip.length);
		}
		if(shouting && loudness < 1) {
			countStop ++;
			// After more than 50 quiet frames, playback is unmuted and starts from the clip's
			// beginning.
			if(countStop > 50){
				shouting = false;
				Debug.Log ("stop");
				audioS.time = 0;
				audioS.mute = false;
				audioS.Play();

				countStop = 0;
			}
		}
	}

	
	// average absolute level of the current audio output
	float GetAveragedVolume()
	{ 
		float[] data = new float[256];
		float a = 0;
		audioS.GetOutputData(data,0);
		foreach(float s in data)
		{
			a += Mathf.Abs(s);
		}
		return a/256;
	}
}
