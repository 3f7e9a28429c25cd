// Stand-in for the Standard Assets cross-platform input (UnityStandardAssets.CrossPlatformInput): a table of
// named virtual axes that the host or a test sets; CnControls.CnInputManager reads the same table.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static CrossPlatformInputManager() { Engine.Resetting += ClearInputData; }

        /// <summary>The axis value; 0 for an axis never set.</summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;

        public static void SetAxis(string name, float value) => axes[name] = value;

        /// <summary>Zeroes every axis.</summary>
        public static void ClearInputData() => axes.Clear();
    }
}
