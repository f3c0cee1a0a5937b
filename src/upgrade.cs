/*
 * A pickup that plays a powerup sound and gives its pover value to the touching player, replacing
 * any power-up already held, then removes itself.
 */
using UnityEngine;

public class upgrade : MonoBehaviour
{
    public PlayerController.Poverups pover;
	
    void Start()
    {

    }
	
    void Update()
    {
	
    }
    void OnCollisionEnter(Collision collision){
        if (collision.gameObject.tag=="Player"){
			GameObject.FindGameObjectWithTag("PowerupMusic").GetComponent<RandomizeSFX>().Play();
			collision.gameObject.GetComponent<PlayerController>().poverup = pover;
			Destroy(gameObject);
        }
    }
}
