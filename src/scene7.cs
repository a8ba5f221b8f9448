/*
 * Shows the cone picked in scene6, then slides the knife in and makes it draggable; scene8 loads
 * once the "load" PlayerPrefs flag reaches 1.
 */
using UnityEngine;
using System.Collections;

public class scene7 : MonoBehaviour {

	public GameObject c1;
	public GameObject c2;
	public GameObject c3;
	public GameObject c4;
	void Awake () 
		{
		// slct_cone 1 to 4 activates c1 to c4; 0, which scene6 sets before any pick, or any other
		// value leaves all four hidden. Awake runs before Start, so the cone is active before the
		// knife animation begins.
		if (GameManager.Instance.slct_cone == 1) {
			c1.SetActive (true);
		}
		if (GameManager.Instance.slct_cone == 2) {
			c2.SetActive (true);
		}
		if (GameManager.Instance.slct_cone == 3) {
			c3.SetActive (true);
		}
		if (GameManager.Instance.slct_cone == 4) {
			c4.SetActive (true);
		}
		}
	
	IEnumerator Start () 
		{
		PlayerPrefs.SetInt ("load", 0);
		transform.gameObject.transform.GetChild (1).gameObject.SetActive (false);
		GameManager.Instance.cone_int = 0;
		// Drag is added 0.4 s into this 1.2 s move and the collider is enabled at 0.5 s, before
		// the knife arrives.
		iTween.MoveTo (GameObject.Find ("knife"), iTween.Hash ("x", 3.73f, "y", -1.28f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1.2f));
		yield return new WaitForSeconds (0.4f);
		GameObject.Find ("knife").AddComponent<Drag>();
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("knife").GetComponent<BoxCollider> ().enabled = true;
		}
	void Update () {
		if (PlayerPrefs.GetInt ("load") == 1) {
			PlayerPrefs.SetInt ("load", 0);
			Application.LoadLevel ("scene8");
		}
	}
	IEnumerator next_buton()
	{
		GameObject.Find ("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("scmp").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1.2f);
		Heyzap.HZInterstitialAd.Show();
		transform.gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}
}
