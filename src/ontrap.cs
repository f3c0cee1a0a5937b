/*
 * Records which named player stands in this trigger: state is 1 for Red, 2 for Green, 3 for Blue
 * and 4 for Yellow, and goes back to 0 when any of them leaves. trappola reads it from every
 * Traps-tagged object to pick its victims.
 */
using UnityEngine;

public class ontrap: MonoBehaviour {
	public int state;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnTriggerStay(Collider coll)
	{
		if (coll.gameObject.name == "Red"){
			state = 1;
		}
        if (coll.gameObject.name == "Green")
        {
            state = 2;
        }
        if (coll.gameObject.name == "Blue")
        {
            state = 3;
        }
        if (coll.gameObject.name == "Yellow")
        {
            state = 4;
        }
	}
	public void OnTriggerExit(Collider coll)
	{
		if (coll.gameObject.name == "Red" || coll.gameObject.name == "Green" || coll.gameObject.name == "Blue" || coll.gameObject.name == "Yellow")
		{
			state =0;
		}
	}
}
