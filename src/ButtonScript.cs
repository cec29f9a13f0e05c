/*
 * Makes the pressed UI element 1.2 times larger on pointer down, but only while the scene's
 * GuiManager reports isMove. It goes back to normal scale when the click completes or a drag ends.
 * The GuiManager is looked up once, in Start.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonScript : MonoBehaviour, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerDownHandler
{
    private GuiManager LinkGuiManager;

    private void Start()
    {
        this.LinkGuiManager = (UnityEngine.Object.FindObjectOfType(typeof(GuiManager)) as GuiManager);
    }

    private void Update()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (this.LinkGuiManager.isMove)
        {
            // Scales the object hit by the press raycast, which can be a child rather than this
            // button itself.
            eventData.pointerPressRaycast.gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        eventData.pointerPressRaycast.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        eventData.pointerPressRaycast.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void OnDrag(PointerEventData data)
    {
    }

    private void SoundButton(GameObject go)
    {
    }
}
