/*
 * Measures frame rate over two independently timed windows and shows it, along with counters that
 * other code sets, in the corner of the screen. Counting and display only run while ShowFPS is on,
 * which is switched through SetFpsVisible on the MonoSingleton instance.
 */
using UnityEngine;

namespace DevelopEngine
{
    /// <summary>
    /// 返回帧速率
    /// </summary>
    public class FPSCalc : MonoSingleton<FPSCalc>
    {
        public static void SetFpsVisible(bool visible)
        {
            // Goes through the singleton's Instance rather than a reference held by the caller.
            FPSCalc fps = FPSCalc.Instance;
            fps.ShowFPS = visible;
        }
        private bool ShowFPS = false;

        public float updateInterval = 0.5f;

        private float lastInterval;

        private int frames = 0;   //Frames drawn over the interval

        private float fps;      //The current FPS

        public float updateInterval2 = 0.5f;

        private float lastInterval2;

        private int frames2 = 0;   //Frames drawn over the interval

        private float fps2;      //The current FPS

        /// <summary>
        /// Display-only counters. They are written by other code and shown as they are.
        /// </summary>
        public int NPCCount = 0;

        public int FallItemCount = 0;

        public int progress = 0;

        // Use this for initialization
        void Start()
        {
            // Keeps the counter alive across scene loads.
            DontDestroyOnLoad(gameObject);

            // realtimeSinceStartup is unaffected by Time.timeScale, so the rate stays real even
            // when the game is paused or slowed.
            lastInterval = Time.realtimeSinceStartup;
            lastInterval2 = Time.realtimeSinceStartup;
            frames = 0;
            frames2 = 0;
        }

        void OnGUI()
        {
            if (ShowFPS)
            {
                GUI.color = Color.red;
                GUILayout.Label("FPS(per " + updateInterval + " second ):" + fps.ToString("f2"));
                GUILayout.Label("FPS(per " + updateInterval2 + " second ):" + fps2.ToString("f2"));
                GUILayout.Label("NPC Count: " + NPCCount);
                GUILayout.Label("Fall Item Count: " + FallItemCount);
                GUILayout.Label("Loading :" + progress + "%");
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (ShowFPS)
            {
                ++frames;
                float timeNow = Time.realtimeSinceStartup;
                if (timeNow > lastInterval + updateInterval)
                {
                    // Frames divided by the real time elapsed. For example, 30 frames over 0.6
                    // seconds gives 50.
                    fps = frames / (timeNow - lastInterval);
                    frames = 0;
                    lastInterval = timeNow;
                }

                // Second counter with its own interval, so two averaging windows can be compared
                // side by side.
                ++frames2;
                float timeNow2 = Time.realtimeSinceStartup;
                if (timeNow2 > lastInterval2 + updateInterval2)
                {
                    fps2 = frames2 / (timeNow2 - lastInterval2);
                    frames2 = 0;
                    lastInterval2 = timeNow2;
                }
            }
        }
    }
}
