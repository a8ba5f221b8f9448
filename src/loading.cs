/*
 * Fills the "bar" image by 0.05 per frame, so it is full after 20 frames, then sets the "load"
 * pref to 1, the flag that scene9 polls before loading the main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.Find ("bar").GetComponent<Image> ().fillAmount = 0f;
		PlayerPrefs.SetInt("load",0);
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("bar").GetComponent<Image>().fillAmount < 1)
		{
			GameObject.Find("bar").GetComponent<Image>().fillAmount += 0.05f;
		}

		if(GameObject.Find("bar").GetComponent<Image>().fillAmount >= 1)
		{
			PlayerPrefs.SetInt("load",1);
			
		}

	}
}
