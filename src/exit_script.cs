/*
 * Shows the exit popup while Escape is held and disables the Play, Rate and More buttons.
 * exit_btns then handles the popup's choices, and only case 3 hides the popup and re-enables those
 * three buttons.
 */
using UnityEngine;

public class exit_script : MonoBehaviour 
{
	public GameObject popup;

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(Input.GetKey(KeyCode.Escape))
		{
			popup.SetActive(true);
			GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Rate").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("More").GetComponent<tk2dButton>().enabled = false;
		}
		
	}
	void exit_btns(int btn)
	{
		// Case 1 and case 4 open store pages, case 2 quits, and case 3 closes the popup; any other
		// value does nothing.
		switch(btn)
		{
		case 1:
			Debug.Log("rate");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.taldatec.ice.cone.maker");
			break;
			
		case 2:
			Debug.Log("no");
			Application.Quit();
			break;
			
		case 3:
			Debug.Log("nthng");
			popup.SetActive(false);
			GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("Rate").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("More").GetComponent<tk2dButton>().enabled = true;
			break;
			
		case 4:
			Debug.Log("more");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ZenraNix");
			break;
		}
	}
}
