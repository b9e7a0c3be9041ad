// The host: builds the scene as the inspector would, runs its frames and triggers, and takes typed commands.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Scene {
	public Game game;
	public Baby baby;
	/// <summary>
	/// inFire and inStart remember whether the baby was inside each zone on the last frame, so
	/// Trigger sends OnTriggerEnter2D only on the frame it enters.
	/// </summary>
	bool inFire, inStart;

	public Scene() {
		// Application.LoadLevel calls back here and rebuilds everything, replacing game and baby,
		// so Main and ToString then see the new objects; the level index is ignored.
		Application.levelLoader = index => Build();
		Build();
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	void Build() {
		GameObject babyObject = new GameObject();
		babyObject.AddComponent<SpriteRenderer>();
		game = new GameObject().AddComponent<Game>();
		baby = babyObject.AddComponent<Baby>();
		game.time = new Text();
		game.level = new Text();
		game.cooldown = 2;
		game.buttonAnimator = new Animator();
		game.baby = baby;
		game.btnSnd = Clip("button");
		game.boooo = Clip("boooo");
		game.levelChangeSound = Clip("level");
		game.audioSource = baby.audioSource = new AudioSource();
		game.gameOverSign = new GameObject { name = "game over sign" };
		game.startSign = new GameObject { name = "start sign" };
		game.levels = new float[] { 0.5f, 1, 1.5f };
		baby.speed = 1;
		baby.babyCrying = new[] { Clip("cry 1"), Clip("cry 2") };
		baby.game = game;
		// The baby starts at (0, 0), already inside the Start zone, so marking it inside keeps
		// Start from firing on the first frame.
		inStart = true;
		game.gameObject.SendMessage("Start");
		babyObject.SendMessage("Start");
	}

	// Frames of 1/64 second: Update, then OnTriggerEnter2D on the frame the baby enters the Fire or Start zone.
	public void Wait(float seconds) {
		Time.deltaTime = 1f / 64;
		// 1/64 is a power of two, so t adds up exactly: Wait(1) runs 64 frames, Wait(0.5f) runs 32
		// and Wait(0) runs none.
		for (float t = 0; t < seconds; t += Time.deltaTime) {
			game.gameObject.SendMessage("Update");
			baby.gameObject.SendMessage("Update");
			float x = baby.transform.position.x;
			Trigger(ref inFire, x <= -20, "Fire");
			Trigger(ref inStart, x >= -0.5f, "Start");
		}
	}

	void Trigger(ref bool inside, bool now, string tag) {
		if (now && !inside)
			baby.gameObject.SendMessage("OnTriggerEnter2D", new Collider2D { tag = tag });
		inside = now;
	}

	public override string ToString() => $"{game.time.text} | {game.level.text} | baby at {baby.transform.position} | colour {baby.GetComponent<SpriteRenderer>().color}";

	static void Main() {
		Scene scene = new Scene();
		for (string line; (line = Console.ReadLine()) != null; )
			if (line == "click")
				scene.game.OnClick();
			else if (line.StartsWith("wait ")) {
				// Any other line is ignored, and float.Parse throws on a bad number after "wait ",
				// ending the program.
				scene.Wait(float.Parse(line.Substring(5)));
				Console.WriteLine(scene);
			}
	}
}
