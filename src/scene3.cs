/*
 * Runs a four-variant scene in which GameManager.Instance.slct_itm (1 to 4) picks which shp and s
 * object are used; any other value matches no branch, so nothing is shown or moved. Start slides
 * the chosen shape in and then enables the "front" button. frezer_buton, button_working and
 * next_buton are not started in this class. button_working sets GameManager.Instance.timer, which
 * makes Update count down a ten-second timer that then starts buton_work_fun once. Update also
 * polls the PlayerPrefs "load" flag to move on to scene4.
 */
using UnityEngine;
using System.Collections;
using Heyzap;
using UnityEngine.UI;

public class scene3 : MonoBehaviour 
{
	/// <summary>
	/// The four shape variants, indexed by slct_itm; Awake activates only the matching one.
	/// </summary>
	public GameObject shp1;
	public GameObject shp2;
	public GameObject shp3;
	public GameObject shp4;
	
	/// <summary>
	/// Off and on states of the switch; button_working and buton_work_fun swap which is active.
	/// </summary>
	public GameObject off;
	public GameObject on;

	/// <summary>
	/// Variants that replace the matching shp object two seconds into button_working.
	/// </summary>
	public GameObject s1;
	public GameObject s2;
	public GameObject s3;
	public GameObject s4;

	/// <summary>
	/// Shows the whole seconds left, for example 7.4 s as "07".
	/// </summary>
	public Text txt;
	/// <summary>
	/// Seconds left on the countdown; Start sets it to 10 and Update decreases it while
	/// GameManager.Instance.timer is true.
	/// </summary>
	public float time;
	// Use this for initialization

