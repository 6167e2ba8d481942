/*
 * Slides the title and the play button onto the screen at start and adds DownArrowEffect to the
 * play button once it lands. NextLevel requests an interstitial, updates analytics and loads level
 * selection.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartMenuObjects ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void StartMenuObjects()
	{
		iTween.MoveTo(GameObject.Find("Title"),iTween.Hash("x",0f,"y",1f,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		// The 1 s delay starts this move as the title's 1 s move ends; nameefect runs from its
		// oncomplete.
		iTween.MoveTo(GameObject.Find("PlayBtn"),iTween.Hash("x",-1.2f,"y",-1f,"time",2f,"delay",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","nameefect","oncompletetarget",gameObject));
	}
	void nameefect()
	{
		GameObject.Find ("PlayBtn").AddComponent<DownArrowEffect>();

	}

	public void NextLevel()
	{
		AdsManager.Instance.Show_AdmobInterstitial ();
		AdsManager.Instance.Update_Firebase_Analytics ("2_LevelSelection");
		Application.LoadLevel("LevelSelection");
	}

}
