/*
 * Sits on a spawn point and rolls every frame while fewer than maxUpgrades Upgrades-tagged objects
 * exist. It places a random entry of item at its own position offset by half a unit and one unit
 * toward the camera. An upgrade already there is removed first, and the spawn is skipped if a
 * player, mine or proiettile is at that spot. Settings come from the Manager object.
 */
using System;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    public GameObject[] item = new GameObject[4];
    private int prob;
    private int maxUps;

    void Start()
    {
        prob = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().probabilitySpawnUpgrades;
        maxUps = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().maxUpgrades;
    }

    void Update()
    {
        if (!alreadyExistUpgrade())
        {
            // prob is out of 10000 per frame; prob = 50 gives a 0.5% chance each frame.
            int rand = UnityEngine.Random.Range(0, 10000);
            Vector3 v = transform.position + new Vector3(0.5f, 0.5f, -1);
            if (rand < prob)
            {
                rand = UnityEngine.Random.Range(0, item.Length);
                foreach(GameObject g in GameObject.FindGameObjectsWithTag("Upgrades"))
                {
                    if (g.transform.position == v)
                        Destroy(g.gameObject);
                }

                bool generate = true;

                foreach(GameObject g in GameObject.FindGameObjectsWithTag("Player"))
                {
                    if (g.transform.position == v)
                        generate = false;
                }
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("Mine"))
                {
                    if (g.transform.position == v)
                        generate = false;
                }
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("Proiettile"))
                {
                    if (g.transform.position == v)
                        generate = false;
                }
                if(generate)
                    Instantiate(item[rand], v, Quaternion.identity);
            }
        }
    }

    private bool alreadyExistUpgrade()
    {
        // Returns true once the count reaches maxUps, so with maxUps = 0 nothing ever spawns.
        if (GameObject.FindGameObjectsWithTag("Upgrades").Length < maxUps)
            return false;
        return true;
    }
}
