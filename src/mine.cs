/*
 * A mine that arms when its five-second countdown drops below zero; anything entering before then
 * is ignored. After arming, any trigger entry plays the explosion and removes the mine two seconds
 * later. A Player-tagged object that enters is killed, and the message is credited to placedBy.
 */
using UnityEngine;

public class mine : MonoBehaviour{
	public float times;
	public GameObject placedBy;
	// Use this for initialization
	void Start () {
		times = 5;
	}
	
	// Update is called once per frame
	void Update () {
		times -=  Time.deltaTime;
	}
	void OnTriggerEnter(Collider coll)
	{	
		if (times < 0)
		{
			this.gameObject.GetComponent<Animator>().SetBool("explosion", true);
			if(coll.gameObject.tag == "Player"){
				placedBy.GetComponent<PlayerController>().Message = "\n" + coll.GetComponent<PlayerController>().ToString() + " has been blown up by a mina";
				Destroy(coll.gameObject);
			}
			Destroy(this.gameObject, 2);
		}
	}
}
