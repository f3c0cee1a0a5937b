/*
 * Serves as both launcher and projectile. spar instantiates the proiettile, rotated to the firing
 * direction, and fills the new copy's direction, speed from the Manager and shooter. Each frame
 * that copy moves along its local up axis, and it destroys itself on hitting anything but a
 * player.
 */
using UnityEngine;

public class shoot : MonoBehaviour
{
    PlayerController.Direction direction;
    private float velocita;
    private GameObject firedBy;
    public GameObject FiredBy { get { return firedBy; } }

    public void spar(GameObject sparo, float x, float y, PlayerController.Direction direction, GameObject firedBy)
    {
        // The direction values 0 to 3 times -90 degrees about z turn local up to point up, right,
        // down or left.
        GameObject go = (GameObject)Instantiate(sparo, new Vector3(x, y), Quaternion.AngleAxis((int)direction * -90, new Vector3(0, 0, 1)));
        shoot sh = (shoot)go.GetComponent("shoot");
        sh.direction = direction;
        sh.velocita = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().shootSpeed;
        sh.firedBy = firedBy;
    }

    void Update()
    {
        gameObject.transform.Translate(new Vector3(0, velocita * Time.deltaTime));
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Upgrades")
                Destroy(other.gameObject);

        if(other.gameObject.tag != "Player")
                Destroy(gameObject);
    }
}
