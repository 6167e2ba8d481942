// Stand-in for the 2D Toolkit plug-in, which cannot be had here: a sprite's sorting order and
// colour, and a button that, tapped, sends its message to its target unless it is disabled.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int SortingOrder;
	public Color color = new Color (1, 1, 1, 1);
}

[RequireComponent (typeof (BoxCollider))]
public class tk2dButton : MonoBehaviour
{
	public GameObject target;
	public string message;
	public object argument;

	public void Tap ()
	{
		if (enabled) target.SendMessage (message, argument);
	}
}
