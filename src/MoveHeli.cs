/*
 * Plays the menu's opening helicopter flight. Awake places the object at a start point, turns it
 * toward ReachPoint and tweens it there over startAnimTime. HeliReached then waits one second and
 * lowers its local Y to -10 over two seconds, after which onComplete reveals the menu UI and
 * destroys the object. Awake also advances a saved spawn index.
 */
using System.Collections;
using UnityEngine;

public class MoveHeli : MonoBehaviour
{

	public GameObject player, level, cam;
	float rad, rotationAngle, angle = 315, angleStep = 0.2f, mpX, mpZ;
	public GameObject origin;
	bool onceDone;
	public float startAnimTime = 0.2f;
	public Transform[] Points;
	public Transform tutorialSpawnPoint;

	public GameObject ReachPoint, EnvCamera, MainMenu, topBar, SkipButton;

	public AudioSource landSound;
	void Start()
	{
		onceDone = false;
		if (!PreferenceManager.getGameTutorialShowin())
		{
			SkipButton.SetActive(false);
		}
	}
	void Awake()
	{
		Debug.Log("Coming form Gameplay " + Constants.isComingFromGamePlay);
		// When returning from gameplay, the flight is skipped and the menu is shown at once; the
		// flag is cleared so the next Awake plays the flight again.
		if (Constants.isComingFromGamePlay)
		{
			Constants.isComingFromGamePlay = false;
			onComplete();
			return;
		}

		int id = PreferenceManager.getSpawn();
		if (PreferenceManager.getGameTutorialShowin())
		{
			this.gameObject.transform.position = Points[0].transform.position;
		}
		else
		{
			this.gameObject.transform.position = tutorialSpawnPoint.position;
		}

		// The index wraps before it is incremented: with four Points, a saved 4 becomes 0 and 1 is
		// written back, so saved values run from 1 to Points.Length.
		if (id == Points.Length)
		{
			id = 0;
		}

		transform.LookAt(ReachPoint.transform.position);
		id++;
		PreferenceManager.setSpawn(id);
		LeanTween.move(this.gameObject, ReachPoint.transform.position, startAnimTime).setOnComplete(HeliReached);

	}

	void HeliReached()
	{
		LeanTween.moveLocalY(this.gameObject, -10, 2).setOnComplete(onDown).setEase(LeanTweenType.linear).setDelay(1f);
	}
	void onDown()
	{
		onComplete();
	}

	IEnumerator Jump()
	{
		yield return new WaitForSeconds(1.5f);
		LeanTween.moveLocalY(cam, -10, 3.5f).setOnComplete(onComplete).setEase(LeanTweenType.easeOutBack);
		Invoke("playLandSound", 2f);
	}

	void playLandSound()
	{
		Methods.playSound(landSound);
	}
	void onComplete()
	{
		EnvCamera.SetActive(true);
		topBar.SetActive(true);
		this.MainMenu.SetActive(true);
		SkipButton.SetActive(false);
		Destroy(this.gameObject);
	}

	void LateUpdate()
	{

	}
}
