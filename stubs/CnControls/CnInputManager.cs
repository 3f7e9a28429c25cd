// Stand-in for CnControls: the virtual axes (shared with CrossPlatformInputManager, so one `axis` command
// reaches both) and the d-pad whose multiplier the game reads as the gear.
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string name) => CrossPlatformInputManager.GetAxis(name);
        public static void SetAxis(string name, float value) => CrossPlatformInputManager.SetAxis(name, value);
    }

    /// <summary>A d-pad axis; AxisMultiplier 1 drives forward, -1 is reverse.</summary>
    public class DpadAxis : MonoBehaviour
    {
        public float AxisMultiplier = 1;
    }
}
