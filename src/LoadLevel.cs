/*
 * Button handlers for the menus. Every handler plays a random sound from the ButtonMusic object,
 * then loads a scene, or exits in the case of Quit. The difficulty handlers build the target by
 * prefixing the current scene name, so calling LoadHardLevel from a scene named X loads HardX.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NewGame() {
		// The ButtonMusic object carries RandomizeSFX, which marks it DontDestroyOnLoad, so it
		// survives scene changes.
		Application.LoadLevel("LevelSelector");
		GameObject.FindGameObjectWithTag("ButtonMusic").GetComponent<RandomizeSFX>().Play();
	}
	
	public void FourPlayers() {
		Application.LoadLevel("HardFourPlayer");
		GameObject.FindGameObjectWithTag("ButtonMusic").GetComponent<RandomizeSFX>().Play();
	}
	
	public void Quit(){
		GameObject.FindGameObjectWithTag("ButtonMusic").GetComponent<RandomizeSFX>().Play();
		Application.Quit ();
	}
	
	public void LoadLevel1(int i) {
		GameObject.FindGameObjectWithTag("ButtonMusic").GetComponent<RandomizeSFX>().Play();
		// For i = 3 this loads the scene named Level3.
		Application.LoadLevel("Level" + i.ToString());
	}
	
	public void LoadLevelName(string s) {
		GameObject.FindGameObjectWithTag("ButtonMusic").GetComponent<RandomizeSFX>().Play();
		Application.LoadLevel(s);
	}
	
	public void Back() {
		GameObject.FindGameObjectWithTag("ButtonMusic").GetComponent<RandomizeSFX>().Play();
		// inizio is also the scene that the game-over button in PlayerController loads.
		Application.LoadLevel("inizio");
	}
	
	public void LoadEasyLevel() {
		GameObject.FindGameObjectWithTag("ButtonMusic").GetComponent<RandomizeSFX>().Play();
		Application.LoadLevel("Easy" + Application.loadedLevelName);
	}
	
	public void LoadMediumLevel() {
		GameObject.FindGameObjectWithTag("ButtonMusic").GetComponent<RandomizeSFX>().Play();
		Application.LoadLevel("Medium" + Application.loadedLevelName);
	}
	
	public void LoadHardLevel() {
		GameObject.FindGameObjectWithTag("ButtonMusic").GetComponent<RandomizeSFX>().Play();
		Application.LoadLevel("Hard" + Application.loadedLevelName);
	}
	
	public void LoadVeryHardLevel() {
		GameObject.FindGameObjectWithTag("ButtonMusic").GetComponent<RandomizeSFX>().Play();
		Application.LoadLevel("VeryHard" + Application.loadedLevelName);
	}
}
