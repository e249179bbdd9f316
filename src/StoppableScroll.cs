/*
 * A ScrollRect whose current drag can be cut off. After StopDrag, the next drag event ends the
 * drag instead of moving content, until a new drag begins and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StoppableScroll : ScrollRect
{
    private bool dragStop = false;

    public void StopDrag()
    {
        dragStop = true;
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        dragStop = false;
        base.OnBeginDrag(eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (dragStop)
        {
            eventData.dragging = false;
            OnEndDrag(eventData);
        }
        else {
            base.OnDrag(eventData);
        }
    }
}
