// The host's few helpers for making objects with their components, and the list of what it registers
// (each Register* registers its scenes and the prefabs they load).
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Host
{
    static void RegisterScenes()
    {
        RegisterMenus();
        RegisterGarage();
        RegisterLevels();
    }

    // A new object under parent (null: a scene root).
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    public static Text Label(string name, GameObject parent, string text = "", bool active = true) =>
        Add<Text>(Obj(name, parent, active), t => t.text = text);

    public static Image Img(string name, GameObject parent, bool active = true) => Add<Image>(Obj(name, parent, active));

    public static Button Btn(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        var go = Obj(name, parent, active);
        Add<Image>(go);
        var b = Add<Button>(go);
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    // A panel that UITween shows and hides by its id; a hidden panel starts inactive.
    public static GameObject Panel(string id, GameObject parent, bool shown = false)
    {
        var go = Obj(id, parent, shown);
        Add<UITween>(go, t => { t.id = id; t.hidePosition = new Vector3(0, -800, 0); });
        if (!shown) go.transform.localPosition = new Vector3(0, -800, 0);
        return go;
    }

    public static Transform Point(string name, GameObject parent, Vector3 position, float yaw = 0)
    {
        var t = Obj(name, parent).transform;
        t.localPosition = position;
        t.localEulerAngles = new Vector3(0, yaw, 0);
        return t;
    }

    public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false, Vector3 center = default) =>
        Add<BoxCollider>(go, b => { b.size = size; b.isTrigger = trigger; b.center = center; });
}
