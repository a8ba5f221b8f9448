/*
 * Runs the filling scene. Awake shows one of s1 to s4 according to GameManager.Instance.slct_itm.
 * Start slides w_jug in and makes it draggable. jug_call_fun then plays a fixed timed sequence
 * that fills w_s1 to w_s5 in turn, sends the jug off screen and brings in "next". Timing rests on
 * coroutine waits matched to iTween durations, so changing one duration means checking the waits
 * around it.
 */
using UnityEngine;
using System.Collections;

public class scene2 : MonoBehaviour {
	public GameObject s1,s2,s3,s4;
	public GameObject w_lyr;
	// Use this for initialization
	void Awake() {
		// Awake runs before Start, so the chosen part is visible before any animation. A value
		// outside 1 to 4 leaves all four hidden.
		if(GameManager.Instance.slct_itm == 1) {
			s1.SetActive(true);
		}
		if(GameManager.Instance.slct_itm == 2) {
			s2.SetActive(true);
		}
		if(GameManager.Instance.slct_itm == 3) {
			s3.SetActive(true);
		}
		if(GameManager.Instance.slct_itm == 4) {
			s4.SetActive(true);
		}
	}
	IEnumerator Start () {
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("w_jug"),iTween.Hash("x",3f,"y",-1.41f, "easetype", iTween.EaseType.linear,"time",1.3f));
		yield return new WaitForSeconds(0.7f);
		GameObject.Find("hand").transform.position = new Vector2(2.96f,0);
		yield return new WaitForSeconds(1.5f);
		// The jug's move runs from 0.2 s to 1.5 s. Drag is added at 2.4 s and the collider is
		// enabled at 2.5 s, so both come after the jug has arrived.
		GameObject.Find("w_jug").AddComponent<Drag>();
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("w_jug").GetComponent<BoxCollider>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Five identical cycles: rotate to z 0, then after 0.6 s start the sound and show w_lyr. After
	/// 0.5 s, scale the next w_s part to 1 over 2.2 s, then wait 2.5 s. Stop the sound, hide w_lyr,
	/// play Hit_01, rotate to z -55 and move on. Each cycle takes 0.2 + 0.6 + 0.5 + 2.5 + 0.2 + 0.7
	/// = 4.7 s.
	/// </summary>
	IEnumerator jug_work_fun() {
		yield return new WaitForSeconds(0.3f);
		// The first cycle pours where the jug already stands. Only the later cycles move it first.
		iTween.RotateTo(GameObject.Find("w_jug"),iTween.Hash("z",0,"easetype", iTween.EaseType.easeInOutBack,"time",0.5f));
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("filing").GetComponent<AudioSource>().Play();
		w_lyr.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		// The 2.5 s wait leaves 0.3 s after this 2.2 s scale. A shorter wait would stop the sound
		// while the part is still growing.
		iTween.ScaleTo(GameObject.Find("w_s1"),iTween.Hash("scale",new Vector3(1,1,1),"easetype", iTween.EaseType.linear,"time",2.2f));
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("filing").GetComponent<AudioSource>().Stop();
		w_lyr.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Hit_01").GetComponent<ParticleSystem>().Play();
		iTween.RotateTo(GameObject.Find("w_jug"),iTween.Hash("z",-55,"easetype", iTween.EaseType.easeInOutBack,"time",0.5f));
		yield return new WaitForSeconds(0.7f);
		// Pour spots in order are (0.32, -0.64), (0.76, -0.79), (1.28, -1.01) and (0.27, -1.01).
		// The rotation back to z 0 starts 0.2 s into each 0.5 s move.
		iTween.MoveTo(GameObject.Find("w_jug"),iTween.Hash("x",0.32f,"y",-0.64f, "easetype", iTween.EaseType.linear,"time",0.5f));
		yield return new WaitForSeconds(0.2f);
		iTween.RotateTo(GameObject.Find("w_jug"),iTween.Hash("z",0,"easetype", iTween.EaseType.easeInOutBack,"time",0.5f));
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("filing").GetComponent<AudioSource>().Play();
		w_lyr.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(GameObject.Find("w_s2"),iTween.Hash("scale",new Vector3(1,1,1),"easetype", iTween.EaseType.linear,"time",2.2f));
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("filing").GetComponent<AudioSource>().Stop();
		w_lyr.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Hit_01").GetComponent<ParticleSystem>().Play();
		iTween.RotateTo(GameObject.Find("w_jug"),iTween.Hash("z",-55,"easetype", iTween.EaseType.easeInOutBack,"time",0.5f));
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(GameObject.Find("w_jug"),iTween.Hash("x",0.76f,"y",-0.79f, "easetype", iTween.EaseType.linear,"time",0.5f));
		// This cycle has no 0.2 s gap, so the move and the rotation start together.
		iTween.RotateTo(GameObject.Find("w_jug"),iTween.Hash("z",0,"easetype", iTween.EaseType.easeInOutBack,"time",0.5f));
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("filing").GetComponent<AudioSource>().Play();
		w_lyr.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(GameObject.Find("w_s3"),iTween.Hash("scale",new Vector3(1,1,1),"easetype", iTween.EaseType.linear,"time",2.2f));
		yield return new WaitForSeconds(2.5f);
		w_lyr.SetActive(false);
		GameObject.Find("filing").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Hit_01").GetComponent<ParticleSystem>().Play();
		iTween.RotateTo(GameObject.Find("w_jug"),iTween.Hash("z",-55,"easetype", iTween.EaseType.easeInOutBack,"time",0.5f));
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(GameObject.Find("w_jug"),iTween.Hash("x",1.28f,"y",-1.01f, "easetype", iTween.EaseType.linear,"time",0.5f));
		yield return new WaitForSeconds(0.2f);
		iTween.RotateTo(GameObject.Find("w_jug"),iTween.Hash("z",0,"easetype", iTween.EaseType.easeInOutBack,"time",0.5f));
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("filing").GetComponent<AudioSource>().Play();
		w_lyr.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(GameObject.Find("w_s4"),iTween.Hash("scale",new Vector3(1,1,1),"easetype", iTween.EaseType.linear,"time",2.2f));
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("filing").GetComponent<AudioSource>().Stop();
		w_lyr.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Hit_01").GetComponent<ParticleSystem>().Play();
		iTween.RotateTo(GameObject.Find("w_jug"),iTween.Hash("z",-55,"easetype", iTween.EaseType.easeInOutBack,"time",0.5f));
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(GameObject.Find("w_jug"),iTween.Hash("x",0.27f,"y",-1.01f, "easetype", iTween.EaseType.linear,"time",0.5f));
		yield return new WaitForSeconds(0.2f);
		iTween.RotateTo(GameObject.Find("w_jug"),iTween.Hash("z",0,"easetype", iTween.EaseType.easeInOutBack,"time",0.5f));
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("filing").GetComponent<AudioSource>().Play();
		w_lyr.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(GameObject.Find("w_s5"),iTween.Hash("scale",new Vector3(1,1,1),"easetype", iTween.EaseType.linear,"time",2.2f));
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("filing").GetComponent<AudioSource>().Stop();
		w_lyr.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Hit_01").GetComponent<ParticleSystem>().Play();
		iTween.RotateTo(GameObject.Find("w_jug"),iTween.Hash("z",-55,"easetype", iTween.EaseType.easeInOutBack,"time",0.5f));
		yield return new WaitForSeconds(0.6f);
		// After the last pour the jug leaves toward x 6 over 1 s, and next slides in 1.2 s later.
		iTween.MoveTo(GameObject.Find("w_jug"),iTween.Hash("x",6f,"y",-1.01f, "easetype", iTween.EaseType.linear,"time",1f));
		yield return new WaitForSeconds(1.2f);
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.67f,"y",-1.58f, "easetype", iTween.EaseType.linear,"time",1.0f));
	}
	public void jug_call_fun() {
		// Started by name, so StopCoroutine with the same string can halt it. Calling again
		// mid-sequence starts a second, overlapping run.
		StartCoroutine("jug_work_fun");
	}
	IEnumerator next_buton() {
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
		GameObject.Find("scmp").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		// The click plays first. The portal and scmp follow 0.2 s later, and scene3 loads one
		// second after that.
		Application.LoadLevel("scene3");
	}
}
