/*
 * Runs the topping step of the cone. Awake shows the cone chosen in slct_cone, and Start resets
 * the shared fruit and bottle flags and slides in the bottle grid. butons_work stores the chosen
 * bottle in slct_btl and brings it in, and botle_call tilts it and then sets btl_bol. While
 * btl_bol is set, Update cross-fades that bottle's syrup sprite over "shape", then sends the
 * bottle away and brings in the dry-fruit grid. Choosing a fruit sets fr and frt_bol, after which
 * each click inside the cup box spawns that fruit; next_buton loads scene9.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scene8 : MonoBehaviour 
{

	/// <summary>
	/// Last click position, with z forced to 0, used as the spawn point for fruit.
	/// </summary>
	public Vector3 pos;

	/// <summary>
	/// Cone variants; Awake activates only the one whose number matches slct_cone, and a value
	/// outside 1–4 activates none.
	/// </summary>
	public GameObject shp1,shp2,shp3,shp4;

	/// <summary>
	/// Fruit prefabs indexed by fr, which must be a valid index when a click spawns; index 4 also
	/// brings in the next button.
	/// </summary>
	public GameObject[] frts;
	public int fr;


		
	/// <summary>
	/// Awake runs before Start, so the chosen cone is already active on the first frame.
	/// </summary>
	void Awake()
	{
		if(GameManager.Instance.slct_cone == 1)
		{shp1.SetActive(true);}

		if(GameManager.Instance.slct_cone == 2)
		{shp2.SetActive(true);}
		
		if(GameManager.Instance.slct_cone == 3)
		{shp3.SetActive(true);}
		
		if(GameManager.Instance.slct_cone == 4)
		{shp4.SetActive(true);}

	}	
	
	
	// Use this for initialization
	IEnumerator Start () 
	{
		// Clearing these flags keeps clicks and the liquid fade idle until a bottle and a fruit
		// are picked in this scene.
		GameManager.Instance.frt_bol = false;
		GameManager.Instance.slct_btl = 0;
		GameManager.Instance.btl_bol = false;
		
		
		// The grid starts moving 0.3 s after load, and its particles start 0.5 s later, while the
		// 1.3 s move is still running.
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("click_s").GetComponent<AudioSource>().Play();
		iTween.MoveTo( GameObject.Find("grid"), iTween.Hash( "x",-4.09f,"y",-0.42f, "easetype",iTween.EaseType.linear, "time",1.3f));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("g_prt").GetComponent<ParticleSystem>().Play();
			

	}
	

	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			// The x and y of the ray origin are used as the click's world position.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
			pos = new Vector3(ray.origin.x,ray.origin.y,0);
			
			// Only clicks with -1.53 < x < 1.38 and -2.54 < y < -0.37 pass these tests; for
			// example, a click at (0, -1) spawns fruit and one at (0, 0) does not.
			if(ray.origin.x > -1.53f)
			{
				if(ray.origin.x < 1.38f)
				{
					if(ray.origin.y > -2.54f)
					{
						if(ray.origin.y < -0.37f)
						{
							// Each click in the box after frt_bol is set adds another copy, with a
							// random z rotation between 0 and 360 degrees.
							if(GameManager.Instance.frt_bol == true)
							{
								GameObject frt;
								frt = Instantiate(frts[fr], pos, Quaternion.Euler(0,0,Random.Range(0.0f, 360.0f))) as GameObject;
								GameObject.Find("frt_p").GetComponent<ParticleSystem>().Play();
								
								GameObject.Find("cmp").GetComponent<AudioSource>().Play();
								// Parenting makes the spawned fruit follow the "cup" transform.
								frt.transform.parent = GameObject.Find("cup").transform;
								// With fruit index 4 selected, every spawning click sends the next
								// button to (4.01, -0.8); other fruit leave it where it is.
								if(fr == 4)
								{
									iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.01f,"y",-0.8f,"easetype",iTween.EaseType.easeInOutBounce,"time",0.6f));
								}
					
							}
						}
					}
				}
			}
		}
		
		///for liquid  1
		
		if(GameManager.Instance.btl_bol == true)
		{
			// Each frame, the selected syrup sprite gains 0.003 alpha and "shape" loses 0.003,
			// with RGB reset to white; starting from 0 and 1, that takes about 1/0.003 ≈ 334
			// frames.
			if(GameManager.Instance.slct_btl == 1)
			{
				GameObject.Find("s1").GetComponent<SpriteRenderer>().color = new Color (1,1,1,GameObject.Find("s1").GetComponent<SpriteRenderer>().color.a+0.003f);
				GameObject.Find("shape").GetComponent<SpriteRenderer>().color = new Color (1,1,1, GameObject.Find("shape").GetComponent<SpriteRenderer>().color.a- 0.003f);
				
				// The pour counts as done only when the syrup is fully opaque and "shape" is fully
				// transparent in the same frame.
				if(GameObject.Find("s1").GetComponent<SpriteRenderer>().color.a >= 1)
				{
					if(GameObject.Find("shape").GetComponent<SpriteRenderer>().color.a <= 0)
					{
						Debug.Log("s11111");
						GameObject.Find("green").GetComponent<ParticleSystem>().Stop();
						GameObject.Find("splash_snd").GetComponent<AudioSource>().Stop();
						
						// The bottle straightens after a 1 s delay and starts sliding to x 6 after
						// 1.2 s, overlapping the end of the rotation.
						iTween.RotateTo(GameObject.Find("bottle1"), iTween.Hash("z",0,"easetype",iTween.EaseType.easeInBounce,"time",0.5f,"delay",1f));
						iTween.MoveTo(GameObject.Find("bottle1"), iTween.Hash("x",6,"easetype",iTween.EaseType.linear,"time",1.3f,"delay",1.2f));
			
						// Clearing btl_bol in the same frame ends the fade, so this completion
						// block runs once per pour.
						StartCoroutine("dry_fruit_grid");
						GameManager.Instance.btl_bol = false;
						

					
					}
				}
				
			}
			
			//////for liquid 2
			if(GameManager.Instance.slct_btl == 2)
			{
				// Same fade and completion as bottle 1, using s2, the purple particles and
				// bottle2.
				GameObject.Find("s2").GetComponent<SpriteRenderer>().color = new Color (1,1,1,GameObject.Find("s2").GetComponent<SpriteRenderer>().color.a+0.003f);
				GameObject.Find("shape").GetComponent<SpriteRenderer>().color = new Color (1,1,1, GameObject.Find("shape").GetComponent<SpriteRenderer>().color.a- 0.003f);
				
				if(GameObject.Find("s2").GetComponent<SpriteRenderer>().color.a >= 1)
				{
					if(GameObject.Find("shape").GetComponent<SpriteRenderer>().color.a <= 0)
					{
						Debug.Log("s22");
						GameObject.Find("purple").GetComponent<ParticleSystem>().Stop();
						GameObject.Find("splash_snd").GetComponent<AudioSource>().Stop();
						iTween.RotateTo(GameObject.Find("bottle2"), iTween.Hash("z",0,"easetype",iTween.EaseType.easeInBounce,"time",0.5f,"delay",1f));
						iTween.MoveTo(GameObject.Find("bottle2"), iTween.Hash("x",6,"easetype",iTween.EaseType.linear,"time",1.3f,"delay",1.2f));
			
						StartCoroutine("dry_fruit_grid");
						GameManager.Instance.btl_bol = false;
						

					}
				}
			}
			
			//////for liquid  3
			if(GameManager.Instance.slct_btl == 3)
			{
				// Same fade and completion as bottle 1, using s3, the blue particles and bottle3.
				GameObject.Find("s3").GetComponent<SpriteRenderer>().color = new Color (1,1,1,GameObject.Find("s3").GetComponent<SpriteRenderer>().color.a+0.003f);
				GameObject.Find("shape").GetComponent<SpriteRenderer>().color = new Color (1,1,1, GameObject.Find("shape").GetComponent<SpriteRenderer>().color.a- 0.003f);
				
				if(GameObject.Find("s3").GetComponent<SpriteRenderer>().color.a >= 1)
				{
					if(GameObject.Find("shape").GetComponent<SpriteRenderer>().color.a <= 0)
					{
						Debug.Log("s33");
						GameObject.Find("blue").GetComponent<ParticleSystem>().Stop();
						GameObject.Find("splash_snd").GetComponent<AudioSource>().Stop();
						iTween.RotateTo(GameObject.Find("bottle3"), iTween.Hash("z",0,"easetype",iTween.EaseType.easeInBounce,"time",0.5f,"delay",1f));
						iTween.MoveTo(GameObject.Find("bottle3"), iTween.Hash("x",6,"easetype",iTween.EaseType.linear,"time",1.3f,"delay",1.2f));
			
						StartCoroutine("dry_fruit_grid");
						GameManager.Instance.btl_bol = false;
						

					}
				}
			}
			
			//////for liquid  4
			if(GameManager.Instance.slct_btl == 4)
			{
				// Same fade and completion as bottle 1, using s4, the brown particles and bottle4.
				GameObject.Find("s4").GetComponent<SpriteRenderer>().color = new Color (1,1,1,GameObject.Find("s4").GetComponent<SpriteRenderer>().color.a+0.003f);
				GameObject.Find("shape").GetComponent<SpriteRenderer>().color = new Color (1,1,1, GameObject.Find("shape").GetComponent<SpriteRenderer>().color.a- 0.003f);
				
				if(GameObject.Find("s4").GetComponent<SpriteRenderer>().color.a >= 1)
				{
					if(GameObject.Find("shape").GetComponent<SpriteRenderer>().color.a <= 0)
					{
						Debug.Log("s44");
						GameObject.Find("brown").GetComponent<ParticleSystem>().Stop();
						GameObject.Find("splash_snd").GetComponent<AudioSource>().Stop();
						iTween.RotateTo(GameObject.Find("bottle4"), iTween.Hash("z",0,"easetype",iTween.EaseType.easeInBounce,"time",0.5f,"delay",1f));
						iTween.MoveTo(GameObject.Find("bottle4"), iTween.Hash("x",6,"easetype",iTween.EaseType.linear,"time",1.3f,"delay",1.2f));
			
						StartCoroutine("dry_fruit_grid");
						GameManager.Instance.btl_bol = false;

					}
				}
			}
		}
}

	/// <summary>
	/// Tilts the bottle chosen in slct_btl to 40 degrees, then starts its particles and the splash
	/// sound 0.2 s later. It sets btl_bol 0.3 s after that, so the fade in Update begins 0.5 + 0.2
	/// + 0.3 = 1 s after the coroutine starts. If slct_btl is not 1–4, only the log runs.
	/// </summary>
	IEnumerator bottles_work()
	{ yield return new WaitForSeconds(0.5f);
		Debug.Log("botless");
		if(GameManager.Instance.slct_btl == 1)
		{
			iTween.RotateTo(GameObject.Find("bottle1"), iTween.Hash("z",40,"easetype",iTween.EaseType.easeInBounce,"time",0.5f));
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("green").GetComponent<ParticleSystem>().Play();
			GameObject.Find("splash_snd").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.3f);
			GameManager.Instance.btl_bol = true;
			
		}
		if(GameManager.Instance.slct_btl == 2)
		{
			iTween.RotateTo(GameObject.Find("bottle2"), iTween.Hash("z",40,"easetype",iTween.EaseType.easeInBounce,"time",0.5f));
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("purple").GetComponent<ParticleSystem>().Play();
			GameObject.Find("splash_snd").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.3f);
			GameManager.Instance.btl_bol = true;
		}
		if(GameManager.Instance.slct_btl == 3)
		{
			iTween.RotateTo(GameObject.Find("bottle3"), iTween.Hash("z",40,"easetype",iTween.EaseType.easeInBounce,"time",0.5f));
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("blue").GetComponent<ParticleSystem>().Play();
			GameObject.Find("splash_snd").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.3f);
			GameManager.Instance.btl_bol = true;
		}
		if(GameManager.Instance.slct_btl == 4)
		{
			iTween.RotateTo(GameObject.Find("bottle4"), iTween.Hash("z",40,"easetype",iTween.EaseType.easeInBounce,"time",0.5f));
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("brown").GetComponent<ParticleSystem>().Play();
			GameObject.Find("splash_snd").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.3f);
			GameManager.Instance.btl_bol = true;
		}
	}
	/// <summary>
	/// Starts the pour, which relies on slct_btl already being set by butons_work.
	/// </summary>
	public void botle_call()
	{
		StartCoroutine("bottles_work");
	}
	
	/// <summary>
	/// Records the bottle at once, then after 0.3 s disables button "btn"+b (for example, "btn2"
	/// for b = 2). It slides the grid out to x -6 and moves that bottle to (3.81, -0.76), enabling
	/// the bottle's collider 0.2 s after that move starts.
	/// </summary>
	IEnumerator butons_work(int b)
	{
		GameManager.Instance.slct_btl = b;
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("btn"+b).GetComponent<tk2dButton>().enabled = false;
		if(b == 1)
		{
			iTween.MoveTo( GameObject.Find("grid"), iTween.Hash( "x",-6f,"y",-0.42f, "easetype",iTween.EaseType.linear, "time",1.3f));
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("bottle1"), iTween.Hash("x",3.81f,"y",-0.76f,"easetype",iTween.EaseType.linear,"time",1.2f));
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("bottle1").GetComponent<BoxCollider>().enabled = true;
		}
		if(b == 2)
		{
			iTween.MoveTo( GameObject.Find("grid"), iTween.Hash( "x",-6f,"y",-0.42f, "easetype",iTween.EaseType.linear, "time",1.3f));
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("bottle2"), iTween.Hash("x",3.81f,"y",-0.76f,"easetype",iTween.EaseType.linear,"time",1.2f));
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("bottle2").GetComponent<BoxCollider>().enabled = true;
		}
		if(b == 3)
		{
			iTween.MoveTo( GameObject.Find("grid"), iTween.Hash( "x",-6f,"y",-0.42f, "easetype",iTween.EaseType.linear, "time",1.3f));
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("bottle3"), iTween.Hash("x",3.81f,"y",-0.76f,"easetype",iTween.EaseType.linear,"time",1.2f));
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("bottle3").GetComponent<BoxCollider>().enabled = true;
		}
		if(b == 4)
		{
			iTween.MoveTo( GameObject.Find("grid"), iTween.Hash( "x",-6f,"y",-0.42f, "easetype",iTween.EaseType.linear, "time",1.3f));
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("bottle4"), iTween.Hash("x",3.81f,"y",-0.76f,"easetype",iTween.EaseType.linear,"time",1.2f));
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("bottle4").GetComponent<BoxCollider>().enabled = true;
			
		}
	}
	
	
	/// <summary>
	/// After a 0.5 s wait, moves the dry-fruit grid to the same spot the bottle grid reached in
	/// Start.
	/// </summary>
	IEnumerator dry_fruit_grid()
	{ yield return new WaitForSeconds(0.5f);
	  iTween.MoveTo( GameObject.Find("d_grid"), iTween.Hash( "x",-4.09f,"y",-0.42f, "easetype",iTween.EaseType.linear, "time",1.3f));
	}


	/// <summary>
	/// fr changes at once, but frt_bol is set only after 0.3 s. On a first pick, clicks in that
	/// window spawn nothing; if frt_bol is already set from an earlier pick, clicks spawn the new
	/// fruit immediately.
	/// </summary>
	IEnumerator dry_fruit_buton(int bt)
	{   
        fr = bt;
       
		Debug.Log(fr);
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		GameManager.Instance.frt_bol = true;
	}


	  /// <summary>
	  /// Plays the click, then 0.2 s later the sound and portal particles, and loads scene9 0.6 s
	  /// after starting.
	  /// </summary>
	  IEnumerator next_buton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("cmp").GetComponent<AudioSource>().Play();
		GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel("scene9");
	}

}
