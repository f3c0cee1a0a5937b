/*
 * Keeps the menu music object alive across scene loads, and destroys it once a difficulty-prefixed
 * scene is active, where InitializationManager spawns the level music instead.
 */
using UnityEngine;

public class MenuMusic : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (Application.loadedLevelName.StartsWith("Easy") ||
                    Application.loadedLevelName.StartsWith("Medium") ||
                    Application.loadedLevelName.StartsWith("Hard") ||
                    Application.loadedLevelName.StartsWith("VeryHard"))
        {
            Destroy(this.gameObject);
        }
    }
}
