/*
 * Shows the frame rate in info, counting frames and publishing count / 0.5 every half second of
 * real time, e.g. 30 frames gives 60 FPS.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowTestInfo : MonoBehaviour
{
    public Text info;

    const float fpsMeasurePeriod = 0.5f;
    const string display = "{0} FPS";
    private int m_FpsAccumulator = 0;
    private float m_FpsNextPeriod = 0;
    private int m_CurrentFps;

    // Use this for initialization
    void Start()
    {
        m_FpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
    }

    // Update is called once per frame
    void Update()
    {
        // measure average frames per second
        m_FpsAccumulator++;
        if (Time.realtimeSinceStartup > m_FpsNextPeriod)
        {
            m_CurrentFps = (int)(m_FpsAccumulator / fpsMeasurePeriod);
            m_FpsAccumulator = 0;
            // Advancing the deadline by the period rather than from now keeps the half-second
            // windows back to back.
            m_FpsNextPeriod += fpsMeasurePeriod;
            info.text = string.Format(display, m_CurrentFps);
        }
    }

}
