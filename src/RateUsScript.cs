/*
 * Handles the rate prompt's three buttons: Yes opens the store page, marks the game as rated and
 * grants 20 coins; Maybe only hides the prompt; Don't Show marks it rated and destroys the prompt.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnYes()
	{
		Application.OpenURL ("market://details?id=" + AdManager.PACKAGE_NAME);
		PreferenceManager.HasRatedUs = true;
		PreferenceManager.incrementPlayerCoins(20);
		gameObject.SetActive (false);
	}

	public void OnMayBe()
	{
		gameObject.SetActive (false);
	}

	public void OnDontShow()
	{
		PreferenceManager.HasRatedUs = true;
		Destroy (gameObject);
	}
}
