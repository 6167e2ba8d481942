/*
 * Drives the pot decoration scene as a chain of tweens and callbacks. The pot picked in
 * PotShapeHandler is shown and the paint button slides in. Choosing paint fans out four colour
 * buttons; picking a colour stores it, sends the buttons away and brings in the brush, which
 * becomes draggable once its tween ends. Releasing the brush brings in the art button, and the art
 * path repeats the same steps before the next button appears. selectedColr and selectedArt are
 * static, so their values remain after this scene is unloaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DecorationHandler : MonoBehaviour {
	public GameObject[] potsArr;
	public static int selectedColr;
	public static int selectedArt;
	// Use this for initialization
	void Start () {
		// selectedPot indexes potsArr directly, so a value outside the array's bounds throws
		// IndexOutOfRangeException here.
		potsArr[PotShapeHandler.selectedPot].SetActive(true);
		iTween.MoveTo(GameObject.Find("PaintBtn"),iTween.Hash("x",-4f,"y",0f,"time",1f,"delay",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));

	}

	void SelectMainItem(int item)
	{
		// Only 1 takes the paint path; every other value takes the art path.
		if(item==1)
		{
			iTween.MoveTo(GameObject.Find("PaintBtn"),iTween.Hash("x",-10f,"y",0f,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
			ColorsMovement(4f);
		}else
		{
			ArtButtonsMovement(4f);
			iTween.MoveTo(GameObject.Find("ArtBtn"),iTween.Hash("x",-10f,"y",0f,"time",1f,"delay",0f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		}
	}

	/// <summary>
	/// Buttons 1 and 2 move to -val on x and buttons 3 and 4 to +val. SelectMainItem passes 4 and
	/// SelectPotColor passes 10, so the same method opens the buttons and then sends them farther
	/// out.
	/// </summary>
	void ColorsMovement(float val)
	{
		iTween.MoveTo(GameObject.Find("SelectColor_1"),iTween.Hash("x",-val,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		
		iTween.MoveTo(GameObject.Find("SelectColor_2"),iTween.Hash("x",-val,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		
		iTween.MoveTo(GameObject.Find("SelectColor_3"),iTween.Hash("x",val,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		
		iTween.MoveTo(GameObject.Find("SelectColor_4"),iTween.Hash("x",val,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));

	}

	void SelectPotColor(int colr)
	{
		selectedColr = colr;
		ColorsMovement(10f);
		// AddDragToBrush runs from oncomplete, so the brush becomes draggable only after its 1 s
		// move ends.
		iTween.MoveTo(GameObject.Find("PaintBrush"),iTween.Hash("x",3.5f,"y",0f,"time",1f,"delay",0f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","AddDragToBrush","oncompletetarget",gameObject));

	}
	
	void AddDragToBrush()
	{
		// ColorPaintingDone is subscribed to the new component's ActionUpEvent, so it runs when
		// that component raises the event.
		GameObject.Find ("PaintBrush").AddComponent<DraggableFillItem>().ActionUpEvent += ColorPaintingDone;
	}
	
	public void ColorPaintingDone()
	{
		// The drag component and the collider are removed before the brush leaves, so it can no
		// longer be dragged and the handler is not reached again.
		Destroy(GameObject.Find ("PaintBrush").GetComponent<DraggableFillItem>());
		Destroy(GameObject.Find ("PaintBrush").GetComponent<BoxCollider>());

		iTween.MoveTo(GameObject.Find("PaintBrush"),iTween.Hash("x",10f,"y",0f,"time",1f,"delay",0f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));

		// The 1 s delay lets the brush's 1 s exit finish before ArtBtn moves in.
		iTween.MoveTo(GameObject.Find("ArtBtn"),iTween.Hash("x",-4f,"y",0f,"time",1f,"delay",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		
		print ("Color DONE == ");
	
	}

	/// <summary>
	/// Mirrors SelectPotColor for the art path; here the brush also waits 1 s while the art buttons
	/// move out.
	/// </summary>
	void SelectPotDesign(int design)
	{
		selectedArt = design;
		ArtButtonsMovement(10f);
		iTween.MoveTo(GameObject.Find("ArtBrush"),iTween.Hash("x",-4f,"y",0f,"time",1f,"delay",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","AddDragToArtBrush","oncompletetarget",gameObject));
	}

	void AddDragToArtBrush()
	{
		// ArtDone is hooked to ActionUpEvent in the same way the colour brush is hooked to
		// ColorPaintingDone.
		GameObject.Find ("ArtBrush").AddComponent<DraggableFillItem>().ActionUpEvent += ArtDone;
	}
	void ArtButtonsMovement(float val)
	{

		
		iTween.MoveTo(GameObject.Find("SelectArt_1"),iTween.Hash("x",-val,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		
		iTween.MoveTo(GameObject.Find("SelectArt_2"),iTween.Hash("x",-val,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		
		iTween.MoveTo(GameObject.Find("SelectArt_3"),iTween.Hash("x",val,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		
		iTween.MoveTo(GameObject.Find("SelectArt_4"),iTween.Hash("x",val,"time",1f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		
	
	}
	public void ArtDone()
	{
		Destroy(GameObject.Find ("ArtBrush").GetComponent<DraggableFillItem>());
		Destroy(GameObject.Find ("ArtBrush").GetComponent<BoxCollider>());
		
		iTween.MoveTo(GameObject.Find("ArtBrush"),iTween.Hash("x",-10f,"y",0f,"time",1f,"delay",0f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));

		// The 3 s delay holds NextBtn back until well after the art brush's 1 s exit.
		iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",3.5f,"y",-2f,"time",1f,"delay",3f, "easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));


	}

	void NextScene()
	{
		AdsManager.Instance.Update_Firebase_Analytics ("2_LevelSelection");
		// The unlock count is set to 5 outright, whereas the other stages raise it through
		// Mathf.Max.
		SelectionHandler.TotalUnlockLevel = 5;
		SceneManager.LoadScene ("LevelSelection");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
