/*
 * Records the chosen cone index in GameManager.slct_cone, reset to 0 on Start, then disables that
 * cone's button, plays effects and loads scene7, which reads the value.
 */
using UnityEngine;
using System.Collections;

public class scene6 : MonoBehaviour {
	
	public GameObject[] cone;
	void Start () {
		GameManager.Instance.slct_cone = 0;
		}
		void Update () {
		}

	IEnumerator cone_slct_work (int i)
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.slct_cone = i;
		cone [i].GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds (0.2f);
		
		
		GameObject.Find ("scmp").GetComponent<AudioSource>().Play();
		GameObject.Find ("Spiral_02.1.3 Portal").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1.2f);
		Application.LoadLevel ("scene7");
	}
}
