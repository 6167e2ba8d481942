/*
 * Runs the stone moulding stage. The hammer slides in, and each HammerClick plays its Animator for
 * one second and then shortens BigStone's y scale by 0.25. After four strikes the hammer leaves
 * and the water basket enters. The remaining methods are not part of Start's chain; each one
 * starts a single step when it is called, and hammerCount is the only state kept between calls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MouldingHandler : MonoBehaviour {

	private GameObject hammerObj;
	/// <summary>
	/// The coroutine increments this before its wait, so the value already counts the current
	/// strike when it is checked afterwards.
	/// </summary>
	private int hammerCount=0;
	// Use this for initialization
	void Start () 
	{
		hammerObj=GameObject.Find("Hammer");
		iTween.MoveTo(hammerObj,iTween.Hash("x",1f,"y",1f,"time",1f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
	}	

	void TEstingMethod()
	{
		// Its oncomplete calls TETSING2, which starts the basket Animator and the particles and
		// then scales TableWater over 5 s.
		iTween.MoveTo(GameObject.Find("WaterBasket"),iTween.Hash("x",2f,"y",1f,"time",1f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","TETSING2","oncompletetarget",gameObject));
	}


	void TETSING2()
	{
		GameObject.Find ("WaterBasket").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("pani").GetComponent<ParticleSystem> ().Play ();
		print ("helloworld////");
		iTween.ScaleTo(GameObject.Find("TableWater"),iTween.Hash("x",1f,"y",1f,"time",5f,"easetype", iTween.EaseType.linear,"oncomplete","HandleBasket","oncompletetarget",gameObject));
		
	}

	void HammerClick()
	{
		// The button stays disabled for the coroutine's 1 s, so strikes cannot overlap; it is
		// re-enabled before the scale change, except after the fourth strike, while the hammer leaves.
		hammerObj.GetComponent<tk2dButton>().enabled=false;
		StartCoroutine(HammerAnimation());
	}

	IEnumerator HammerAnimation()
	{
		hammerCount++;
		hammerObj.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds(1f);
		hammerObj.GetComponent<Animator>().enabled = false;
		hammerObj.GetComponent<tk2dButton>().enabled=hammerCount<4;
		// If BigStone starts at a y of 1, the four strikes leave 0.75, 0.5, 0.25 and 0. The x and
		// z scales are reset to 1 each time.
		float newVal=GameObject.Find ("BigStone").transform.localScale.y-0.25f;
		GameObject.Find ("BigStone").transform.localScale = new Vector3 (1f,newVal,1f);

		if(hammerCount==4)
		{
			iTween.MoveTo(hammerObj,iTween.Hash("x",8f,"y",1f,"time",1f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
			
			iTween.MoveTo(GameObject.Find("WaterBasket"),iTween.Hash("x",2f,"y",1f,"time",1f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		}
	}

	void WaterClicked()
	{
		GameObject.Find ("WaterBasket").GetComponent<Animator> ().enabled = true;
		// The button is disabled as the Animator starts, and nothing here re-enables it, so the
		// basket animation is started once.
		GameObject.Find ("WaterBasket").GetComponent<tk2dButton>().enabled=false;
	}

	void MoveHand()
	{
		iTween.MoveTo(GameObject.Find("HandParent"),iTween.Hash("x",0f,"y",0f,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
	}

	void PlayHandsAnimation()
	{
		GameObject.Find ("HandParent").GetComponent<TreeEffect> ().enabled = true;
		GameObject.Find ("HandObj1").GetComponent<tk2dButton> ().enabled = false;
		// HandObj1's button stays disabled, so the effect runs until StopHandsAnimation turns it
		// off 5 s later.
		Invoke ("StopHandsAnimation",5f);
	}

	void StopHandsAnimation()
	{
		GameObject.Find ("HandParent").GetComponent<TreeEffect> ().enabled = false;
		
		iTween.MoveTo(GameObject.Find("HandParent"),iTween.Hash("x",-7f,"y",0f,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));

		// The mesh swap happens at once, while HandParent is still waiting out its 1 s delay
		// before it moves.
		GameObject.Find ("TableWater").GetComponent<MeshRenderer> ().enabled = false;
		GameObject.Find ("CrushedStone").GetComponent<MeshRenderer> ().enabled = false;
		GameObject.Find ("Soil").GetComponent<MeshRenderer> ().enabled = true;
		
		iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",4f,"y",-2.4f,"time",3f,"delay",1f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
	}

	void NextScene()
	{
		AdsManager.Instance.Show_Applovin_Interstitial ();
		AdsManager.Instance.Update_Firebase_Analytics ("2_LevelSelection");
		// The moulding stage raises the unlock count to 2; a replay keeps later stages unlocked.
		SelectionHandler.TotalUnlockLevel = Mathf.Max (SelectionHandler.TotalUnlockLevel, 2);
		SceneManager.LoadScene ("LevelSelection");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
