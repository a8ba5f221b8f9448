/*
 * Runs the four-variant scene that follows scene3, again keyed by GameManager.Instance.slct_itm.
 * Awake activates the matching s object and Start slides it in. Start also makes the five "w_s"
 * objects draggable. snow_work, reached through the public snow_work_call, moves the variant off
 * to the right and arms the pulsing m_btn. button_work then grows ice_lyr and brings in "next",
 * and next_buton loads scene5.
 */
using UnityEngine;
using System.Collections;
using Heyzap;

public class scene4 : MonoBehaviour 
{
	/// <summary>
	/// Scaled to full size over 3 s by button_work.
	/// </summary>
	public GameObject ice_lyr;
	/// <summary>
	/// Button that pulses between its scale and 1.2 once snow_work arms it; button_work disables it
	/// again.
	/// </summary>
	public GameObject m_btn;
	/// <summary>
	/// Particle effect that runs only while ice_lyr is growing.
	/// </summary>
	public GameObject ice_prt;

	/// <summary>
	/// The four variants; only the one matching slct_itm is activated and moved.
	/// </summary>
	public GameObject s1;
	public GameObject s2;
	public GameObject s3;
	public GameObject s4;

	
	void Awake()
	{
		if(GameManager.Instance.slct_itm==1)
		{
			s1.SetActive(true);
		}
		if(GameManager.Instance.slct_itm==2)
		{
			s2.SetActive(true);
		}
		if(GameManager.Instance.slct_itm==3)
		{
			s3.SetActive(true);
		}
		if(GameManager.Instance.slct_itm==4)
		{
			s4.SetActive(true);
		}

	}
	IEnumerator Start () 
	{
		// Reset on entry so the count from any earlier pass does not carry over.
		GameManager.Instance.s_count=0;
		yield return new WaitForSeconds(0.3f);
		if(GameManager.Instance.slct_itm==1)
		{
			iTween.MoveTo(s1,iTween.Hash("x",3.53f,"y",-1.45f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			// Waits only 0.3 s of the 1.5 s move, so the hand and drag setup happen while the
			// variant is still sliding.
			yield return new WaitForSeconds(0.3f);
			GameObject.Find("hand").transform.position = new Vector2(4f,-0.33f);
			// Looks up w_s1 to w_s5 by name; each collider is enabled 0.1 s after Drag is added,
			// so the loop takes 0.5 s.
			for(int i=1;i<=5;i++)
			{
				GameObject.Find("w_s"+i).AddComponent<Drag>();
				yield return new WaitForSeconds(0.1f);
				GameObject.Find("w_s"+i).GetComponent<BoxCollider>().enabled=true;
			}
		}
		
		if(GameManager.Instance.slct_itm==2)
		{
			iTween.MoveTo(s2,iTween.Hash("x",3.53f,"y",-1.45f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			yield return new WaitForSeconds(0.3f);
			GameObject.Find("hand").transform.position = new Vector2(4f,-0.33f);
			for(int i=1;i<=5;i++)
			{
				GameObject.Find("w_s"+i).AddComponent<Drag>();
				yield return new WaitForSeconds(0.1f);
				GameObject.Find("w_s"+i).GetComponent<BoxCollider>().enabled=true;
			}
		}
		if(GameManager.Instance.slct_itm==3)
		{
			iTween.MoveTo(s3,iTween.Hash("x",3.53f,"y",-1.45f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			yield return new WaitForSeconds(0.3f);
			GameObject.Find("hand").transform.position = new Vector2(4f,-0.33f);
			for(int i=1;i<=5;i++)
			{
				GameObject.Find("w_s"+i).AddComponent<Drag>();
				yield return new WaitForSeconds(0.1f);
				GameObject.Find("w_s"+i).GetComponent<BoxCollider>().enabled=true;
			}
		}
		if(GameManager.Instance.slct_itm==4)
		{
			iTween.MoveTo(s4,iTween.Hash("x",3.53f,"y",-1.45f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			yield return new WaitForSeconds(0.3f);
			GameObject.Find("hand").transform.position = new Vector2(4f,-0.33f);
			for(int i=1;i<=5;i++)
			{
				GameObject.Find("w_s"+i).AddComponent<Drag>();
				yield return new WaitForSeconds(0.1f);
				GameObject.Find("w_s"+i).GetComponent<BoxCollider>().enabled=true;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator snow_work()
	{
		yield return new WaitForSeconds(1.0f);
		if(GameManager.Instance.slct_itm==1)
		{
			// Slides the variant to x = 8, off to the right, over 1.5 s. The button starts pulsing
			// 0.5 s into that move.
			iTween.MoveTo(s1,iTween.Hash("x",8f,"y",-1.45f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			yield return new WaitForSeconds(0.5f);
			iTween.ScaleTo(m_btn,iTween.Hash("scale", new Vector3(1.2f,1.2f,1f),"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			m_btn.GetComponent<tk2dButton>().enabled=true;
		}
		if(GameManager.Instance.slct_itm==2)
		{
			iTween.MoveTo(s2,iTween.Hash("x",8f,"y",-1.45f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			yield return new WaitForSeconds(0.5f);
			iTween.ScaleTo(m_btn,iTween.Hash("scale", new Vector3(1.2f,1.2f,1f),"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			m_btn.GetComponent<tk2dButton>().enabled=true;
		}
		if(GameManager.Instance.slct_itm==3)
		{
			iTween.MoveTo(s3,iTween.Hash("x",8f,"y",-1.45f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			yield return new WaitForSeconds(0.5f);
			iTween.ScaleTo(m_btn,iTween.Hash("scale", new Vector3(1.2f,1.2f,1f),"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			m_btn.GetComponent<tk2dButton>().enabled=true;
		}
		if(GameManager.Instance.slct_itm==4)
		{
			iTween.MoveTo(s4,iTween.Hash("x",8f,"y",-1.45f,"easetype", iTween.EaseType.linear ,"time",1.5f));
			yield return new WaitForSeconds(0.5f);
			iTween.ScaleTo(m_btn,iTween.Hash("scale", new Vector3(1.2f,1.2f,1f),"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			m_btn.GetComponent<tk2dButton>().enabled=true;
		}
		
	}

	/// <summary>
	/// Public entry point that starts snow_work by name.
	/// </summary>
	public void snow_work_call()
	{
		StartCoroutine("snow_work");
	}
	
	/// <summary>
	/// Disables m_btn so it cannot start a second run. It plays the machine sound and ice particles
	/// for about 3.5 s. ice_lyr grows over 3 s, then "next" moves in with easeInBack.
	/// </summary>
	IEnumerator button_work()
	{
		iTween.ScaleTo(m_btn,iTween.Hash("scale", new Vector3(1f,1f,1f),"easetype", iTween.EaseType.linear));
		m_btn.GetComponent<tk2dButton>().enabled=false;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("machine_s").GetComponent<AudioSource>().Play();
		ice_prt.GetComponent<ParticleSystem>().Play();	
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(ice_lyr,iTween.Hash("scale", new Vector3(1f,1f,1f),"easetype", iTween.EaseType.linear ,"time",3.0f));
		yield return new WaitForSeconds(3.3f);
		GameObject.Find("machine_s").GetComponent<AudioSource>().Stop();
		ice_prt.GetComponent<ParticleSystem>().Stop();	
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.99,"y",-1.44f,"easetype", iTween.EaseType.easeInBack ,"time",1f));
	}
	
	/// <summary>
	/// Plays the effects, then loads scene5 1.3 s after the click.
	/// </summary>
	IEnumerator next_buton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("scmp").GetComponent<AudioSource>().Play();
		GameObject.Find("part_thrd").GetComponent<ParticleSystem>().Play();	
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("scene5");
	}
	
}
