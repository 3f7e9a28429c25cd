using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The minimap: one marker (the point's inMiniMapUI image, made on first use under this object)
/// per registered point, placed by the point's x/z offset from the player's point times scale.
/// </summary>
public class MiniMap : MonoBehaviour
{
    public static MiniMap single;

    public float scale = 1;
    public List<MiniMapPoint> points = new List<MiniMapPoint>();

    void Awake() {
        single = this;
    }

    /// <summary>
    /// A point already on the map is not added again.
    /// </summary>
    public void AddPoint(MiniMapPoint point) {
        if (points.Contains(point)) {
            return;
        }
        points.Add(point);
        if (point.inMiniMapUI == null) {
            point.inMiniMapUI = new GameObject(point.name + "_Marker").AddComponent<Image>();
            point.inMiniMapUI.transform.SetParent(transform, false);
            point.inMiniMapUI.sprite = point.pointSptite;
            point.inMiniMapUI.rectTransform.sizeDelta = new Vector2(point.width, point.height);
        }
        point.inMiniMapUI.gameObject.SetActive(true);
    }

    public void RemovePoint(MiniMapPoint point) {
        points.Remove(point);
        if (point.inMiniMapUI != null) {
            point.inMiniMapUI.gameObject.SetActive(false);
        }
    }

    void Update() {
        MiniMapPoint player = points.Find(p => p.type == MiniMapPoint.MiniPointType.Player);
        Vector3 center = player != null ? player.transform.position : Vector3.zero;
        for (int i = 0; i < points.Count; i++) {
            Vector3 offset = (points[i].transform.position - center) * scale;
            points[i].inMiniMapUI.rectTransform.anchoredPosition = new Vector2(offset.x, offset.z);
            points[i].inMiniMapUI.color = points[i].uiColor;
        }
    }
}
