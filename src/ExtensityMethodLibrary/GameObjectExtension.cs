using UnityEngine;

namespace ExtensityMethodLibrary
{
    public static class GameObjectExtension
    {
        /// <summary>
        /// Puts the object and all its children on the layer.
        /// </summary>
        public static void SetGameObjectLayer(this GameObject gameObject, int layer)
        {
            gameObject.layer = layer;
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                gameObject.transform.GetChild(i).gameObject.SetGameObjectLayer(layer);
            }
        }
    }
}
