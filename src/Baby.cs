/*
 * Moves the baby left each frame once it is enabled, or back toward its spawn point at four times
 * the speed after ToStart, until a "Start" trigger ends the return and makes it cry. Touching
 * "Fire" kills it and calls Game.GameOver; after that, Update darkens the sprite instead of moving
 * it.
 */
using UnityEngine;

public class Baby : MonoBehaviour {
	public float speed;
	public AudioClip[] babyCrying;
	public AudioSource audioSource;

	public Game game;

	bool canMove;		//Флаг, если можно перемещаться.
	
	byte value = 255;	//Именно с этим значением он умирает.

	Vector3 startPosition;
	bool toStart;
	Vector3 toStartDirection;

	bool dead;

	
	// Use this for initialization
	void Start () {
		startPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (!dead)
			MakeAStep();
		else
			BurnABit();
	}


	public void TurnMoveability() {
		canMove = !canMove;
	}

	void BurnABit() {
		SpriteRenderer rend = GetComponent<SpriteRenderer>();
		// Darkens one step per frame from 255 and stops at 59.
		if (value >= 60) {
			value--;
			rend.color = new Color32(value, value, value, 255);
		}
	}

	void MakeAStep() {
		if (canMove) {
			if (!toStart)
				transform.Translate(Vector2.left * Time.deltaTime * speed);
			else
				transform.Translate(toStartDirection * Time.deltaTime * speed * 4);
		}
	}

	public void ToStart() {
		toStart = true;
		toStartDirection = startPosition - transform.position;
		toStartDirection.Normalize();
	}

	void OnTriggerEnter2D(Collider2D col) {
		switch (col.tag) {
		case "Fire":
			Die();
			break;
		case "Start":
			toStart = false;
			Cry ();
			break;
		}
	}

	void Cry() {
		// The volume scale is the integer 1 or 2, because the integer Range excludes its maximum.
		audioSource.PlayOneShot(babyCrying[Random.Range(0, babyCrying.Length)], Random.Range(1, 3));
	}

	void Die() {
		dead = true;
		Cry ();
		game.GameOver();

	}
}
