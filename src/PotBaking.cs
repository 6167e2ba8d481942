/*
 * Bakes the pot picked in PotShapeHandler. The pot is shown and tweened in, then made draggable;
 * releasing it snaps it to a fixed place at half scale and brings in the blower. Each
 * BelowFireClick raises fireCount, grows the flame and schedules the bake: the BakedPot sprite
 * goes to half alpha after 4 s and to full alpha 4 s later, when the blower leaves and the next
 * button enters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PotBaking : MonoBehaviour {

	public GameObject[] potsArr;
	int fireCount=0;
	// Use this for initialization
	void Start () {

		potsArr [PotShapeHandler.selectedPot].SetActive (true);
		iTween.MoveTo(potsArr[PotShapeHandler.selectedPot],iTween.Hash("x",-3.3f,"y",-2.5f,"time",1f,"delay",1f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","AddDragScript","oncompletetarget",gameObject));
	}
	
	void AddDragScript()
	{
		// The lambda reads selectedPot again when the event is raised, and the pot it finds is
		// passed to SetPotPostion.
		potsArr [PotShapeHandler.selectedPot].AddComponent<DraggableFillItem> ().ActionUpEvent += () => SetPotPostion (potsArr [PotShapeHandler.selectedPot]);
	}

	public void SetPotPostion(GameObject pot)
	{
		// The position and scale are set directly rather than tweened, so the pot jumps to its
		// place in the same frame.
		pot.transform.position = new Vector3 (0f,-1.3f,0f);
		pot.transform.localScale = Vector3.one * 0.5f;
		
		
		iTween.MoveTo(GameObject.Find("Blower"),iTween.Hash("x",-2.48f,"y",-2.3f,"time",1f,"delay",2f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
	}

	void BelowFireClick()
	{
		fireCount = fireCount + 1;
		SetFireFalme ();
		// Each click schedules its own HalfBakedPot, so with three clicks the half and full steps
		// each run three times, every time 4 s after the click that scheduled them.
		Invoke ("HalfBakedPot",4f);
	}

	void SetFireFalme()
	{
		// Counts of 1, 2 and 3 give scales of 0.4, 0.5 and 0.6; any other count gives 0.7.
		if(fireCount==1)
		{
			GameObject.Find ("FireFlame").transform.localScale = Vector3.one * 0.4f;
		}else if(fireCount==2)
		{
			GameObject.Find ("FireFlame").transform.localScale = Vector3.one * 0.5f;
		}else if(fireCount==3)
		{
			GameObject.Find ("FireFlame").transform.localScale = Vector3.one * 0.6f;
		}else
		{
			GameObject.Find ("FireFlame").transform.localScale = Vector3.one * 0.7f;

		}
	}

	void HalfBakedPot()
	{
		GameObject.Find ("BakedPot").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.5f);
		Invoke ("FullBakedPot",4f);
	}

	void FullBakedPot()
	{
		iTween.MoveTo(GameObject.Find("Blower"),iTween.Hash("x",-8f,"y",-2.3f,"time",1f,"delay",0.5f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		// The flame is re-scaled from the current fireCount, which this call leaves unchanged.
		SetFireFalme ();
		GameObject.Find ("BakedPot").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1f);

		iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",3.5f,"y",-2.5f,"time",1f,"delay",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));

	}

	void NextScene()
	{
		AdsManager.Instance.Show_Unity_Skippable ();
		AdsManager.Instance.Update_Firebase_Analytics ("2_LevelSelection");
		// Mathf.Max keeps a higher unlock count, so a replay of this stage never lowers it below
		// its current value.
		SelectionHandler.TotalUnlockLevel = Mathf.Max (SelectionHandler.TotalUnlockLevel, 4);
		SceneManager.LoadScene ("LevelSelection");

	}

	// Update is called once per frame
	void Update () {
	
	}
}
