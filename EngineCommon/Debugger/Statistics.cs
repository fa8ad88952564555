/*
 * Shows an average frames-per-second figure in a box at the bottom-left of the screen. Update
 * counts frames and elapsed time, and every Interval seconds it divides them, then resets the
 * counters.
 */
using UnityEngine;

namespace EngineCommon.Debugger
{
    [AddComponentMenu("SylaNo/Helper/Statistics")]
    public sealed class Statistics : MonoBehaviour
    {
        public float Interval = 0.5F;
        public int HorizontalLength = 150;
        public int HorizontalSpace = 15;
        public int VerticalSpace = 5;
        /// <summary>
        /// Counters that reset after each measurement window; m_FPS holds the last result.
        /// </summary>
        private float m_Accumulated = 0;
        private int m_Frames = 0;
        private float m_TimeLeft;
        private float m_FPS;

        void Start()
        {
            m_TimeLeft = Interval;
            useGUILayout = false;
        }

        void Update()
        {
            m_TimeLeft -= Time.deltaTime;
            m_Accumulated += Time.deltaTime;
            ++m_Frames;

            // Thirty frames over an accumulated 0.5 seconds gives 60.
            if (m_TimeLeft <= 0.0)
            {
                m_FPS = m_Frames / m_Accumulated;
                m_TimeLeft = Interval;
                m_Accumulated = 0.0F;
                m_Frames = 0;
            }
        }

        void OnGUI()
        {
            int height = 25;
            int rowHegiht = 24;
            int rowCount = 1;

            Rect rect = new Rect();
            rect.x = HorizontalSpace;
            rect.width = HorizontalLength;
            // With the defaults the box is (24 + 5) * 1 + 25 - 5 = 49 pixels high, placed 5 pixels
            // above the bottom edge.
            rect.height = ((rowHegiht + VerticalSpace) * rowCount + height) -
                          VerticalSpace;
            rect.y = Screen.height - rect.height - VerticalSpace;
            GUI.Box(rect, "Statistics");

            rowCount = 0;

            float top = ((rowHegiht + VerticalSpace) * rowCount) + height;

            rect = new Rect(HorizontalSpace * 2, top,
                            HorizontalLength, rowHegiht);
            rect.y = Screen.height - rect.height - VerticalSpace;
            // The custom format writes no digits for zero, so before the first window ends the
            // label shows no number.
            GUI.Label(rect, "Current FPS: " + m_FPS.ToString("####.##"));
        }
    }
}
