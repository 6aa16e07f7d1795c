// The engine's host part: registers the scenes, loads MainMenu, then runs frames on typed commands.
// --mic IN.wav gives the microphone its input; --speaker OUT.wav writes what was heard at the end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string speakerPath = null;
		// Arguments are taken in pairs: a flag with no word after it is skipped, and an unknown
		// flag is passed over together with the word that follows it.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--mic") {
				Engine.micInput = ReadWav(args[i + 1]);
			} else if (args[i] == "--speaker") {
				speakerPath = args[i + 1];
			}
		}
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Run(line);
		}
		if (speakerPath != null) {
			WriteWav(speakerPath);
		}
	}

	public static void Boot()
	{
		// Register's order sets the scene indexes, so index 0 is MainMenu; the frame after Load
		// runs its Start and first Update before any command is read.
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Load();
		Engine.Frame();
	}

	public static void Run(string line)
	{
		// Runs of spaces give no empty words; a blank line has none, reaches the default case and
		// is printed as an unknown command.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words[0]) {
			case "load":
				Application.LoadLevel(words[1]);
				break;
			case "wait":
				// Seconds become frames at 60 a second, rounded to the nearest: wait 0.75 runs 45
				// frames, while wait 0.005 rounds 0.3 down to none.
				for (int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60); frames > 0; frames--) {
					Engine.Frame();
				}
				break;
			case "touch":
				// The touch count stays as set until the next touch command, so touch 1, wait 0.1,
				// touch 0 holds a touch for 6 frames.
				Input.touchCount = int.Parse(words[1]);
				break;
			case "call":
				Call(Find(words[1]), words[2], words.Skip(3).ToArray());
				break;
			case "show":
				if (words.Length == 1) {
					foreach (GameObject o in Engine.objects) {
						Console.WriteLine(Describe(o));
					}
				} else {
					// The name is the rest of the line, not words[1], so names with spaces such as
					// Main Camera can be shown.
					Show(Find(line.Trim().Substring(4).Trim()));
				}
				break;
			default:
				throw new Exception("unknown command: " + line);
			}
		} catch (Exception e) {
			// A missing word, a bad number or an unknown object ends only this command: its
			// message is printed and the loop goes on.
			Console.WriteLine("error: " + e.Message);
		}
		// As in the engine, a scene asked for loads, and its first frame runs before any more input.
		if (Engine.pending >= 0) {
			Engine.Load();
			Engine.Frame();
		}
	}

	// What a scene's button or slider does: the method on the object's component that has it.
	static void Call(GameObject target, string method, string[] args)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		// The first component, in the object's order, with a method of that name, public or not,
		// is chosen; later ones with the same method are not reached.
		Component component = target.components.FirstOrDefault(c => c.GetType().GetMethod(method, flags) != null);
		if (component == null) {
			throw new Exception(target.name + " has no method " + method);
		}
		ParameterInfo[] parameters = component.GetType().GetMethod(method, flags).GetParameters();
		if (parameters.Length != args.Length) {
			throw new Exception(method + " takes " + parameters.Length + " argument(s)");
		}
		// Text arguments become the parameter types with invariant culture, so true gives a bool
		// and 1.5 a float; what the method throws is printed by Send, not raised here.
		Engine.Send(component, method, parameters.Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
	}

	static GameObject Find(string name)
	{
		GameObject found = Engine.objects.FirstOrDefault(o => o.name == name);
		if (found == null) {
			throw new Exception("no object " + name);
		}
		return found;
	}

	static string Describe(GameObject o)
	{
		return o.name + ": " + (o.activeSelf ? "active " : "inactive ") + o.transform.position;
	}

	static void Show(GameObject target)
	{
		Console.WriteLine(Describe(target));
		foreach (Component c in target.components) {
			// Public fields and properties without index parameters; members declared on Component
			// or a base of it are dropped, while those of types between Component and the script
			// still show.
			IEnumerable<MemberInfo> members = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>()
				.Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
				.Where(m => !m.DeclaringType.IsAssignableFrom(typeof(Component)));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members.Select(m => m.Name + " " + Format(m is FieldInfo ? ((FieldInfo)m).GetValue(c) : ((PropertyInfo)m).GetValue(c)))));
		}
	}

	static string Format(object value)
	{
		if (value is string) {
			// Quoted, with newlines escaped, so a text of two lines stays on one line of output.
			return "\"" + ((string)value).Replace("\n", "\\n") + "\"";
		}
		if (value is IEnumerable) {
			return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>()) + "]";
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	// The file's first channel, at the engine's sample rate.
	static float[] ReadWav(string path)
	{
		using (WaveFileReader reader = new WaveFileReader(path)) {
			ISampleProvider provider = reader.ToSampleProvider();
			if (provider.WaveFormat.SampleRate != Engine.SampleRate) {
				// Resampled so that one sample of the array is one engine sample: a 22050 Hz file
				// comes out with twice as many.
				provider = new WdlResamplingSampleProvider(provider, Engine.SampleRate);
			}
			int channels = provider.WaveFormat.Channels;
			List<float> samples = new List<float>();
			float[] buffer = new float[channels * 1024];
			for (int read; (read = provider.Read(buffer)) > 0; ) {
				// Read fills interleaved frames; stepping by the channel count keeps the first of
				// each, so L R L R gives L L.
				for (int i = 0; i < read; i += channels) {
					samples.Add(buffer[i]);
				}
			}
			return samples.ToArray();
		}
	}

	static void WriteWav(string path)
	{
		using (WaveFileWriter writer = new WaveFileWriter(path, new WaveFormat(Engine.SampleRate, 16, 1))) {
			// Sources are summed into the speaker and can pass 1, so samples are clamped to the
			// 16-bit range before writing.
			writer.WriteSamples(Engine.speaker.Select(s => Math.Clamp(s, -1f, 1f)).ToArray(), 0, Engine.speaker.Count);
		}
	}
}
