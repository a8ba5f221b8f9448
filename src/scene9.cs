/*
 * Presents the finished cup. Start clears the "load" flag, hides child 1, drops the cup in, fires
 * six hit effects and brings in the next button. next_buton removes the cup and the background
 * sound, shows a video ad if one is available and an interstitial otherwise, then shows child 1.
 * Update loads the main scene once "load" becomes 1.
 */
using UnityEngine;
using System.Collections;
using Heyzap;

public class scene9 : MonoBehaviour 
{

	// Use this for initialization
	IEnumerator Start ()
	{

		PlayerPrefs.SetInt("load",0);
		gameObject.transform.GetChild(1).gameObject.SetActive(false);

		yield return new WaitForSeconds(0.2f);
		// The hit effects wait 1.2 s, the same length as this move, so they fire as the cup
		// arrives.
		iTween.MoveTo( GameObject.Find("cup"), iTween.Hash( "x",0.13f,"y",-2.91f, "easetype",iTween.EaseType.linear, "time",1.2f));
		yield return new WaitForSeconds(1.2f);
		GameObject.Find("cmp").GetComponent<AudioSource>().Play();
		GameObject.Find("Hit_01").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit_02").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit_04").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit_05").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit_06").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1.2f);
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.11f,"y",-2.11f,"easetype",iTween.EaseType.easeInOutBack,"time",0.7f));
       
       
	}
	
	
	

	// Update is called once per frame
	void Update () 
	{ 
     
       if (PlayerPrefs.GetInt("load") == 1)
        {
  
            // Clearing the flag before loading means the next check of "load" starts from 0.
            PlayerPrefs.SetInt("load", 0);
            Application.LoadLevel("mainscene");
        
       
		
		}
		
	}
	
	IEnumerator next_buton()
	{ GameObject.Find("click").GetComponent<AudioSource>().Play();
		Destroy(GameObject.Find("cup"));
		Destroy(GameObject.Find("bg_sound"));
		yield return new WaitForSeconds(1.3f);
        if (HZVideoAd.IsAvailable ()) 
        {
            HZVideoAd.Show ();
        }
        else{
            HZInterstitialAd.Show();
        }
        // Child 1 appears only after the ad call returns.
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
		
	}
	
}
