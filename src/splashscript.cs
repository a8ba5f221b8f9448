using UnityEngine;

public class splashscript : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		
		// Clears any leftover flag before showing child 1, so only a new signal moves to
		// mainscene.
		PlayerPrefs.SetInt("load",0);
		gameObject.transform.GetChild(1).gameObject.SetActive(true);
		
		
	}
	
	// Update is called once per frame
	void Update () 
    {

        if (PlayerPrefs.GetInt("load") == 1)
        {

            PlayerPrefs.SetInt("load", 0);
            Application.LoadLevel("mainscene");
		}
		

		
	}


}
