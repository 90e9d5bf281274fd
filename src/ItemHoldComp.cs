/*
 * Acts as a drop target that reports a matching drop to GameControllercomp. When the slot holds no
 * child and the dragged object's tag equals the name of correctTag, it raises checker[id] and
 * stores the object. The controller reads both on its next Update.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemHoldComp : MonoBehaviour, IDropHandler
{

    public int id;
    public static bool Placed;
    public CorrectTag correctTag;
    public GameObject item
    {
        get
        {
            // The slot counts as occupied when it has any child, and the first child is taken as
            // the held item.
            if (transform.childCount > 0)
            {
                return transform.GetChild(0).gameObject;
            }
            return null;
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (!item && DragHandler.itemBeingDragged.tag == ("" + correctTag))
        {
            // id must fall within checker's length, which Start in the controller sets from the
            // scene index.
            GameControllercomp.checker[id] = true;
            GameControllercomp.dropped = DragHandler.itemBeingDragged;
            print("now in if");

        }
        else
        {
            print("now in else");
        }
        print(DragHandler.itemBeingDragged.tag + " item is dragging and this item is correct " + correctTag);


    }

    void Start()
    {
        GameControllercomp.arrived = false;
        Placed = false;
    }

}
