/*
 * Page-indicator dots. Creat rebuilds one Image per `selector.maxPage` under this transform,
 * placed at i * (xDistance, yDistance) + positionOffset. Every frame, FreashPoint gives all dots
 * the unselected sprite and the current page's dot the selected one, and can also re-place them
 * when `freashPositionInRuntime` is set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PagePoint1 : MonoBehaviour {
    public Sprite choosePoint;
    public Sprite noChoosePoint;
    public float xDistance=10;
    public float yDistance=0;
    public Vector2 positionOffset;
    public PageSelect selector;
    public bool freashPositionInRuntime;
    public List<Image> points = new List<Image>();
	// Use this for initialization
	void Start () {
        points.Clear();
        // Creat runs 0.1 s later; until then points is empty and FreashPoint returns early.
        Invoke("Creat",0.1f);
	}
    public void Creat() {
        // Old dots are destroyed first, so Creat can be called again to rebuild for a new page
        // count.
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] != null) {
                Destroy(points[i].gameObject);
            }
        }
        points.Clear();
        for (int i = 0; i < selector.maxPage; i++)
        {
            GameObject info = new GameObject();
            Image image = info.AddComponent<Image>();
            // Size starts at zero; FreashPoint's SetNativeSize then sizes each dot from its
            // sprite.
            image.rectTransform.sizeDelta = Vector2.zero;
            info.name = "point" + i;
            info.transform.SetParent(transform);
            info.transform.localScale = Vector3.one;
            points.Add(info.GetComponent<Image>());
        }
        FreashPosition();
    }
    void FreashPosition()
    {
        for (int i = 0; i < points.Count; i++)
        {
            // E.g. xDistance 10 and positionOffset (5,0) put dot 2 at (25,0).
            points[i].GetComponent<RectTransform>().anchoredPosition =
                new Vector2(i * xDistance, i * yDistance) + positionOffset;
        }
    }
	void FreashPoint () {
        if (points.Count == 0)
            return;
        for (int i = 0; i < points.Count; i++)
        {
            points[i].sprite = noChoosePoint;
            points[i].SetNativeSize();
        }
            // selector.nowPage must lie within 0..points.Count-1 for this lookup.
            points[selector.nowPage].sprite = choosePoint;
            points[selector.nowPage].SetNativeSize();
        
	}
    void Update() {
        if (freashPositionInRuntime)
        {
            FreashPosition();
        }

        
        FreashPoint();
    }
}
