/*
 * A trigger zone that flips the main camera between orthographic and perspective when a
 * Player-tagged collider enters, and flips it back when the collider leaves.
 */
using UnityEngine;

namespace X_UniTMX.Internal
{
    public class ChangeProjectionCamera : MonoBehaviour
    {
	    private void OnTriggerEnter (Collider other)
	    {
		    if (other.tag.Equals ("Player")) 
		    {
			    Camera.main.orthographic = !Camera.main.orthographic;
		    }
	    }

	    private void OnTriggerExit (Collider other)
	    {
		    if (other.tag.Equals ("Player")) 
		    {
			    Camera.main.orthographic = !Camera.main.orthographic;
		    }
	    }
    }
}
