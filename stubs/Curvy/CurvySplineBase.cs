// Stand-in for Curvy (FluffyUnderware.Curvy): a spline of straight segments through its child transforms
// (the control points, in child order), in the spline's local space. TF 0..1 runs over the whole length.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public enum CurvyClamping { Clamp, Loop, PingPong }
    public enum CurvyUpdateMethod { Update, LateUpdate, FixedUpdate }

    public class CurvySplineBase : MonoBehaviour
    {
        /// <summary>Ready once it has two control points.</summary>
        public bool IsInitialized => transform.childCount > 1;

        Vector3 P(int i) => transform.GetChild(i).localPosition;

        float WorldLength(int i) => Vector3.Distance(transform.TransformPoint(P(i)), transform.TransformPoint(P(i + 1)));

        float Length
        {
            get { float l = 0; for (int i = 0; i + 1 < transform.childCount; i++) l += WorldLength(i); return l; }
        }

        /// <summary>The segment at tf and the 0..1 fraction within it.</summary>
        int Segment(float tf, out float f)
        {
            float d = Mathf.Clamp01(tf) * Length;
            int i = 0;
            for (; i < transform.childCount - 2 && d > WorldLength(i); i++) d -= WorldLength(i);
            float l = WorldLength(i);
            f = l > 0 ? Mathf.Clamp01(d / l) : 0;
            return i;
        }

        /// <summary>Local position at tf.</summary>
        public Vector3 Interpolate(float tf)
        {
            int i = Segment(tf, out float f);
            return Vector3.Lerp(P(i), P(i + 1), f);
        }

        /// <summary>Local direction of travel at tf.</summary>
        public Vector3 GetTangent(float tf, Vector3 position)
        {
            int i = Segment(tf, out float f);
            return (P(i + 1) - P(i)).normalized;
        }

        /// <summary>Local up at tf, blended between the up axes of the segment's two control points.</summary>
        public Vector3 GetOrientationUpFast(float tf)
        {
            int i = Segment(tf, out float f);
            return Vector3.Lerp(transform.GetChild(i).localRotation * Vector3.up, transform.GetChild(i + 1).localRotation * Vector3.up, f).normalized;
        }

        /// <summary>Moves tf by a world distance in direction dir (+1/-1). Clamp stops at the ends, Loop wraps,
        /// PingPong bounces and flips dir. Returns the new local position.</summary>
        public Vector3 MoveFast(ref float tf, ref int dir, float distance, CurvyClamping clamping)
        {
            float length = Length;
            tf += length > 0 ? dir * distance / length : 0;
            if (clamping == CurvyClamping.Loop) tf -= (float)System.Math.Floor(tf);
            else if (clamping == CurvyClamping.PingPong)
            {
                if (tf > 1) { tf = 2 - tf; dir = -dir; }
                if (tf < 0) { tf = -tf; dir = -dir; }
            }
            tf = Mathf.Clamp01(tf);
            return Interpolate(tf);
        }
    }
}
