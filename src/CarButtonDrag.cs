/*
 * Turns a UI drag into paging. While the pointer drags, the RectTransform follows the finger, and
 * nowPage is recomputed from how far the content sits from its rest position. When the drag ends,
 * a quick flick can advance one page, the page is clamped to 0..maxPage-1, and the result is
 * reported by message. Between drags, Update eases the content toward the chosen page. nowPage and
 * maxPage are inherited members. The rest position is captured once in Awake, so page 0 is
 * wherever the content sits at that moment.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CarButtonDrag : PageSelect, IPointerUpHandler, IDragHandler, IPointerDownHandler, IEndDragHandler
{
    public bool draging = false;
    public RectTransform rectTransfrom;
    public bool moveX = true;
    public bool moveY = false;
    /// <summary>
    /// 一页的距离
    /// </summary>
    public float pageDistance = 1280f;
    /// <summary>
    /// 控制页面是不是滑动一页距离
    /// </summary>
    public bool fixLimit = false;
    /// <summary>
    /// 速度
    /// </summary>
    Vector2 vec = Vector2.zero;
    /// <summary>
    /// 移动速度
    /// </summary>
    public float moveScale = 3f;
    /// <summary>
    /// 每页的移动速度(EaseOutIn)
    /// </summary>
    public float moveSpeed = 5f;
    /// <summary>
    /// 翻页需要的速度
    /// </summary>
    public float movePageByDragSpeed = 50f;
    //发送消息名字
    public string SendMessageUpwards = "DragEnd";

    Vector2 oldPosition;
    Vector2 oldAnchoredPosition;
    /// <summary>
    /// Page at pointer-down; OnEndDrag compares against it to tell a drag that already crossed a
    /// page from one that needs a flick.
    /// </summary>
    public int oldPage;

    /// <summary>
    /// Set in Awake to 800 divided by screen width, so a drag delta in pixels moves the content
    /// about the same share of the screen on any width; on a 1600-pixel screen it is 0.5.
    /// </summary>
    private float screenScale;

    //发送消息控制
    public bool useSendMessageUpwards = false;



    /// <summary>
    /// Passes nowPage as the argument of the message named by the SendMessageUpwards field, DragEnd
    /// by default, which matches CarListView.DragEnd(int); DontRequireReceiver means no error if
    /// nothing handles it.
    /// </summary>
    public void SendDragEnd()
    {
        if (useSendMessageUpwards)
        {
            gameObject.SendMessageUpwards(SendMessageUpwards, nowPage, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            gameObject.SendMessage(SendMessageUpwards, nowPage, SendMessageOptions.DontRequireReceiver);
        }
    }

    void Awake()
    {
        screenScale = 800f / Screen.width;
        oldAnchoredPosition = rectTransfrom.anchoredPosition;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public Vector2 _movePosition;

    public void OnPointerDown(PointerEventData eventData)
    {
        oldPage = nowPage;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        draging = false;
        if (nowPage != oldPage)
        {
            SendDragEnd();
            return;
        }
        if (moveX)
        {
            // A flick is judged by the last frame's pointer delta stored in vec: with
            // movePageByDragSpeed 50, a final delta.x of 60 moves back one page, -60 moves
            // forward, and anything in between keeps the page.
            if (vec.x > movePageByDragSpeed)
            {
                nowPage--;
            }
            if (vec.x < -movePageByDragSpeed)
            {
                nowPage++;
            }
        }
        if (moveY)
        {
            if (vec.y > movePageByDragSpeed)
            {
                nowPage--;
            }
            if (vec.y < -movePageByDragSpeed)
            {
                nowPage++;
            }
        }
        if (nowPage < 0)
        {
            nowPage = 0;
        }
        if (nowPage > maxPage - 1)
        {
            nowPage = maxPage - 1;
        }
        SendDragEnd();
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 movePosition = rectTransfrom.anchoredPosition - oldAnchoredPosition;
        _movePosition = movePosition;
        if (moveX)
        {
            // Page from horizontal offset: with pageDistance 1280, an offset of -1900 gives -1.48,
            // rounded to -1, negated to page 1, so dragging left raises the page.
            nowPage = -Mathf.RoundToInt(movePosition.x / pageDistance);
        }
        if (moveY)
        {
            // The vertical case adds half a page before dividing, which shifts the rounding point:
            // an offset of -1900 gives -1260/1280 = -0.98, rounded to -1, so page 1.
            nowPage = -Mathf.RoundToInt((movePosition.y + pageDistance * 0.5f) / pageDistance);
        }
        if (nowPage < 0)
        {
            nowPage = 0;
        }
        if (nowPage > maxPage - 1)
        {
            nowPage = maxPage - 1;
        }
        // The move itself uses this frame's pointer delta scaled by moveScale and screenScale: a
        // 10-pixel delta with moveScale 3 on a 1600-wide screen moves 15 units.
        movePosition = eventData.delta * moveScale * screenScale;
        if (moveX == false)
        {
            movePosition.x = 0;
        }
        if (moveY == false)
        {
            movePosition.y = 0;
        }
        rectTransfrom.anchoredPosition += movePosition;

        // With fixLimit, the content is held between the rest position and maxPage-1 pages past
        // it, so it cannot be dragged beyond the first or last page.
        if (fixLimit)
        {
            if (moveX)
            {
                if (rectTransfrom.anchoredPosition.x - oldAnchoredPosition.x < -((maxPage - 1) * pageDistance))
                {
                    movePosition = rectTransfrom.anchoredPosition;
                    movePosition.x = -(maxPage - 1) * pageDistance + oldAnchoredPosition.x;
                    rectTransfrom.anchoredPosition = movePosition;
                }
                if (rectTransfrom.anchoredPosition.x - oldAnchoredPosition.x > 0)
                {
                    movePosition = rectTransfrom.anchoredPosition;
                    movePosition.x = 0 + oldAnchoredPosition.x;
                    rectTransfrom.anchoredPosition = movePosition;
                }
            }
            if (moveY)
            {
                if (rectTransfrom.anchoredPosition.y - oldAnchoredPosition.y < -((maxPage - 1) * (pageDistance)))
                {
                    movePosition = rectTransfrom.anchoredPosition;
                    movePosition.y = -(maxPage - 1) * (pageDistance) + oldAnchoredPosition.y;
                    rectTransfrom.anchoredPosition = movePosition;
                }
                if ((rectTransfrom.anchoredPosition.y - oldAnchoredPosition.y) > 0)
                {
                    movePosition = rectTransfrom.anchoredPosition;
                    movePosition.y = 0 + oldAnchoredPosition.y;
                    rectTransfrom.anchoredPosition = movePosition;
                }
            }
        }
        // vec keeps the last delta for the flick test in OnEndDrag; draging stops Update's easing
        // from pulling against the finger.
        draging = eventData.dragging;
        vec = eventData.delta;
    }

    void Update()
    {
        if (draging == false)
        {
            if (moveX)
            {
                // Lerp by moveSpeed*deltaTime closes a fixed share of the remaining gap each
                // frame, giving an ease-out; at 5 and 60 frames per second that is about 8 percent
                // per frame.
                rectTransfrom.anchoredPosition = Vector2.Lerp(rectTransfrom.anchoredPosition, new Vector2(-nowPage * pageDistance + oldAnchoredPosition.x, oldAnchoredPosition.y), moveSpeed * Time.deltaTime);
            }
            if (moveY)
            {
                rectTransfrom.anchoredPosition = Vector2.Lerp(rectTransfrom.anchoredPosition, new Vector2(oldAnchoredPosition.x, -nowPage * pageDistance + oldAnchoredPosition.y), moveSpeed * Time.deltaTime);
            }
        }
    }
}
