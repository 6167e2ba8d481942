/*
 * Lets the player drag a tk2d sprite with the mouse and, on release, returns it to its starting
 * local position and raises ActionUpEvent. Start records the home position and sorting order that
 * OnMouseUp restores, and OnMouseDown computes the grab offset that OnMouseDrag reuses on every
 * drag frame. An object named TouchObj stays pinned instead, and each drag frame grows the
 * selected pot, fills the ProgressBar slider and shrinks the Soil object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class DraggableFillItem : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 iniPos;
    public int Sortorder;
    private int flag1 = 0;
    private int flag2 = 0;
    private int flagb = 0;

    public Vector3 Pos;

    public event Action ActionDownEvent;

    public event Action ActionMoveEvent;

    public event Action ActionUpEvent;

    void Start()
    {
        // Captured once at Start, so release always returns the object to where it sat when the
        // scene began, not to where the current drag started.
        iniPos = this.transform.localPosition;
        Sortorder = gameObject.GetComponent<tk2dSprite>().SortingOrder;
    }


    void OnMouseDown()
    {
        // Keeps the distance between the object and the cursor's world point, so dragging
        // preserves the grab point instead of jumping the object's centre onto the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
                                                                              Input.mousePosition.y, screenPoint.z));
        // Any iTween animation on the object is halted while it is held and resumed in OnMouseUp.
        iTween.Pause(gameObject);
    }

    void OnMouseDrag()
    {
        Vector3 mousePostion = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(mousePostion) + offset;
        // Depth is forced to -1 whatever the cursor projects to.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, -1f);

        if (name == "TouchObj")
        {
            // Overrides the drag position just set, so TouchObj never moves and only its drag
            // frames count.
            gameObject.transform.position = new Vector3(0, -1.63f, 0);
            GameObject pot = PotShapeHandler.Instance.potsArr[PotShapeHandler.selectedPot];

            // Pot scale and slider each gain 0.005 per drag frame, so a pot at scale 0.5 reaches 1
            // after 100 frames.
            if (pot.transform.localScale.x < 1)
            {
                GameObject.Find("ProgressBar").GetComponent<Slider>().value = GameObject.Find("ProgressBar").GetComponent<Slider>().value + .005f;
                pot.transform.localScale = new Vector3(pot.transform.localScale.x + .005f, pot.transform.localScale.y + .005f, 1);
            }
            else
            {
                GameObject.Find("ProgressBar").GetComponent<Slider>().value = 1;
                pot.transform.localScale = Vector3.one;
                PotShapeHandler.Instance.MoveButtonToScreen();
                // Removing this component stops all further drag and release handling on the
                // object, so the fill completes only once.
                Destroy(GetComponent<DraggableFillItem>());
            }
            // Soil width drops 0.001 per drag frame and stops once it is 0.5 or less.
            if (GameObject.Find("Soil").transform.localScale.x > 0.5f)
            {
                GameObject.Find("Soil").transform.localScale = new Vector3(GameObject.Find("Soil").transform.localScale.x - 0.001f, 1, 1);
            }
        }


        // Pos is recorded on one frame; if a later frame finds the object elsewhere, the flags
        // reset so Pos is recorded again on the next frame.
        if (flag1 == 0)
        {
            Pos = this.transform.position;
            flag1 = 1;
        }
        if (Pos != this.transform.position)
        {
            flag1 = 0;
            flag2 = 0;
        }
    }
    void OnMouseUp()
    {
        Cursor.visible = true;
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sortorder;
        iTween.Resume(gameObject);

        // Uses localPosition to match iniPos, which was stored as a local position.
        this.gameObject.transform.localPosition = iniPos;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        // Each named object must exist in this scene for these stops to run.
        if (Application.loadedLevelName == "RepairingScene")
        {
            GameObject.Find("BulitRemover").GetComponent<AudioSource>().Stop();
            GameObject.Find("BulitRemover1").GetComponent<AudioSource>().Stop();
            GameObject.Find("BulitRemover2").GetComponent<AudioSource>().Stop();
            GameObject.Find("CurshRemover").GetComponent<AudioSource>().Stop();
            GameObject.Find("CurshRemover1").GetComponent<AudioSource>().Stop();
            GameObject.Find("CurshRemover2").GetComponent<AudioSource>().Stop();
            GameObject.Find("DustRemover").GetComponent<AudioSource>().Stop();
            GameObject.Find("WaterPipe").GetComponent<AudioSource>().Stop();
            GameObject.Find("WaterRemover").GetComponent<AudioSource>().Stop();
            GameObject.Find("BusRepair1").GetComponent<AudioSource>().Stop();
        }
    }
}
