/*
 * A shared turn clock. It counts timeLeft down from the turn length, and each time the count runs
 * out it wraps around and raises Time.timeScale by accelerateTime while below maxTimeScale.
 * Players stop it while an action plays and restart it afterwards, and OnGUI shows the time left.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    private float timeOfATurn;
    public float TimeOfATurn
    {
        get { return timeOfATurn; }
    }

    private float maxTimeScale;
    private float timeLeft;
    public GUIStyle stile;
    private float changeTime;
    private bool isActive = true;
    /// <summary>
    /// Stopping sets the countdown to 0. Restarting does not refill it, so the next Update wraps it
    /// by one turn length, which also counts as a wrap and raises the time scale.
    /// </summary>
    public bool IsActive { set { if (!value) timeLeft = 0; isActive = value; } }

    void Start()
    {
        timeOfATurn = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().initialTimeTurn;
        changeTime = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().accelerateTime;
        maxTimeScale = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().maxTimeScale;
        timeLeft = timeOfATurn;
    }

    void Update()
    {
        if (isActive)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {
                timeLeft += timeOfATurn;
                if (Time.timeScale < maxTimeScale)
                    Time.timeScale += changeTime;
            }
        }
    }

    void OnGUI()
    {
        // For example, timeLeft 3.47 gives 3 and 34 - 30 = 4, shown as 3.4.
        int operationTime = (int)timeLeft;
        int decTime = (int)(timeLeft * 10f);
        decTime -= operationTime * 10;
        stile.fontSize = 40;
        GUI.Label(new Rect(Screen.width / 2, 10, 50, 50), operationTime.ToString() + "." + decTime.ToString(), stile);
    }
}
