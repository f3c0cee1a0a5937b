/*
 * A trap pickup. When a player touches it, it plays a powerup sound, disables its collider and
 * checks every Traps-tagged ontrap zone. For each zone whose state names a player still present,
 * that player is destroyed and the toucher gets the message. The trap is destroyed at the end,
 * whatever touched it.
 */
using UnityEngine;

public class trappola : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            GameObject.FindGameObjectWithTag("PowerupMusic").GetComponent<RandomizeSFX>().Play();
            // The collider is turned off first so no further collision reaches this trap before
            // the deferred Destroy takes effect.
            GetComponent<BoxCollider>().enabled = false;
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("Traps"))
            {
                // Each zone is checked on its own, so zones holding states 1 and 4 remove both Red
                // and Yellow in one touch. The toucher can be among them if it stands in a zone.
                if (g.GetComponent<ontrap>().state == 1 && GameObject.Find("Red") != null)
                {
                    string etichetta = "Red";
                    // The message goes to the toucher's label, which stays on screen only while
                    // the toucher exists.
                    coll.gameObject.GetComponent<PlayerController>().Message = "\n" + GameObject.Find(etichetta).GetComponent<PlayerController>().ToString() + " has been shot by a trappola";
                    Destroy(GameObject.Find(etichetta).gameObject);
                    Destroy(this.gameObject);
                }
                if (g.GetComponent<ontrap>().state == 2 && GameObject.Find("Green") != null)
                {
                    string etichetta = "Green";
                    coll.gameObject.GetComponent<PlayerController>().Message = "\n" + GameObject.Find(etichetta).GetComponent<PlayerController>().ToString() + " has been shot by a trappola";
                    Destroy(GameObject.Find(etichetta).gameObject);
                    Destroy(this.gameObject);
                }
                if (g.GetComponent<ontrap>().state == 3 && GameObject.Find("Blue") != null)
                {
                    string etichetta = "Blue";
                    coll.gameObject.GetComponent<PlayerController>().Message = "\n" + GameObject.Find(etichetta).GetComponent<PlayerController>().ToString() + " has been shot by a trappola";
                    Destroy(GameObject.Find(etichetta).gameObject);
                    Destroy(this.gameObject);
                }
                if (g.GetComponent<ontrap>().state == 4 && GameObject.Find("Yellow") != null)
                {
                    string etichetta = "Yellow";
                    coll.gameObject.GetComponent<PlayerController>().Message = "\n" + GameObject.Find(etichetta).GetComponent<PlayerController>().ToString() + " has been shot by a trappola";
                    Destroy(GameObject.Find(etichetta).gameObject);
                    Destroy(this.gameObject);
                }
            }
        }
        // This also runs for collisions with non-players, so anything that hits the trap uses it
        // up.
        Destroy(this.gameObject);
    }
}
