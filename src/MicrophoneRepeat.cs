/*
 * Records microphone audio into a looping one-second clip, multiplies every sample by power each
 * frame, and writes the result into the clip that audioSource is playing. Start must run first
 * because Update uses the buffers it creates.
 */
using UnityEngine;

[System.Serializable]
public class MicrophoneRepeat : MonoBehaviour {

	public AudioSource audioSource;
	public float power;
	private float[] samples;
	private AudioClip audioClip;

	public float timer = -1;

	// Use this for initialization
	public virtual void Start () {
		audioClip = Microphone.Start( string.Empty, true, 1, 44100);
		audioSource.clip = AudioClip.Create( string.Empty, 44100, 1, 44100, false);
		
		audioSource.Play();
		samples = new float[ audioClip.samples * audioClip.channels ];
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Each frame copies the whole one-second buffer from offset 0, not just the newly recorded
		// samples.
		audioClip.GetData( samples, 0 );
		for ( int i = 0; i < samples.Length; i++ ) {
			// For example, power 0.5 halves each sample's amplitude and power 0 silences playback.
			samples[i] = samples[i] * power;
		}
		
		audioSource.clip.SetData( samples, 0 );
	}
}
