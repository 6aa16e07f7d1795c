using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class MicSaver : MonoBehaviour
{


	// Mic input variables
	private int minFreq;                            // Minimum frequency of the currently used device.
	private int maxFreq;
	private float recTime = 0;
	private bool count = false;

	// Mic playback variables
	public GameObject ducha;
	public GameObject tarta;
	private AudioSource goAudioSource;              // Audio source for the microphone input.
	public AudioClip shower;
	public AudioClip bite;
	// Use this for initialization
	void Start()
	{
		// Get the audio source
		goAudioSource = GetComponent<AudioSource>();
		// Check for at least one microphone
		if (Microphone.devices.Length <= 0)
		{
			Debug.LogWarning("Microphone not connected!");
		}
		else // At least one microphone is present
		{
			// Get the minimum and maximum frequencies of the device
			Microphone.GetDeviceCaps(null, out minFreq, out maxFreq);

			// Both zero means the device accepts any rate, so 44100 is used.
			if (minFreq == 0 && maxFreq == 0)
			{
				// These are the normal values the Unity devs use in their examples regardless of the platform
				maxFreq = 44100;
			}
		}
	}
	/// <summary>
	/// Recording ends before playback so the clip is no longer being written while it plays.
	/// </summary>
	public void PlayMic(){
		count = false;
		GameObject.Find ("talking").GetComponent<Animator> ().SetFloat("Talk", 0);
		GameObject.Find ("talking").GetComponent<Animator> ().enabled = true;
		Microphone.End(null);
		goAudioSource.Play ();
	}
	public void RecordMic(){
		count = true;
		GameObject.Find ("talking").GetComponent<Animator> ().SetFloat("Talk", 1f);
		// Records into a looping 20-second clip at the device maximum rate.
		goAudioSource.clip = Microphone.Start (null, true, 20, maxFreq);


	}
	public void ChangePitch(float change){
		goAudioSource.pitch = change;
	}

	// Update is called once per frame
	void Update()
	{
		// recTime grows only while recording and holds its length once PlayMic clears count.
		if(count){
			recTime += Time.deltaTime;
		}
		// Two seconds past the recorded length, the timer resets and Talk returns to 1.
		if(goAudioSource.time >= recTime+2){
			recTime = 0;
			GameObject.Find ("talking").GetComponent<Animator> ().SetFloat("Talk", 1f);
		}

	}

	public void Eat(){
		// The bite sound plays half a second after the eat animation starts.
		Invoke ("Bitting", .5f);
		GameObject.Find ("talking").GetComponent<Animator> ().SetFloat("Talk", 0f);
		GameObject.Find ("talking").GetComponent<Animator> ().Play ("Eat");
		GameObject cake = Instantiate (tarta);
		// The cake is parented to the armature; CakeDiss removes it when it reaches its end
		// position.
		cake.transform.parent = GameObject.Find("Armature").transform;

	}
	public void Ducha(){
		goAudioSource.PlayOneShot (shower);
		GameObject showerObject = Instantiate (ducha);
		showerObject.transform.parent = GameObject.Find("Armature").transform;
		// Places the shower at a fixed pose under the armature, turned 180 degrees about Y.
		showerObject.transform.localPosition = new Vector3 (0f, -0.243f, 1.225f);
		showerObject.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));

	}
	void Bitting(){
		goAudioSource.PlayOneShot (bite);
	}

}
