// The game's scenes in build order, built in code: their objects, components and wiring.
// Clips are blank placeholders of one second.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// Clearing first lets Register run on every boot without doubling the list; this order
		// gives the build indexes, MainMenu first.
		Engine.scenes.Clear();
		Engine.AddScene("MainMenu", BuildMainMenu);
		Engine.AddScene("EightBall", BuildEightBall);
		Engine.AddScene("Pet", BuildPet);
		Engine.AddScene("Runner", BuildRunner);
		Engine.AddScene("Planets", BuildPlanets);
		Engine.AddScene("Hologram", BuildHologram);
		Engine.AddScene("Echo", BuildEcho);
		Engine.AddScene("Parrot", BuildParrot);
		Engine.AddScene("Repeater", BuildRepeater);
	}

	static void BuildMainMenu()
	{
		new GameObject("Ads").AddComponent<AdsManager>();
		new GameObject("TutMenu");
		// Every scene ends with an object named Menu, the target of the host's call Menu commands.
		new GameObject("Menu").AddComponent<Menu>();
	}

	static void BuildEightBall()
	{
		GameObject ball = new GameObject("Ball");
		ball.AddComponent<AudioSource>();
		MicrophoneInput input = ball.AddComponent<MicrophoneInput>();
		EightBall eightBall = ball.AddComponent<EightBall>();
		eightBall.doneSound = Clip("done");
		eightBall.eigthText = new GameObject("EightText");
		eightBall.eigthText.AddComponent<TextMesh>().text = "Make a\nquestion";
		// Disabled, the thinking loop does not start with the scene; enabling it later runs
		// OnEnabled, and with playOnAwake set that starts it.
		Looping(eightBall.eigthText, "thinking").enabled = false;
		input.smoke = new GameObject("Smoke");
		// At volume 0 the music plays but adds only zeros to the speaker.
		Looping(new GameObject("New Sprite"), "music").volume = 0;
		// The button starts locked; the eight-ball test finds it interactable once an answer is
		// shown.
		new GameObject("NewQBut").AddComponent<Button>().interactable = false;
		// The done clip is heard through this source: the test reads Main Camera plays done once.
		new GameObject("Main Camera").AddComponent<AudioSource>();
		new GameObject("Menu").AddComponent<Menu>();
	}

	static void BuildPet()
	{
		GameObject pet = new GameObject("Pet");
		pet.AddComponent<AudioSource>();
		MicSaver saver = pet.AddComponent<MicSaver>();
		saver.shower = Clip("shower");
		saver.bite = Clip("bite");
		new GameObject("talking").AddComponent<Animator>();
		new GameObject("Armature");
		// Where the eat animation leaves the cake: at the mouth.
		saver.tarta = Engine.Prefab(new GameObject("Cake"));
		// Prefab keeps the cake template out of the scene's objects; only clones, named
		// Cake(Clone), are found and updated.
		saver.tarta.AddComponent<CakeDiss>();
		saver.tarta.transform.localPosition = new Vector3(0.026f, 0.085f, 0.44f);
		saver.ducha = Engine.Prefab(new GameObject("Shower"));
		new GameObject("Menu").AddComponent<Menu>();
	}

	// Rocks are tall columns. A jump of 250 rises 1.3 units and flies about 5: taken near a rock's
	// edge it clears the gap of 2.5 to 3 units, while an untimed run falls down the first gap's wall.
	static void BuildRunner()
	{
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.transform.localPosition = new Vector3(0, 4.5f, 0);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		player.AddComponent<Player>().jumpForce = new Vector2(0, 250);
		new GameObject("ScoreText").AddComponent<Text>();
		new GameObject("MaxScoreText").AddComponent<Text>();
		GameObject rock = Engine.Prefab(new GameObject("Rock"));
		rock.AddComponent<Obstacle>();
		rock.AddComponent<BoxCollider2D>();
		rock.transform.localPosition = new Vector3(2, -6, 0);
		rock.transform.localScale = new Vector3(5, 20, 1);
		// Generate gets the rock template to copy; the runner test finds the copies as
		// Rock(Clone), 7.5 apart and scaled 4.5 to 5 in x.
		new GameObject("Rocks").AddComponent<Generate>().rocks = rock;
		GameObject back = Engine.Prefab(new GameObject("Back"));
		back.AddComponent<Obstacle>();
		back.transform.localPosition = new Vector3(2, 4.5f, 10);
		// Backs sit at z 10, behind the play plane; the test finds one clone at x 47 after 5.1 s.
		new GameObject("Backs").AddComponent<GenerateBack>().backObj = back;
		GameObject planet = new GameObject("Planet");
		planet.transform.localPosition = new Vector3(0, 9, 20);
		// Gravity off, so the planet floats at height 9; the test shows it removed once it is 5.5
		// units behind the player.
		planet.AddComponent<Rigidbody2D>().gravityScale = 0;
		planet.AddComponent<PlanetRunner>();
		new GameObject("Menu").AddComponent<Menu>();
	}

	static void BuildPlanets()
	{
		new GameObject("Main Camera").tag = "Camera";
		new GameObject("Menu").AddComponent<Menu>();
	}

	static void BuildHologram()
	{
		GameObject pattern = new GameObject("Pattern");
		pattern.AddComponent<CrossPatternTimer>();
		pattern.AddComponent<Image>();
		for (int i = 1; i <= 4; i++) {
			GameObject cross = new GameObject("Cross" + i);
			cross.AddComponent<Image>();
			// The four crosses hang under Pattern, so switching Pattern off hides them too, as
			// activeInHierarchy follows the parent.
			cross.transform.parent = pattern.transform;
		}
		new GameObject("CrossToggle").AddComponent<Toggle>().isOn = true;
		new GameObject("Menu").AddComponent<Menu>();
	}

	static void BuildEcho()
	{
		GameObject echo = new GameObject("Echo");
		MicrophoneRepeat repeat = echo.AddComponent<MicrophoneRepeat>();
		repeat.audioSource = echo.AddComponent<AudioSource>();
		repeat.audioSource.loop = true;
		// power is the gain checked by the echo test: a steady 0.2 in peaks near 0.4 out, and the
		// looping source keeps playing.
		repeat.power = 2;
		new GameObject("Menu").AddComponent<Menu>();
	}

	static void BuildParrot()
	{
		GameObject parrot = new GameObject("Parrot");
		parrot.AddComponent<AudioSource>();
		parrot.AddComponent<MicRepeat>();
		new GameObject("Menu").AddComponent<Menu>();
	}

	static void BuildRepeater()
	{
		GameObject repeater = new GameObject("Repeater");
		repeater.AddComponent<AudioSource>();
		repeater.AddComponent<MicroRepeater>();
		new GameObject("Menu").AddComponent<Menu>();
	}

	static AudioClip Clip(string name)
	{
		// All samples are zero, so these clips add silence when played; only their names show in
		// the output lines.
		return AudioClip.Create(name, Engine.SampleRate, 1, Engine.SampleRate, false);
	}

	static AudioSource Looping(GameObject owner, string clip)
	{
		AudioSource source = owner.AddComponent<AudioSource>();
		source.clip = Clip(clip);
		source.loop = true;
		source.playOnAwake = true;
		return source;
	}
}
