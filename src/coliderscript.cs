/*
 * Runs the cutting step. When this object, tagged knife_tag, enters a trigger tagged s_shape, the
 * sprites c1, c2 and c3 fade a little. Once all three are transparent, the shape's collider is
 * switched off, the knife slides away and "next" comes in. Every object is looked up by name at
 * the time of the call, so those names must exist in the scene.
 */
using UnityEngine;
using System.Collections;

public class coliderscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log("start");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Unity runs a trigger callback that returns IEnumerator as a coroutine, so the tag test below
	/// happens only after the 0.2 s wait.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col) {
		yield return new WaitForSeconds(0.2f);
		if(this.gameObject.transform.tag == "knife_tag" && col.gameObject.transform.tag == "s_shape") {
		GameObject.Find("cut_snd").GetComponent<AudioSource>().Play();
		// Each hit rebuilds the colour as white with alpha lowered by 0.05, which drops any tint.
		// Starting from alpha 1, it takes about twenty hits to reach 0.
		GameObject.Find("c1").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find("c1").GetComponent<SpriteRenderer>().color.a - 0.05f);
		GameObject.Find("c2").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find("c2").GetComponent<SpriteRenderer>().color.a - 0.05f);
		GameObject.Find("c3").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find("c3").GetComponent<SpriteRenderer>().color.a - 0.05f);
		GameObject.Find("snow_prt").GetComponent<ParticleSystem>().Play();
			if(GameObject.Find("c1").GetComponent<SpriteRenderer>().color.a <= 0) {
				if(GameObject.Find("c2").GetComponent<SpriteRenderer>().color.a <= 0) {
					if(GameObject.Find("c3").GetComponent<SpriteRenderer>().color.a <= 0) {
						col.gameObject.GetComponent<BoxCollider>().enabled = false;
						GameObject.Find("cut_snd").GetComponent<AudioSource>().Stop();
						iTween.MoveTo(GameObject.Find("knife"),iTween.Hash("x",8f, "easetype", iTween.EaseType.linear,"time",2.0f));

						Debug.Log("shapessss");
						GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
						GameObject.Find("scmp").GetComponent<AudioSource>().Play();
						// The button moves in 2.3 s after the knife's 2 s slide starts, so that
						// slide has already ended.
						yield return new WaitForSeconds(2.3f);
						iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.54f,"y",-1.55f, "easetype", iTween.EaseType.easeInBounce,"time",1.0f));
					}
				}
			}
		}
	}
}
