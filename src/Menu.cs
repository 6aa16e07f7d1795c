/*
 * Handles scene-level menu actions. Start keeps the screen awake. In MainMenu it shows the banner
 * and hides the tutorial after the first launch. In other scenes it loads an interstitial when the
 * stored game count is a nonzero multiple of five. Experience raises that count before loading a
 * scene. BackToMenu shows the loaded interstitial under the same condition before returning to
 * MainMenu. MoveToPlanet moves every Camera-tagged object to a fixed position picked by index. The
 * remaining methods open store or web links.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class Menu : MonoBehaviour {
	private InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (Application.loadedLevelName == "MainMenu") {
			GameObject.Find ("Ads").GetComponent<AdsManager> ().ShowMBanner ();
			// FirstPlay is 0 only on the first run. Setting it to 1 leaves the tutorial visible
			// this once and hides it on every later visit.
			if (PlayerPrefs.GetInt ("FirstPlay", 0) == 0) {
				PlayerPrefs.SetInt ("FirstPlay", 1);
			} else {
				GameObject.Find ("TutMenu").SetActive (false);
			}
		} else {
			// Counts such as 5, 10 and 15 load an ad. A count of 0 is excluded because 0 % 5 is
			// also 0.
			if (PlayerPrefs.GetInt ("NumGames", 0) % 5 == 0 && PlayerPrefs.GetInt ("NumGames", 0) != 0) {

				string adUnit = "YOUR_INTERSTITIAL_AD_UNIT_ID";

				interstitial = new InterstitialAd(adUnit);
				AdRequest request = new AdRequest.Builder()
					.AddTestDevice("SIMULATOR")
					.AddTestDevice ("YOUR_TEST_DEVICE_ID")
						.Build();
				// Destroys the ad when the player closes it, so each loaded interstitial is shown
				// at most once.
				interstitial.AdClosed += (sender, args) => {
					interstitial.Destroy();
				};
				interstitial.LoadAd(request);
			}
		}

	}

	void Update () {

	}
	public void Experience(string scene){
		// Stored before the scene loads, so the next scene's Start reads the updated count.
		PlayerPrefs.SetInt ("NumGames", PlayerPrefs.GetInt ("NumGames", 0) + 1);
		GameObject.Find ("Ads").GetComponent<AdsManager> ().HideMBanner ();
		Application.LoadLevel (scene);
	}
	public void Template(){
		GameObject.Find ("Ads").GetComponent<AdsManager> ().HideMBanner ();
		Application.OpenURL ("https://drive.google.com/file/d/YOUR_TEMPLATE_FILE_ID/view?usp=sharing");
	}

	public void BackToMenu(){
		// Uses the same count test as Start, which created the ad only when that test held.
		// Short-circuiting skips IsLoaded otherwise, and IsLoaded prevents showing an ad that has
		// not finished loading.
		if (PlayerPrefs.GetInt ("NumGames", 0) % 5 == 0 && PlayerPrefs.GetInt ("NumGames", 0) != 0 && interstitial.IsLoaded()) {
			interstitial.Show ();
		}
		Application.LoadLevel ("MainMenu");
	}
	public void MoveToPlanet(int where){
		// Values 1 to 10 each select one fixed position; any other value falls through to the
		// default position.
		switch(where){
		case 1:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (-7834,135, -5090);
			}
			break;
		
		case 2:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (-1734, 8,-24);
			}
			break;
		case 3:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (-981, 8,-46);
			}
			break;
		case 4:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (-17.6f, 8, -51);
			}
			break;
		case 5:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (460, 8,-29);
			}
			break;
		case 6:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (1000, 8,-539);
			}
			break;
		case 7:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (1843, 8,-620);
			}
			break;
		case 8:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (2693, 8,-202);
			}
			break;
		case 9:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (3200,8,-202);
			}
			break;
		case 10:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (3667,7,-7);
			}
			break;
		default:
			foreach (GameObject camera in GameObject.FindGameObjectsWithTag("Camera")) {
				camera.transform.position = new Vector3 (3667,3.9f,-63.2f);
			}
			break;
		}
	}
	public void ClickedRate(){
		Application.OpenURL ("market://details?id=com.brimerex.hologame");
	}
	public void ClickedDownload(string what){
		// Appends the given package id to a store details link.
		Application.OpenURL ("market://details?id="+what);
	}
	public void ClickedBrimerex(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Jane+Doe");
	}
}
