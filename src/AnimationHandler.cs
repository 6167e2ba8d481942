/*
 * Runs a two-step water sequence through iTween callbacks: the pani particle system plays while
 * TableWater scales over 5 s, then the particles stop and WaterBasket and HandParent move.
 */
using UnityEngine;

public class AnimationHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void BasketAnimEnd()
	{
		GameObject.Find ("pani").GetComponent<ParticleSystem> ().Play ();
		// The scale is linear over 5 s, and its oncomplete sends HandleBasket to this object, so
		// the particles stop only once TableWater reaches x and y of 1.
		iTween.ScaleTo(GameObject.Find("TableWater"),iTween.Hash("x",1f,"y",1f,"time",5f,"easetype", iTween.EaseType.linear,"oncomplete","HandleBasket","oncompletetarget",gameObject));
	}
	void HandleBasket()
	{
		GameObject.Find ("pani").GetComponent<ParticleSystem> ().Stop ();
		iTween.MoveTo(GameObject.Find("WaterBasket"),iTween.Hash("x",8f,"y",1f,"time",1f,"easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
		
		// The 1 s delay matches the basket's 1 s move, so the hand starts as the basket finishes.
		iTween.MoveTo(GameObject.Find("HandParent"),iTween.Hash("x",0f,"y",0f,"time",1f,"delay",1f ,"easetype", iTween.EaseType.easeOutBack,"oncomplete","","oncompletetarget",gameObject));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
