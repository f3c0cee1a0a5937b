using UnityEngine;

public class RandomizeSFX : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}


	public void Play ()
	{
		// Picks a random child's AudioSource from 0..childCount-1. At least one child is needed.
		int idx = Random.Range(0, transform.childCount);
		transform.GetChild(idx).gameObject.GetComponent<AudioSource>().Play();
	}
}
