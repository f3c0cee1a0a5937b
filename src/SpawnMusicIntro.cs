/*
 * Creates the music, button-sound and powerup-sound objects only when none with their tag exists
 * yet, so returning to this scene does not duplicate objects kept alive from earlier loads.
 */
using UnityEngine;

public class SpawnMusicIntro : MonoBehaviour
{
    public GameObject musicPlayer, musicButton, musicPowerup;
    // Use this for initialization
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("Music") == null)
            Instantiate(musicPlayer, Vector3.zero, Quaternion.identity);

        if (GameObject.FindGameObjectWithTag("ButtonMusic") == null)
            Instantiate(musicButton, Vector3.zero, Quaternion.identity);

		if (GameObject.FindGameObjectWithTag("PowerupMusic") == null)
			Instantiate(musicPowerup, Vector3.zero, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
