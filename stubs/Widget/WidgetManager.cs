// Stand-in for the milaTor widget manager: a stack of panels, each pushed by WidgetName from the prefab the
// host registers at Resources path "Widgets/<name>" (e.g. "Widgets/ShopPanle").
using System.Collections.Generic;
using UnityEngine;

namespace milaTor.Widget
{
    public enum WidgetName { ShopPanle }

    /// <summary>Scene singleton of T, found in the scene or made on first use.</summary>
    public class wSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null) instance = FindObjectOfType<T>();
                if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
                return instance;
            }
        }
    }

    public class WidgetManager : wSingleton<WidgetManager>
    {
        readonly List<GameObject> stack = new List<GameObject>();

        /// <summary>Widgets still open; a destroyed widget leaves the stack.</summary>
        public int nowStackSize
        {
            get { stack.RemoveAll(w => w == null); return stack.Count; }
        }

        /// <summary>Opens the named widget on top of the stack. The display flags are accepted but not used here.</summary>
        public void Push(WidgetName name, bool flag1, bool flag2, bool flag3 = false, bool flag4 = false)
        {
            var widget = (GameObject)Instantiate(Resources.Load("Widgets/" + name));
            widget.name = name.ToString();
            stack.Add(widget);
        }
    }
}
