/*
 * Records which pot shape was picked. The index goes into the static selectedPot, which
 * DecorationHandler and PotBaking read later, the selection rectangle gives way to the progress
 * bar, and TouchObj's collider is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PotShapeHandler : MonoBehaviour {

	public GameObject[] potsArr;
	public static int selectedPot;
	public GameObject SelectionRect,progressBar;
	public static PotShapeHandler Instance;
	// Use this for initialization
	void Start () {
		// Only the first instance to start is stored; later instances leave Instance unchanged.
		if(Instance==null)
		{
			Instance=this;
		}
	}

	public void PotClicked(int num)
	{
		selectedPot = num;
		SelectionRect.SetActive (false);
		progressBar.SetActive (true);
		GameObject.Find ("TouchObj").GetComponent<BoxCollider> ().enabled = true;
	}

	public void MoveButtonToScreen()
	{
		iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",3.5f,"y",-2f,"time",1f,"delay",2f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
	}
	
	void NextScene()
	{
		AdsManager.Instance.Show_AdmobInterstitial ();
		AdsManager.Instance.Update_Firebase_Analytics ("2_LevelSelection");
		// Mathf.Max raises the unlock count to at least 3 without lowering a higher value.
		SelectionHandler.TotalUnlockLevel = Mathf.Max (SelectionHandler.TotalUnlockLevel, 3);
		SceneManager.LoadScene ("LevelSelection");
	}
		// Update is called once per frame
	void Update ()
	{
	}
}
