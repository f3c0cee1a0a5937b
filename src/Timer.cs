using UnityEngine;

public class Timer : MonoBehaviour
{
    private float timers;
    public float Timers
    {
        get { return timers; }
    }

    private float maxTimeScale;
    private float tim;
    public GUIStyle stile;
    private float changeTime;
    private bool isActive = true;
    /// <summary>
    /// Deactivating zeroes the countdown. On reactivation the next Update wraps it, so every
    /// completed move also counts one acceleration step.
    /// </summary>
    public bool IsActive { set { if (!value) tim = 0; isActive = value; } }

    void Start()
    {
        timers = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().initialTimeTurn;
        changeTime = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().accelerateTime;
        maxTimeScale = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().maxTimeScale;
        tim = timers;
    }

    void Update()
    {
        if (isActive)
        {
            tim -= Time.deltaTime;
            if (tim <= 0)
            {
                // Adding rather than assigning carries over the overshoot.
                tim += timers;
                // Can pass maxTimeScale by up to one step. With max 2 and step 0.3: 1, 1.3, 1.6,
                // 1.9, 2.2, then it stops.
                if (Time.timeScale < maxTimeScale)
                    Time.timeScale += changeTime;
            }
        }
    }

    void OnGUI()
    {
        // Truncates to one decimal: 3.47 shows as "3.4".
        int operationTime = (int)tim;
        int decTime = (int)(tim * 10f);
        decTime -= operationTime * 10;
        stile.fontSize = 40;
        GUI.Label(new Rect(Screen.width / 2, 10, 50, 50), operationTime.ToString() + "." + decTime.ToString(), stile);
    }
}
