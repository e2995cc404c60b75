using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Shows the average frame rate over each updateInterval, coloured by speed.
/// </summary>
public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.5f;

    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    private Text text;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        // Without a Text component the script disables itself instead of failing each frame.
        if (!text)
        {
            Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    // Update is called once per frame
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Averages per-frame rates rather than frames over time; timeScale scales each sample.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            string format = System.String.Format("{0:F2} FPS", fps);
            text.text = format;

            // Below 10 shows red, below 30 yellow, otherwise green.
            if (fps < 10)
            {
                text.color = Color.red;
            }
                
            else
            {
                if (fps < 30)
                {
                    text.color = Color.yellow;
                }
                    
                else
                {
                    text.color = Color.green;
                }
            }
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
