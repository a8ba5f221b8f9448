/*
 * Handles the item choice. box_work stores index i in GameManager.Instance.slct_itm, which scene2
 * reads. It disables that box's button so it can't be pressed twice, then loads scene2 after one
 * second. i must be a valid index into box.
 */
using UnityEngine;
using System.Collections;

public class scene1 : MonoBehaviour {
	public GameObject[] box;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator box_work(int i) {
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("Liberate_05 Fairydust").GetComponent<ParticleSystem>().Play();
			GameManager.Instance.slct_itm = i;
		box[i].GetComponent<tk2dButton>().enabled = false;
			yield return new WaitForSeconds(1.0f);	
				Application.LoadLevel("scene2");
	}
}
