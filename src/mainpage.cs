/*
 * Runs the title screen. Start sets up the ad SDKs and a top banner, keeps background music
 * playing, animates the Play button and finally activates b_anim. play_buton shows the object's
 * second child after a click. Update watches the stored "load" flag and moves on to scene1, and
 * the rate and more buttons open store pages.
 */
using UnityEngine;
using System.Collections;

public class mainpage : MonoBehaviour {
	public GameObject b_anim;
	// Use this for initialization
	IEnumerator Start () {
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
		
		// Preload interstitial
		ChartboostSDK.CBExternal.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		
		// Preload rewarded video
		Heyzap.HZVideoAd.Fetch ();
		Heyzap.HZBannerAd.ShowWithOptions (new Heyzap.HZBannerShowOptions { Position = "top" });
		// Clearing the flag here means a 1 left from an earlier run cannot jump straight to
		// scene1.
		PlayerPrefs.SetInt("load",0);
		this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
		// Music starts only when it is not already playing, so a bg_sound that is still running is
		// not restarted from the beginning.
		if(!GameObject.Find("bg_sound").GetComponent<AudioSource>().isPlaying) {
			GameObject.Find("bg_sound").GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(GameObject.Find("Play"),iTween.Hash("x",2.78f,"y",-0.94f, "easetype", iTween.EaseType.easeInOutBounce,"time",1.0f));
		yield return new WaitForSeconds(0.6f);
		// The ping-pong loop keeps squashing the button to 0.9 height and back until it is stopped
		// or destroyed.
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("scale",new Vector3(1,0.9f,1),"easetype",iTween.EaseType.easeInOutBounce,"time",0.3f,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds(0.5f);
		b_anim.SetActive(true);
	}

	// Update is called once per frame
	void Update () {
		// The flag is polled every frame and reset before loading, so one request triggers one
		// load.
		if(PlayerPrefs.GetInt("load") == 1) {
			PlayerPrefs.SetInt("load",0);
			Application.LoadLevel("scene1");
		}
	}
	IEnumerator play_buton() {
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.5f);
			this.gameObject.transform.GetChild(1).gameObject.SetActive(true);
	}
	public void rate_buton() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.ice.cone.maker");
	}
	public void more_buton() {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}
}
