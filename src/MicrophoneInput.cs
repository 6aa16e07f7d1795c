using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class MicrophoneInput : MonoBehaviour {

	public float sensitivity = 100;
	public float loudness;
	private AudioSource audioS;
	public bool shouting;

	public bool questioning;

	public GameObject smoke;

	private int countStop;

	// Use this for initialization
	void Start () {
		audioS = GetComponent<AudioSource>();
		// With no microphone there is nothing to hear, so Update never runs.
		if (Microphone.devices.Length <= 0) {
			enabled = false;
			return;
		}

		audioS.clip = Microphone.Start(Microphone.devices[0], true, 1, 44100);
		audioS.loop = true;

		audioS.mute = true;
		while (!(Microphone.GetPosition(null) > 0)){}
		audioS.Play();
	}

	// Update is called once per frame
	void Update () {
		loudness = GetAveragedVolume() * sensitivity;

		// Nothing in this class resets questioning to false, so after one answer it ignores sound.
		if(!questioning && !shouting && loudness > 15) {
			smoke.SetActive(false);
			shouting = true;
		}
		if(!questioning && shouting && loudness < 1) {
			countStop ++;
			// More than 50 quiet frames end the shout.
			if(countStop > 50){
				shouting = false;
				questioning = true;
				smoke.SetActive(true);

				// Requires an EightBall component on this same object.
				GetComponent<EightBall>().Adivine();

				countStop = 0;
			}
		}
	}
	
	// average absolute level of the current audio output
	float GetAveragedVolume()
	{ 
		// For example, summed magnitudes of 38.4 give 0.15, which scales to 15 at sensitivity 100.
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
