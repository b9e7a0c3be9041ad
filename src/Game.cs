/*
 * Runs the round: the first OnClick destroys the start sign, lets the baby move and loads level
 * 0's time. Later clicks send the baby home and then block further presses for cooldown seconds.
 * Update counts the shown minutes and seconds down once per accumulated second and moves to the
 * next level when it passes zero. After Baby reports GameOver, the clock stops and a click reloads
 * scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour {
	public Text time;
	public Text level;
	public float cooldown;
	public Animator buttonAnimator;
	public Baby baby;
	public AudioClip btnSnd;
	public AudioClip boooo;
	public AudioClip levelChangeSound;
	public AudioSource audioSource;
	public GameObject gameOverSign;
	public GameObject startSign;
	public float[] levels;

	int currentLevel;

	bool started;
	bool timered;
	float timer;
	bool canPress = true;

	GameObject startSignObject;

	int minutes;
	int seconds;

	float bufferSecond;

	bool over;

	void Start() {
		startSignObject = (GameObject)Instantiate(startSign);
	}

	void Update() {
		if (started && !over) {
			bufferSecond += Time.deltaTime;
			if (bufferSecond >= 1) {
				if (seconds - 1 < 0) {
					if (minutes - 1 < 0) {
						// When 0:00 is passed, the next level's time is loaded; after the last, the last again.
						ChangeLevel(currentLevel + 1 < levels.Length ? currentLevel + 1 : currentLevel);
					} else {
						seconds = 59;
						minutes--;
					}
				} else
					seconds--;

				ChangeTime();
				// Resetting to 0 rather than subtracting 1 drops any part of a frame past the full
				// second.
				bufferSecond = 0;
			}
		}

		if (timered) {
			if (timer > 0) {
				timer -= Time.deltaTime;
			} else {
				Refresh();
			}
		}
	}


	void ChangeTime() {
		if (seconds < 10)
			time.text = minutes.ToString() + ":0" + seconds.ToString();
		else
			time.text = minutes.ToString() + ":" + seconds.ToString();
	}

	public void OnClick() {
		if (started) {
			if (!over)
				GoBack();
			else
				Application.LoadLevel(0);
		} else {
			OnStart();
		}
	}

	void GoBack() {
		// canPress turns false at game over, and timered stays set until the cooldown runs out.
		if (canPress && !timered) {
			audioSource.PlayOneShot(btnSnd);
			baby.ToStart();
			buttonAnimator.Play("ButtonPress");
			Cooldown();
		}
	}

	void OnStart() {
		started = true;
		baby.TurnMoveability();
		ChangeLevel(0);
		Destroy(startSignObject);
	}

	void Cooldown() {
		timered = true;
		timer = cooldown;
	}

	void Refresh() {
		timered = false;
	}

	void ChangeLevel(int index) {
		audioSource.PlayOneShot(levelChangeSound);
		currentLevel = index;
		minutes = (int)levels[index];
		seconds = 0;
		// Only a half fraction is shown: 2.5 gives 2:30, while 2.25 gives 2:00.
		if (levels[index] % 1 == 0.5f) {
			seconds = 30;
		}
		level.text = "level " + (index + 1).ToString();
	}

	public void GameOver() {
		over = true;
		canPress = false;
		audioSource.PlayOneShot(boooo);
		Instantiate(gameOverSign);
		level.text = "You bastard...";
		time.text = " ";
	}
}