	void Awake()
	{
		if(GameManager.Instance.slct_itm==1)
		{
			shp1.SetActive(true);

		}
		if(GameManager.Instance.slct_itm==2)
		{
			shp2.SetActive(true);
			
		}
		if(GameManager.Instance.slct_itm==3)
		{
			shp3.SetActive(true);
			
		}
		if(GameManager.Instance.slct_itm==4)
		{
			shp4.SetActive(true);
			
		}

	}
	IEnumerator Start () 
	{
		// Cleared first, so that a stored 1 does not make Update load scene4 on the first frame.
		PlayerPrefs.SetInt ("load", 0);
		// Hidden here and shown again at the end of next_buton.
		gameObject.transform.GetChild (1).gameObject.SetActive (false);

		time = 10.0f;
		// Keeps Update from counting down until button_working turns the timer on.
		GameManager.Instance.timer = false;
		if(GameManager.Instance.slct_itm==1)
		{
			iTween.MoveTo(shp1,iTween.Hash("x",-3.04f,"y",-1.51f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			// Waits 0.1 s longer than the 1.5 s move, so the button is enabled only after the
			// shape has arrived.
			yield return new WaitForSeconds(1.6f);
			GameObject.Find("front").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("hand").transform.position = new Vector2(-0.44f,-0.32f);
		}

		if(GameManager.Instance.slct_itm==2)
		{
			iTween.MoveTo(shp2,iTween.Hash("x",-3.04f,"y",-1.51f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			yield return new WaitForSeconds(1.6f);
			GameObject.Find("front").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("hand").transform.position = new Vector2(-0.44f,-0.32f);
		}

		if(GameManager.Instance.slct_itm==3)
		{
			iTween.MoveTo(shp3,iTween.Hash("x",-3.04f,"y",-1.51f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			yield return new WaitForSeconds(1.6f);
			GameObject.Find("front").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("hand").transform.position = new Vector2(-0.44f,-0.32f);
		}

		if(GameManager.Instance.slct_itm==4)
		{
			iTween.MoveTo(shp4,iTween.Hash("x",-3.04f,"y",-1.51f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			yield return new WaitForSeconds(1.6f);
			GameObject.Find("front").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("hand").transform.position = new Vector2(-0.44f,-0.32f);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Consumed as a one-shot flag: it is reset before loading so the load is requested once.
		if (PlayerPrefs.GetInt ("load") == 1) {
			PlayerPrefs.SetInt ("load", 0);
			Application.LoadLevel("scene4");
				}
		if(GameManager.Instance.timer==true)
		{

			time -= Time.deltaTime;
			Debug.Log(time);
			txt.text = "0"+ (int)time + "";

			// Clearing the timer in the same frame means buton_work_fun starts only once, even
			// though time stays at or below zero.
			if(time<=0)
			{

				StartCoroutine("buton_work_fun");
				GameManager.Instance.timer=false;
			}
			
		}
	}
	
	/// <summary>
	/// Hides the hint hand, disables "front" so it cannot be pressed again, and squashes it to 0.1
	/// width over 2 s. After the 2.2 s wait it makes the chosen shape draggable. The BoxCollider is
	/// enabled 0.1 s after Drag is added.
	/// </summary>
	IEnumerator frezer_buton()
	{
		GameObject.Find("hand").transform.position = new Vector2(-8f,-0.32f);
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("front").GetComponent<tk2dButton>().enabled=false;
		yield return new WaitForSeconds(0.2f);
		iTween.ScaleTo(GameObject.Find("front"),iTween.Hash("scale", new Vector3(0.1f,1,1),"easetype", iTween.EaseType.linear ,"time",2.0f));
		yield return new WaitForSeconds(2.2f);
		GameObject.Find("hand1").transform.position = new Vector2(-3.23f,-0.32f);
		if(GameManager.Instance.slct_itm==1)
		{
			shp1.AddComponent<Drag>();
			yield return new WaitForSeconds(0.1f);
			shp1.GetComponent<BoxCollider>().enabled=true;
		}
		if(GameManager.Instance.slct_itm==2)
		{
			shp2.AddComponent<Drag>();
			yield return new WaitForSeconds(0.1f);
			shp2.GetComponent<BoxCollider>().enabled=true;
		}
		if(GameManager.Instance.slct_itm==3)
		{
			shp3.AddComponent<Drag>();
			yield return new WaitForSeconds(0.1f);
			shp3.GetComponent<BoxCollider>().enabled=true;
		}
		if(GameManager.Instance.slct_itm==4)
		{
			shp4.AddComponent<Drag>();
			yield return new WaitForSeconds(0.1f);
			shp4.GetComponent<BoxCollider>().enabled=true;
		}
		
	}
	
	IEnumerator button_working()
	{
		// No time is given here, so iTween uses its default duration.
		iTween.ScaleTo(GameObject.Find("of"),iTween.Hash("scale", new Vector3(1,1,1),"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.2f);
		off.SetActive (false);
		on.SetActive (true);
		yield return new WaitForSeconds(0.5f);
		// off was deactivated just above, so its button is disabled while it is hidden.
		off.GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("ticker").GetComponent<AudioSource>().Play();
		GameObject.Find("snow_prt").GetComponent<ParticleSystem>().Play();
		// Starts Update's countdown from the current time, which Start set to 10.
		GameManager.Instance.timer=true;
		yield return new WaitForSeconds(2.0f);
		if(GameManager.Instance.slct_itm==1)
		{
			s1.SetActive(true);
			shp1.SetActive(false);
		}
		if(GameManager.Instance.slct_itm==2)
		{
			s2.SetActive(true);
			shp2.SetActive(false);
		}
		if(GameManager.Instance.slct_itm==3)
		{
			s3.SetActive(true);
			shp3.SetActive(false);
		}
		if(GameManager.Instance.slct_itm==4)
		{
			s4.SetActive(true);
			shp4.SetActive(false);
		}

	}
	
	/// <summary>
	/// Runs when the countdown reaches zero. It puts the switch back to off, stops the ticker sound
	/// and snow, and squashes "front" again. The chosen s variant is made draggable, and its
	/// collider is enabled 0.2 s later.
	/// </summary>
	IEnumerator buton_work_fun()
	{
		yield return new WaitForSeconds(0.3f);
		off.SetActive (true);
		on.SetActive (false);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("ticker").GetComponent<AudioSource>().Stop();
		GameObject.Find("snow_prt").GetComponent<ParticleSystem>().Stop();
		iTween.ScaleTo(GameObject.Find("front"),iTween.Hash("scale", new Vector3(0.1f,1,1),"easetype", iTween.EaseType.linear ,"time",2.0f));
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("hand1").transform.position = new Vector2(1.84f,0.2f);
		if(GameManager.Instance.slct_itm==1)
		{
			s1.AddComponent<Drag>();
			yield return new WaitForSeconds(0.2f);
			s1.GetComponent<BoxCollider>().enabled=true;
		}
		if(GameManager.Instance.slct_itm==2)
		{
			s2.AddComponent<Drag>();
			yield return new WaitForSeconds(0.2f);
			s2.GetComponent<BoxCollider>().enabled=true;
		}
		if(GameManager.Instance.slct_itm==3)
		{
			s3.AddComponent<Drag>();
			yield return new WaitForSeconds(0.2f);
			s3.GetComponent<BoxCollider>().enabled=true;
		}
		if(GameManager.Instance.slct_itm==4)
		{
			s4.AddComponent<Drag>();
			yield return new WaitForSeconds(0.2f);
			s4.GetComponent<BoxCollider>().enabled=true;
		}
		
	}
	
	/// <summary>
	/// Plays the effects, waits 1.2 s in all, then shows a Heyzap interstitial ad and reveals the
	/// child hidden in Start.
	/// </summary>
	IEnumerator next_buton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("scmp").GetComponent<AudioSource>().Play();
		GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();	
		yield return new WaitForSeconds(1.0f);
		HZInterstitialAd.Show();
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}
	
}
