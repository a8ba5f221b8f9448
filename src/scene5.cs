/*
 * Runs one scripted step of the scene as timed coroutines. Start slides spoon1 into place and
 * makes it draggable. Three public entry points each start a named coroutine that animates a spoon
 * with iTween, reveals or shrinks an ice object, plays particles and sounds, and grows cone_lyr.
 * The stages move through spn1, spn2 and spn3, each swap turning one spoon holder off and the next
 * on, while sp_bol1 and sp_bol2 on the shared GameManager record which spoon stage is current. The
 * scene change happens in Update, by polling the "load" PlayerPrefs key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class scene5 : MonoBehaviour {
	/// <summary>
	/// The ice objects stay hidden until a scoop step activates them, and are shrunk to zero scale
	/// in the stage that follows.
	/// </summary>
	public GameObject ice1;
	public GameObject ice2;
	public GameObject ice3;
	/// <summary>
	/// Spoon holders swapped in order: cone_snow_work turns spn1 off and spn2 on, cone_snow_work1
	/// turns spn2 off and spn3 on; each newly active holder is then moved to (1.62, 1.83).
	/// </summary>
	public GameObject spn1;
	public GameObject spn2;
	public GameObject spn3;
	
	IEnumerator Start ()
		{
		// Clearing the flag first keeps a 1 left in PlayerPrefs from earlier play from making
		// Update load scene6 on this scene's first frame.
		PlayerPrefs.SetInt ("load", 0);
		
		transform.gameObject.transform.GetChild (1).gameObject.SetActive (false);
		GameManager.Instance.sp_bol2 = false;
		yield return new WaitForSeconds (0.2f);
		// Timing: the move starts at 0.2 s and lasts 0.7 s, so it ends at 0.9 s; Drag is added at
		// 0.8 s and the collider is enabled at 0.9 s, as the spoon arrives.
		iTween.MoveTo (GameObject.Find ("spoon1"), iTween.Hash ("x", 3.72f, "y", -1.39f, "easetype", iTween.EaseType.easeInOutBounce, "time", 0.7f));
		yield return new WaitForSeconds (0.6f);
		GameObject.Find ("hand").transform.position = new Vector2 (4.07f, -0.44f);
		GameObject.Find ("spoon1").AddComponent<Drag>();
		yield return new WaitForSeconds (0.1f);
		// Enabled 0.1 s after Drag is attached, so the spoon cannot be hit before that component
		// exists.
		GameObject.Find ("spoon1").GetComponent<BoxCollider> ().enabled = true;
		// sp_bol1 true with sp_bol2 false (set above) marks the first spoon stage; spoon_work
		// flips both.
		GameManager.Instance.sp_bol1 = true;
		}
		void Update () {
		// Polled every frame; the flag is reset before loading so it is consumed once and not seen
		// again by the next scene that reads it.
		if (PlayerPrefs.GetInt ("load") == 1) {
			PlayerPrefs.SetInt ("load", 0);
			Application.LoadLevel ("scene6");
		}
	}

	/// <summary>
	/// Scoop for spoon1: tilt to 20 degrees, move to (0.88, 0.86), play the click and reveal ice1
	/// 0.5 s into that 0.8 s move, tilt back, return to (1.52, 1.68), then make spoon1 draggable
	/// again.
	/// </summary>
	IEnumerator spoon_work ()
		{
		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo (GameObject.Find ("spoon1"), iTween.Hash ("z",20f, "easetype", iTween.EaseType.easeInBounce, "time", 0.5f));
		yield return new WaitForSeconds (0.6f);
		iTween.MoveTo (GameObject.Find ("spoon1"), iTween.Hash ("x", 0.88f , "y", 0.86f, "easetype", iTween.EaseType.linear, "time", 0.8f));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("click_s").GetComponent<AudioSource>().Play();
		ice1.SetActive (true);
		yield return new WaitForSeconds (0.6f);
		iTween.RotateTo (GameObject.Find ("spoon1"), iTween.Hash ("z",0f, "easetype", iTween.EaseType.easeInBounce, "time", 0.5f));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("spoon1"), iTween.Hash ("x", 1.52f, "y", 1.68f, "easetype", iTween.EaseType.linear, "time", 0.8f));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("hand").transform.position = new Vector2 (1.24f, 1.91f);
		GameObject.Find ("spoon1").AddComponent<Drag>();
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("spoon1").GetComponent<BoxCollider> ().enabled = true;
		// The flag swap, tag change and sorting orders mark spoon1 as carrying ice; ice1 at order
		// 12 draws above spoon1 at 11.
		GameManager.Instance.sp_bol1 = false;
		GameManager.Instance.sp_bol2 = true;
		GameObject.Find ("spoon1").tag = "spon_tag";
		GameObject.Find ("spoon1").GetComponent<SpriteRenderer>().sortingOrder =11;
		GameObject.Find ("ice1").GetComponent<SpriteRenderer>().sortingOrder =12;
		}
	
	public void snow_work_call()
	{
		// Coroutines are started by name string, so renaming a coroutine breaks this call without
		// a compile error.
		StartCoroutine ("spoon_work");
	}


	/// <summary>
	/// First transfer: spoon1 tilts to 15 degrees, ice1 shrinks to zero over 2 s with p_1 particles
	/// and the p_sugar sound, and cone_lyr scales to y 0.2. The 2.2 s wait covers that 2 s scale,
	/// which began 0.2 s in. Then spn2 replaces spn1 and spoon2 repeats the scoop to reveal ice2.
	/// </summary>
	IEnumerator cone_snow_work ()
	{
		yield return new WaitForSeconds (0.4f);
		iTween.RotateTo (GameObject.Find ("spoon1"), iTween.Hash ("z",15f, "easetype", iTween.EaseType.easeInBounce, "time", 0.6f));
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("p_sugar").GetComponent<AudioSource>().Play();
		GameObject.Find ("p_1").GetComponent<ParticleSystem> ().Play ();
		
		iTween.ScaleTo (ice1, iTween.Hash ("scale",new Vector3(0f,0f,1f), "easetype", iTween.EaseType.linear, "time", 2f));
		yield return new WaitForSeconds (0.2f);
		// cone_lyr's y scale steps 0.2, 0.4, 0.6 across the three transfers, with x held at 0.9.
		iTween.ScaleTo (GameObject.Find ("cone_lyr"), iTween.Hash ("scale",new Vector3(0.9f,0.2f,1f), "easetype", iTween.EaseType.linear, "time", 2f));
		yield return new WaitForSeconds (2.2f);
		GameObject.Find ("p_sugar").GetComponent<AudioSource>().Stop();
		GameObject.Find ("p_1").GetComponent<ParticleSystem> ().Stop ();
		spn1.SetActive (false);
		spn2.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("cmp").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (spn2, iTween.Hash ("x", 1.62f, "y", 1.83f, "easetype", iTween.EaseType.linear, "time", 0.8f));
		yield return new WaitForSeconds (0.5f);
		// spoon2 is drawn at order 7 while scooping, then raised to 10 with ice2 at 11 so the ice
		// draws over it.
		GameObject.Find ("spoon2").GetComponent<SpriteRenderer>().sortingOrder = 7;
		iTween.RotateTo (GameObject.Find ("spoon2"), iTween.Hash ("z",20f, "easetype", iTween.EaseType.easeInBounce, "time", 0.5f));
		yield return new WaitForSeconds (0.6f);
		iTween.MoveTo (GameObject.Find ("spoon2"), iTween.Hash ("x", 0.88f , "y", 0.86f, "easetype", iTween.EaseType.linear, "time", 0.8f));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("click_s").GetComponent<AudioSource>().Play();
		ice2.SetActive(true);
	
		yield return new WaitForSeconds (0.6f);
		iTween.RotateTo (GameObject.Find ("spoon2"), iTween.Hash ("z",0f, "easetype", iTween.EaseType.easeInBounce, "time", 0.5f));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("spoon2"), iTween.Hash ("x", 1.52f, "y", 1.68f, "easetype", iTween.EaseType.linear, "time", 0.8f));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("spoon2").GetComponent<SpriteRenderer>().sortingOrder = 10;
		GameObject.Find ("ice2").GetComponent<SpriteRenderer>().sortingOrder = 11;
		GameObject.Find ("spoon2").AddComponent<Drag>();
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("spoon2").GetComponent<BoxCollider> ().enabled = true;
		}

	public void cone_call_work()
	{
		StartCoroutine ("cone_snow_work");
	}

	/// <summary>
	/// Second transfer, same pattern with spoon2, ice2 and p_2: cone_lyr reaches y 0.4, then spoon3
	/// scoops ice3, here without the click sound.
	/// </summary>
	IEnumerator cone_snow_work1 ()
	{
		yield return new WaitForSeconds (0.4f);
		iTween.RotateTo (GameObject.Find ("spoon2"), iTween.Hash ("z",15f, "easetype", iTween.EaseType.easeInBounce, "time", 0.6f));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (ice2, iTween.Hash ("scale",new Vector3(0f,0f,1f), "easetype", iTween.EaseType.linear, "time", 2f));
		GameObject.Find ("p_sugar").GetComponent<AudioSource>().Play();
		GameObject.Find ("p_2").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (GameObject.Find ("cone_lyr"), iTween.Hash ("scale",new Vector3(0.9f,0.4f,1f), "easetype", iTween.EaseType.linear, "time", 2f));
		yield return new WaitForSeconds (2.2f);
		GameObject.Find ("p_sugar").GetComponent<AudioSource>().Stop();
		GameObject.Find ("p_2").GetComponent<ParticleSystem> ().Stop ();
		spn2.SetActive (false);
		spn3.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("cmp").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (spn3, iTween.Hash ("x", 1.62f, "y", 1.83f, "easetype", iTween.EaseType.linear, "time", 0.8f));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("spoon3").GetComponent<SpriteRenderer>().sortingOrder = 7;
		iTween.RotateTo (GameObject.Find ("spoon3"), iTween.Hash ("z",20f, "easetype", iTween.EaseType.easeInBounce, "time", 0.5f));
		yield return new WaitForSeconds (0.6f);
		iTween.MoveTo (GameObject.Find ("spoon3"), iTween.Hash ("x", 0.88f , "y", 0.86f, "easetype", iTween.EaseType.linear, "time", 0.8f));
		yield return new WaitForSeconds (0.5f);
		ice3.SetActive(true);
		
		yield return new WaitForSeconds (0.6f);
		iTween.RotateTo (GameObject.Find ("spoon3"), iTween.Hash ("z",0f, "easetype", iTween.EaseType.easeInBounce, "time", 0.5f));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("spoon3"), iTween.Hash ("x", 1.52f, "y", 1.68f, "easetype", iTween.EaseType.linear, "time", 0.8f));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("spoon3").GetComponent<SpriteRenderer>().sortingOrder = 10;
		GameObject.Find ("ice3").GetComponent<SpriteRenderer>().sortingOrder = 11;
		GameObject.Find ("spoon3").AddComponent<Drag>();
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("spoon3").GetComponent<BoxCollider> ().enabled = true;
	}

	public void snow_spoon_Call()
	{
		StartCoroutine ("cone_snow_work1");
	}

	/// <summary>
	/// Final transfer: ice3 shrinks while cone_lyr reaches y 0.6, then spoon3 slides off to x 6,
	/// and 1.5 s later the next object drops in to (3.95, -1.55); no spoon is made draggable again.
	/// </summary>
	IEnumerator cone_snow_spoon3 ()
	{
		
		yield return new WaitForSeconds (0.4f);
		iTween.RotateTo (GameObject.Find ("spoon3"), iTween.Hash ("z",15f, "easetype", iTween.EaseType.easeInBounce, "time", 0.6f));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (ice3, iTween.Hash ("scale",new Vector3(0f,0f,1f), "easetype", iTween.EaseType.linear, "time", 2f));
		GameObject.Find ("p_3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("p_sugar").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (GameObject.Find ("cone_lyr"), iTween.Hash ("scale",new Vector3(0.9f,0.6f,1f), "easetype", iTween.EaseType.linear, "time", 2f));
		yield return new WaitForSeconds (2.2f);
		GameObject.Find ("p_sugar").GetComponent<AudioSource>().Stop();
		GameObject.Find ("p_3").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("cmp").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (GameObject.Find ("spoon3"), iTween.Hash ("x", 6f, "y", 0.86f, "easetype", iTween.EaseType.linear, "time", 0.8f));
		yield return new WaitForSeconds (0.5f);
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.95f, "y", -1.55f, "easetype", iTween.EaseType.easeInBounce, "time", 0.5f));
		}
	
	public void spoon_call()
	{
		StartCoroutine ("cone_snow_spoon3");
	}
	
	/// <summary>
	/// Click, then after 0.3 s the portal particles and sound, then after 0.4 s the Heyzap
	/// interstitial; the child hidden in Start is shown again afterwards, and the scene change
	/// itself is left to Update and the load flag.
	/// </summary>
	IEnumerator next_buton()
	{
		GameObject.Find ("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Spiral_02.1.3 Portal").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("scmp").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.4f);
		Heyzap.HZInterstitialAd.Show();
		transform.gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}
}
