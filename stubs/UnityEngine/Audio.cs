// Stand-in for the Unity engine's audio: one microphone fed by the host, clips of mono float samples,
// sources played on frame time (unscaled) and summed into the speaker's output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float[] data;
		public int channels, frequency;

		public int samples { get { return data.Length; } }
		public float length { get { return (float)data.Length / frequency; } }

		/// <summary>
		/// stream is ignored and the data holds lengthSamples floats whatever channels is, where
		/// Unity's clip holds lengthSamples samples for each channel.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, data = new float[lengthSamples], channels = channels, frequency = frequency };
		}

		public bool GetData(float[] buffer, int offsetSamples)
		{
			for (int i = 0; i < buffer.Length; i++) {
				buffer[i] = data[(offsetSamples + i) % data.Length];
			}
			return true;
		}

		public bool SetData(float[] buffer, int offsetSamples)
		{
			for (int i = 0; i < buffer.Length; i++) {
				data[(offsetSamples + i) % data.Length] = buffer[i];
			}
			return true;
		}
	}

	// Records the host's input in order, frequency/60 samples at once and as many each frame.
	public static class Microphone
	{
		private static AudioClip recording;
		private static bool looping;
		private static int position;
		internal static int read;

		public static string[] devices { get { return Engine.micInput == null ? new string[0] : new[] { "Microphone" }; } }

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			if (Engine.micInput == null) {
				return null;
			}
			recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
			looping = loop;
			position = 0;
			Record();
			return recording;
		}

		public static void End(string deviceName)
		{
			recording = null;
		}

		public static int GetPosition(string deviceName) { return position; }

		// Zero for both means any rate.
		public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq)
		{
			minFreq = maxFreq = 0;
		}

		internal static void Record()
		{
			for (int i = 0; recording != null && i < recording.frequency / 60; i++) {
				if (position == recording.samples) {
					if (!looping) {
						recording = null;
						return;
					}
					position = 0;
				}
				recording.data[position++] = read < Engine.micInput.Length ? Engine.micInput[read] : 0;
				read++;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		private const int FrameSamples = Engine.SampleRate / 60;
		private AudioClip playing;
		private List<float[]> oneShots = new List<float[]>();
		private List<int> oneShotPositions = new List<int>();
		private float[] output = new float[4096];
		public bool isPlaying, loop, mute, playOnAwake;
		public float time, volume = 1, pitch = 1;

		public AudioClip clip {
			get { return playing; }
			set {
				playing = value;
				Stop();
			}
		}

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine(gameObject.name + " plays " + playing);
		}

		public void Stop()
		{
			isPlaying = false;
			time = 0;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			oneShots.Add(oneShot.data);
			oneShotPositions.Add(0);
			Console.WriteLine(gameObject.name + " plays " + oneShot + " once");
		}

		// The last data.Length samples it played, times volume, before mute.
		public void GetOutputData(float[] data, int channel)
		{
			// channel is ignored here; Unity returns the samples of the channel asked for.
			Array.Copy(output, output.Length - data.Length, data, 0, data.Length);
		}

		internal override void Wake()
		{
			if (enabled && playOnAwake) {
				Play();
			}
		}

		internal override void OnEnabled() { Wake(); }

		internal static void Step()
		{
			Microphone.Record();
			float[] mix = new float[FrameSamples];
			foreach (AudioSource s in Engine.Active<AudioSource>()) {
				if (s.enabled) {
					s.Advance(mix);
				}
			}
			Engine.speaker.AddRange(mix);
		}

		private void Advance(float[] mix)
		{
			float[] frame = new float[FrameSamples];
			if (isPlaying && playing != null) {
				for (int k = 0; k < FrameSamples; k++) {
					int index = (int)((time + (float)k / Engine.SampleRate * pitch) * playing.frequency);
					if (index >= playing.samples && !loop) {
						break;
					}
					frame[k] = playing.data[index % playing.samples] * volume;
				}
				time += (float)FrameSamples / Engine.SampleRate * pitch;
				if (time >= playing.length) {
					if (loop) {
						time %= playing.length;
					} else {
						Stop();
					}
				}
			}
			for (int i = oneShots.Count - 1; i >= 0; i--) {
				for (int k = 0; k < FrameSamples && oneShotPositions[i] + k < oneShots[i].Length; k++) {
					frame[k] += oneShots[i][oneShotPositions[i] + k] * volume;
				}
				oneShotPositions[i] += FrameSamples;
				if (oneShotPositions[i] >= oneShots[i].Length) {
					oneShots.RemoveAt(i);
					oneShotPositions.RemoveAt(i);
				}
			}
			Array.Copy(output, FrameSamples, output, 0, output.Length - FrameSamples);
			Array.Copy(frame, 0, output, output.Length - FrameSamples, FrameSamples);
			for (int k = 0; !mute && k < FrameSamples; k++) {
				mix[k] += frame[k];
			}
		}
	}
}
