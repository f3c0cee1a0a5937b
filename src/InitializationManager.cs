/*
 * Holds the tuning values and key bindings that PlayerController, Timer, SpawnManager and shoot
 * read from the object tagged Manager in their own Start. At startup it picks one random index
 * among the Player-tagged objects; the player at that index becomes the only non-thief, every
 * other player becomes a thief, and their sprites are applied at once. Difficulty scenes also get
 * a copy of musicLevel.
 */
using UnityEngine;
public class InitializationManager : MonoBehaviour
{
    public int frameToMove;
    public int playerSpeed;
    public float shootSpeed;
    public int probabilitySpawnUpgrades;
    public int maxUpgrades;
    public float initialTimeTurn;
    public float accelerateTime;
    public float maxTimeScale;
    public moveMode mode;
    public GameObject musicLevel;
    public enum moveMode { waitEndTurn, waitOtherMove };
    /// <summary>
    /// PlayerController indexes each array as 0 up, 1 right, 2 down, 3 left, 4 action.
    /// </summary>
    public KeyCode[] redKeys = new KeyCode[5];
    public KeyCode[] blueKeys = new KeyCode[5];
    public KeyCode[] yellowKeys = new KeyCode[5];
    public KeyCode[] greenKeys = new KeyCode[5];
    
    void Start()
    {
        // The counter drops by one per player, so only the player reached at 0 is not a thief. For
        // example, with three players and random = 1, the first becomes a thief, the second does
        // not, and the third does.
        int random = UnityEngine.Random.Range(0, GameObject.FindGameObjectsWithTag("Player").Length);
        foreach(GameObject g in GameObject.FindGameObjectsWithTag("Player"))
        {
            if(random == 0)
                g.GetComponent<PlayerController>().Thief = false;
            else
                g.GetComponent<PlayerController>().Thief = true;
            g.GetComponent<PlayerController>().ApplySprites();
            random--;
        }

        // The prefixes match the scene names LoadLevel builds, and MenuMusic destroys itself in
        // the same scenes.
        if (Application.loadedLevelName.StartsWith("Easy") ||
                    Application.loadedLevelName.StartsWith("Medium") ||
                    Application.loadedLevelName.StartsWith("Hard") ||
                    Application.loadedLevelName.StartsWith("VeryHard"))
        {
            Instantiate(musicLevel, Vector3.zero, Quaternion.identity);
        }
    }

    void Update()
    {
    }
}
