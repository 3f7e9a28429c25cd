// Stand-in for the eeGames widget base: a UI panel that can take itself away.
using UnityEngine;

namespace eeGames.Widget
{
    public class Widget : MonoBehaviour
    {
        protected virtual void Awake() { }

        /// <summary>Removes the widget's object (and with it its place on the widget stack).</summary>
        public void DestroyWidget()
        {
            if (this != null) Destroy(gameObject);
        }
    }
}
