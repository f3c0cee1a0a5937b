/*
 * A pickup that swaps the thief and cop roles of the players named Red and Green when any player
 * touches it, then posts a message and removes itself. It also destroys any upgrade that bumps
 * into it.
 */
using UnityEngine;

public class Invert : MonoBehaviour
{
    PlayerController red, green;

    // Use this for initialization
    void Start()
    {
        red = GameObject.Find("Red").GetComponent<PlayerController>();
        green = GameObject.Find("Green").GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            GameObject.FindGameObjectWithTag("PowerupMusic").GetComponent<RandomizeSFX>().Play();
            red.Invert();
            green.Invert();
            // Message appends, so this text is added after whatever Red already shows.
            red.Message = "\nInverted roles";
            Destroy(this.gameObject);
        }

        if (collision.gameObject.tag == "Upgrades")
        {
            Destroy(collision.gameObject);
        }
    }
}
