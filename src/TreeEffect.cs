using UnityEngine;

/// <summary>
/// The kneading effect: sways its object from side to side about where it was first enabled,
/// and stops when disabled.
/// </summary>
public class TreeEffect : MonoBehaviour {

	private Vector3 restPos;

	void Start () {
		restPos = transform.position;
	}

	void Update () {
		transform.position = restPos + new Vector3 (Mathf.Sin (Time.time * 10f) * 0.1f, 0f, 0f);
	}
}
