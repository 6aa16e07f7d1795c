using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so the tests run one at a time: the engine is static.
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each gets a fresh writer and sees only its own
	/// output.
	/// </summary>
	private StringWriter output = new StringWriter();

	// Starts the game as the example does, with a microphone given one level a second, then runs commands.
	private void Start(float[] levels, params string[] commands)
	{
		Console.SetOut(output);
		Engine.Reset();
		Engine.micInput = levels == null ? null : levels.SelectMany(level => Enumerable.Repeat(level, Engine.SampleRate)).ToArray();
		Program.Boot();
		Run(commands);
	}

	private static void Run(params string[] commands)
	{
		foreach (string command in commands) {
			Program.Run(command);
		}
	}

	private static GameObject Find(string name)
	{
		return Engine.objects.First(o => o.name == name);
	}

	[Fact]
	public void EchoPlaysTheMicrophoneBackWithGain()
	{
		Start(new[] { 0.2f }, "load Echo", "wait 1");
		Assert.InRange(Engine.speaker.Max(), 0.39f, 0.41f);
	}

	[Fact]
	public void ParrotStartsATakeOnAShoutAndPlaysItAfter51QuietFrames()
	{
		Start(new[] { 0.16f }, "load Parrot");
		MicRepeat parrot = Find("Parrot").GetComponent<MicRepeat>();
		Assert.True(parrot.shouting);
		// The input ends after one second; frames run until loudness drops under 1, the take then
		// stays open for 50 more frames, and after them it is closed and playing.
		while (parrot.loudness >= 1) {
			Engine.Frame();
		}
		for (int quiet = 1; quiet <= 50; quiet++) {
			Assert.True(parrot.shouting);
			Engine.Frame();
		}
		Assert.False(parrot.shouting);
		Assert.True(Find("Parrot").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ParrotHearsAShoutThatBeginsAfterTheTakesFirstSamples()
	{
		Start(null);
		// Set after Boot but before the load: 300 silent samples, then 0.1 s of 0.5, so the shout
		// begins inside the take rather than at its first sample.
		Engine.micInput = Enumerable.Repeat(0f, 300).Concat(Enumerable.Repeat(0.5f, 4410)).ToArray();
		Run("load Parrot", "wait 0.2");
		Assert.Contains("start1", output.ToString());
	}

	[Theory]
	[InlineData("Parrot")]
	[InlineData("Repeater")]
	public void LoudnessOf15OrLessIsNoShout(string scene)
	{
		// A steady 0.14 starts no take in either scene, where the parrot test's 0.16 does.
		Start(new[] { 0.14f, 0.14f }, "load " + scene, "wait 1.5");
		Assert.DoesNotContain("start1", output.ToString());
	}

	[Fact]
	public void RepeaterListensMutedThenPlaysFromTheTakesStart()
	{
		Start(new[] { 0.5f }, "load Repeater", "wait 0.5");
		MicroRepeater repeater = Find("Repeater").GetComponent<MicroRepeater>();
		AudioSource source = Find("Repeater").GetComponent<AudioSource>();
		// While the take is recorded the source is already playing but muted, so it adds nothing
		// to the speaker.
		Assert.True(repeater.shouting && source.mute && source.isPlaying);
		while (repeater.shouting) {
			Engine.Frame();
		}
		Assert.False(source.mute);
		Assert.InRange(source.time, 0, 0.02f);
	}

	[Fact]
	public void EightBallAnswers5SecondsAfterTheShoutFallsQuietAndNotAgainUntilNewQ()
	{
		// Levels by second: a shout in the first, silence to 9 s, then shouts in the tenth and
		// twelfth; times below count from the load.
		Start(new[] { 0.5f, 0, 0, 0, 0, 0, 0, 0, 0, 0.5f, 0, 0.5f }, "load EightBall", "wait 0.5");
		TextMesh text = Find("EightText").GetComponent<TextMesh>();
		Assert.False(Find("Smoke").activeSelf);
		Run("wait 1.5");
		Assert.Equal("...", text.text);
		Assert.True(Find("Smoke").activeSelf && Find("EightText").GetComponent<AudioSource>().isPlaying);
		// The answer comes between 6.8 and 7.1 s, with the done clip played once on Main Camera
		// and NewQBut unlocked.
		Run("wait 4.8");
		Assert.Equal("...", text.text);
		Run("wait 0.3");
		string[] answers = { "Go for it", "Don't\ncount on it", "Never", "It's a\nfact", "No one\nknows", "Sure", "It's True!", "Not a chance", "It's\nfalse" };
		Assert.Contains(text.text, answers);
		Assert.True(Find("NewQBut").GetComponent<Button>().interactable);
		Assert.Contains("Main Camera plays done once", output.ToString());
		Run("wait 3");
		Assert.True(Find("Smoke").activeSelf);
		// NewQ resets the text, and the shout at 11 s is heard again: the smoke is off by 11.6 s.
		Run("call Ball NewQ");
		Assert.Equal("Make a\nquestion", text.text);
		Run("wait 1.5");
		Assert.False(Find("Smoke").activeSelf);
	}

	[Fact]
	public void PetRecordsAndPlaysTheVoiceBackAtThePitchSet()
	{
		Start(new[] { 0.5f }, "load Pet", "call Pet RecordMic");
		Animator talking = Find("talking").GetComponent<Animator>();
		Assert.Equal(1f, talking.floats["Talk"]);
		Run("wait 1", "call Pet ChangePitch 1.5", "call Pet PlayMic");
		Assert.Equal(0f, talking.floats["Talk"]);
		// The take, played at pitch 1.5, still sounds near 0.5 in the last frame (735 samples,
		// 44100/60) at 0.6 s and is silent by 0.7 s.
		Run("wait 0.6");
		Assert.Equal(0.5f, Engine.speaker.Skip(Engine.speaker.Count - 735).Max(), 2);
		Run("wait 0.1");
		Assert.Equal(0f, Engine.speaker.Skip(Engine.speaker.Count - 735).Max());
		Run("wait 1.2");
		Assert.Equal(0f, talking.floats["Talk"]);
		Run("wait 0.2");
		Assert.Equal(1f, talking.floats["Talk"]);
	}

	[Fact]
	public void PetWarnsWithNoMicrophone()
	{
		Start(null, "load Pet");
		Assert.Contains("warning: Microphone not connected!", output.ToString());
		// The engine prints caught exceptions with their type name, so no Exception in the output
		// means none was thrown.
		Assert.DoesNotContain("Exception", output.ToString());
	}

	[Fact]
	public void PetEatsTheCakeAtItsMouthAndShowers()
	{
		Start(new float[] { 0 }, "load Pet", "call Pet Eat");
		Animator talking = Find("talking").GetComponent<Animator>();
		GameObject cake = Find("Cake(Clone)");
		Assert.Equal("Eat", talking.state);
		Assert.Same(Find("Armature").transform, cake.transform.parent);
		Run("wait 0.1");
		Assert.Equal("Talking", talking.state);
		Assert.Equal(1f, talking.floats["Talk"]);
		// After 0.1 s at the mouth the cake is gone and the animator is back to Talking; a
		// destroyed object compares equal to null here.
		Assert.True(cake == null);
		Assert.DoesNotContain("bite", output.ToString());
		Run("wait 0.5", "call Pet Ducha");
		Assert.Contains("Pet plays bite once", output.ToString());
		Transform shower = Find("Shower(Clone)").transform;
		Assert.Same(Find("Armature").transform, shower.parent);
		Assert.Equal(new Vector3(0f, -0.243f, 1.225f), shower.localPosition);
		// A rotation whose quaternion y is 1 is a half turn about y.
		Assert.Equal(1f, shower.localRotation.y, 5);
	}

	[Fact]
	public void CakeAwayFromTheMouthStays()
	{
		Start(new float[] { 0 }, "load Pet", "call Pet Eat");
		Find("Cake(Clone)").transform.localPosition = Vector3.zero;
		Run("wait 0.1");
		Assert.Equal("Eat", Find("talking").GetComponent<Animator>().state);
		Assert.False(Find("Cake(Clone)") == null);
	}

	[Fact]
	public void RunnerJumpsScoresFallsAndKeepsTheBestScore()
	{
		// Player.score is static and Reset leaves it, so it is zeroed first.
		Player.score = 0;
		Start(null, "load Runner", "wait 0.75", "touch 1", "wait 0.1", "touch 0");
		Assert.Equal("Score - 1", Find("ScoreText").GetComponent<Text>().text);
		Run("wait 1.4", "touch 1", "wait 0.1", "touch 0");
		Assert.Equal("Score - 2", Find("ScoreText").GetComponent<Text>().text);
		Run("call Player Pause true");
		Vector3 paused = Find("Player").transform.position;
		Run("wait 1");
		Assert.Equal(paused, Find("Player").transform.position);
		Run("call Player Pause false", "wait 0.1");
		Assert.NotEqual(paused, Find("Player").transform.position);
		Run("wait 3");
		Assert.Equal("Max Score - 2", Find("MaxScoreText").GetComponent<Text>().text);
		Assert.Equal(0, Player.score);
		Run("wait 1", "touch 1", "wait 0.1", "touch 0", "call Player Reinit");
		Assert.Equal(0, Player.score);
		Assert.InRange(Find("Player").transform.position.x, 0, 0.1f);
	}

	[Fact]
	public void AFallKeepsAHigherBestScoreAndResetsTheScore()
	{
		Start(null);
		// Set after Start, since Reset clears the PlayerPrefs; an untimed run falls within 2.3 s
		// and keeps the higher best of 5.
		PlayerPrefs.SetInt("MaxScore", 5);
		Player.score = 2;
		Run("load Runner", "wait 2.3");
		Assert.Equal(5, PlayerPrefs.GetInt("MaxScore", 0));
		Assert.Equal(0, Player.score);
	}

	[Fact]
	public void RunnerPlacesRocksAndBacksAndDropsWhatFallsBehind()
	{
		Start(null, "load Runner");
		Find("Player").GetComponent<Rigidbody2D>().gravityScale = 0;
		Run("wait 5.1");
		float playerX = Find("Player").transform.position.x;
		GameObject[] rocks = Engine.objects.Where(o => o.name == "Rock(Clone)").ToArray();
		Assert.Equal(6, Generate.numrock);
		// Generate.numrock counts 6 while only three rock clones remain, 7.5 apart: those left
		// behind are gone.
		Assert.Equal(new[] { 24.5f, 32f, 39.5f }, rocks.Select(r => r.transform.position.x));
		Assert.All(rocks, r => Assert.InRange(r.transform.localScale.x, 4.5f, 5f));
		Assert.Equal(new[] { 47f }, Engine.objects.Where(o => o.name == "Back(Clone)").Select(b => b.transform.position.x));
		// A planet 5.5 units behind the player is removed within 3 frames.
		Find("Planet").transform.position = new Vector3(playerX - 5.5f, 9, 20);
		Run("wait 0.05");
		Assert.DoesNotContain(Engine.objects, o => o.name == "Planet");
	}

	[Fact]
	public void CrossPatternFadesOutIn5Seconds()
	{
		Start(null, "load Hologram", "wait 4.9");
		Assert.True(Find("Pattern").activeSelf && Find("CrossToggle").GetComponent<Toggle>().isOn);
		Run("wait 0.2");
		Assert.False(Find("Pattern").activeSelf || Find("CrossToggle").GetComponent<Toggle>().isOn);
		Assert.Equal(1f, Find("Cross1").GetComponent<Image>().color.a);
	}

	[Fact]
	public void MainMenuShowsTheBannerAndTheTutorialOnTheFirstVisitOnly()
	{
		Start(null);
		Assert.Contains("banner YOUR_MAIN_BANNER_AD_UNIT_ID shown: SmartBanner at Bottom", output.ToString());
		Assert.True(Find("TutMenu").activeSelf);
		Run("call Menu Experience Planets");
		Assert.Equal("Planets", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("NumGames", 0));
		Assert.Contains("banner YOUR_MAIN_BANNER_AD_UNIT_ID hidden", output.ToString());
		Run("call Menu BackToMenu");
		Assert.False(Find("TutMenu").activeSelf);
	}

	[Fact]
	public void BackToMenuShowsAnInterstitialAtEveryFifthGameOnly()
	{
		Start(null, "load Planets", "call Menu BackToMenu");
		// Four rounds bring no interstitial; the fifth Experience shows one on the way back, then
		// the main banner is rebuilt.
		for (int game = 1; game < 5; game++) {
			Run("call Menu Experience Planets", "call Menu BackToMenu");
		}
		Assert.DoesNotContain("interstitial", output.ToString());
		Run("call Menu Experience Planets", "call Menu BackToMenu");
		Assert.EndsWith("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loaded\ninterstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown\n"
			+ "interstitial YOUR_INTERSTITIAL_AD_UNIT_ID closed\ninterstitial YOUR_INTERSTITIAL_AD_UNIT_ID destroyed\n"
			+ "banner YOUR_MAIN_BANNER_AD_UNIT_ID destroyed\nbanner YOUR_MAIN_BANNER_AD_UNIT_ID shown: SmartBanner at Bottom\n", output.ToString());
	}

	[Fact]
	public void LinksOpen()
	{
		Start(null, "call Menu Template", "call Menu ClickedRate", "call Menu ClickedDownload com.example.game", "call Menu ClickedBrimerex");
		Assert.EndsWith("banner YOUR_MAIN_BANNER_AD_UNIT_ID hidden\nopen https://drive.google.com/file/d/YOUR_TEMPLATE_FILE_ID/view?usp=sharing\n"
			+ "open market://details?id=com.brimerex.hologame\nopen market://details?id=com.example.game\n"
			+ "open https://play.google.com/store/apps/developer?id=Jane+Doe\n", output.ToString());
	}

	[Theory]
	[InlineData(3, -981f, 8f, -46f)]
	[InlineData(42, 3667f, 3.9f, -63.2f)]
	public void MoveToPlanetMovesTheCameras(int planet, float x, float y, float z)
	{
		Start(null, "load Planets", "call Menu MoveToPlanet " + planet);
		Assert.Equal(new Vector3(x, y, z), Find("Main Camera").transform.position);
	}

	[Fact]
	public void OneAdsManagerAcrossScenesShowsAndHidesThePlayBanner()
	{
		// Loading MainMenu again leaves a single Ads object, the one AdsManager.manager holds;
		// show Adz names no object and only prints an error line.
		Start(null, "load MainMenu", "load Planets", "call Ads ShowPBanner", "call Ads HidePBanner", "show Adz");
		Assert.Single(Engine.objects, o => o.name == "Ads");
		Assert.Same(AdsManager.manager, Find("Ads").GetComponent<AdsManager>());
		Assert.EndsWith("banner YOUR_PLAY_BANNER_AD_UNIT_ID destroyed\nbanner YOUR_PLAY_BANNER_AD_UNIT_ID shown: Banner at BottomLeft\nbanner YOUR_PLAY_BANNER_AD_UNIT_ID hidden\n"
			+ "error: no object Adz\n", output.ToString());
	}
}
