/*
 * Runs a side-view driving level on the car object and reports the outcome to the Menu scene.
 * Start captures the car's depth and x/y rotation, loads GUI textures, sends a "Played" analytics
 * event, starts ads, lays out the play button and spawns sky and mountain backdrops. Each Update
 * reads input, swaps in the chosen car model once child meshes are combined, pushes the car
 * forward, pins it to its plane, scrolls the backdrops, derives a signed speed, checks two lose
 * conditions and shakes the camera after sharp velocity changes. Trigger contacts collect coins
 * and finish the level. Results reach other code through static fields and Menu.state, which is
 * set before each load of Menu.
 */
using System;
using UnityEngine;
using com.tinylabproductions.TLPGame;
using com.tinylabproductions.TLPLib.Functional;
using com.tinylabproductions.TLPLib.Logger;
using com.tinylabproductions.TLPLib.Utilities;

public class Drive : MonoBehaviour {
    /// <summary>
    /// Static, so it outlives scene loads; here it is only read, for analytics labels and the
    /// level-5 check on finishing.
    /// </summary>
    public static int level = 1;
    /// <summary>
    /// Selects the skin resource: Update loads "car" plus this number, so 1 loads "car1".
    /// </summary>
    public static int car = 1;

    private Rect playButtonRect;
    private GameObject sky;
    private GameObject mountains;
    /// <summary>
    /// zPos, xRot and yRot are captured once in Start and written back every Update, which keeps
    /// the car on one depth plane and lets it turn only about z.
    /// </summary>
    private float zPos = 0;
    private float xRot = 0;
    private float yRot = 0;
    /// <summary>
    /// Camera height at Start; the shake sets y around this value, so vertical jitter does not
    /// build up frame after frame.
    /// </summary>
    private float originY;
    /// <summary>
    /// Stays null until the model is spawned; Update relies on that to do the swap once.
    /// </summary>
    private GameObject goSkin;

    /// <summary>
    /// Signed each Update: positive when moving toward +x, negative toward -x, and 0 when x
    /// velocity is exactly zero.
    /// </summary>
    public static float speed;
    /// <summary>
    /// Seconds since Start, summed from Time.deltaTime in Update; reset with levelPoints in Start
    /// so each run begins at zero.
    /// </summary>
    public static float levelTime;
    public static int levelPoints;

	Texture backTexture;
	Texture playTexture;

    public static bool childrenMergeDone;

    void Start() {
        zPos = transform.position.z;
        xRot = transform.localEulerAngles.x;
        yRot = transform.localEulerAngles.y;
        levelTime = 0;
        levelPoints = 0;

		backTexture = (Texture) Resources.Load("back_button");
		playTexture = (Texture) Resources.Load("Play button");

        // Recorded before any shake can move the camera, so the jitter recentres on the starting
        // height.
        originY = Camera.main.transform.position.y;
        TLPGame.instance.analytics.Event(
            "Level", "Played", "Level nr. " + level,
            level
        );

		TLPGame.instance.ads.onSuccess(ads => ads.startMidgameInterstitials());

        // The button is a square with a side of 15% of screen height; on 1920x1080 that is 162
        // pixels, giving left 1920*0.95-162 = 1662 and top 864.
        var width = Screen.height * 0.15f;
        var height = Screen.height * 0.15f;
        playButtonRect = new Rect(
            Screen.width * 0.95f - width, Screen.height * 0.8f,
            width, height
        );

        TLPGame.instance.ads.onSuccess(ads => ads.showBanner());
        // Optional override from the "game.play-button-pos" sub-config, given as screen fractions;
        // any exception inside doTry is passed to Log.error and the default rect above stays.
        TLPGame.instance.configuration
            .onSuccess(config => F.doTry(() => {
                var pos = config.underlying.getSubConfig("game.play-button-pos");
                // "right" positions the button's right edge, so width is subtracted to get the
                // left edge, as in the default.
                playButtonRect = playButtonRect.with(
                    left: Screen.width * pos.getFloat("right") - width,
                    top: Screen.height * pos.getFloat("top")
                );
            }).exception.each(Log.error));

        // Update moves both backdrops every frame, so they must exist before it runs; Start comes
        // first.
        sky = (GameObject) Instantiate(Resources.Load("sky"));
        mountains = (GameObject) Instantiate(Resources.Load("mountain"));
    }

    /// <summary>
    /// A coin contact adds 15 to levelPoints, spawns the sound prefab and destroys the coin object.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("coin")) {
            levelPoints += 15;
            Instantiate(Resources.Load("coinSound"));
            Destroy(other.gameObject);
        }
        if (other.CompareTag("finish")) {
            // Menu.state is set before the Menu scene loads, so the menu opens on the win screen.
            Menu.state = Menu.STATE_WIN;
			// Runs only when level 5 is finished while the "level6" preference is still 0 or
			// unset, since GetInt defaults to 0 here.
			if (level == 5 && PlayerPrefs.GetInt("level6",0) == 0)
			{
		    GiftizBinding.missionComplete ();
			}
            TLPGame.instance.analytics.Event(
                "Level", "Won", "Level nr. " + level,
                level
            );
            // Loading the scene does not end this method; the analytics event above is sent first.
            Application.LoadLevel("Menu");
        }
    }

    void OnGUI() {
        TLPGame.OnGUI();

        // This keeps the screen from sleeping while driving. It is set again on every GUI pass.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Turns off the GUILayout pass, since only fixed-rect GUI calls are made here.
        useGUILayout = false;

		// Back button 5% in from the top-left corner, sized like the play button; it returns to
		// the menu in the level state.
		if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.height * 0.15f, Screen.height * 0.15f), backTexture, GUIStyle.none)) {
			Menu.state = Menu.STATE_LEVEL;
			Application.LoadLevel("Menu");
		}
        // The play texture is only drawn; driving input comes from goForward, whose touch test
        // covers the right half of the screen.
        GUI.DrawTexture(playButtonRect, playTexture);
    }

    /// <summary>
    /// True when any touch lies right of the screen centre or the right arrow is held; Screen.width
    /// / 2 is integer division, so on a 1081-wide screen the split is at 540.
    /// </summary>
    private bool goForward {
        get {
            foreach (Touch t in Input.touches) if (t.position.x > Screen.width / 2) return true;
            return Input.GetKey(KeyCode.RightArrow);
        }
    }

    void Update() {
        // Loading the menu does not return from Update, so the rest of this frame still runs.
        if (TLPGame.ESCPressed) {
            Menu.state = Menu.STATE_LEVEL;
            Application.LoadLevel("Menu");
        }

        // Unity's null test on the object, true until the skin is spawned; CombineChildren is
        // added on demand and polled each frame until done is set.
        if (!goSkin) {
            var cc = gameObject.GetComponent<CombineChildren>();
            if (cc == null) cc = gameObject.AddComponent<CombineChildren>();
            if (cc.done) {
                // After the merge the model is parented 0.2 up and 1 back, the mesh collider takes
                // the combined mesh, the car's own renderer is hidden so only the model shows, and
                // the car is scaled by 1.8; goSkin is then set, so this runs once.
                goSkin = (GameObject) Instantiate(Resources.Load("car" + car));
                goSkin.transform.parent = transform;
                goSkin.transform.localPosition = new Vector3(0, 0.2f, -1);
                ((MeshCollider) collider).sharedMesh = GetComponent<MeshFilter>().mesh;
                transform.renderer.enabled = false;
                transform.localScale *= 1.8f;
            }
        }

        // Drives only below a velocity magnitude of 20 and while the z angle is within 90 degrees
        // of upright (below 90 or above 270), so an overturned car gets no push.
        if (goForward) {
            if (transform.rigidbody.velocity.magnitude < 20) {
                if (transform.localEulerAngles.z < 90 || transform.localEulerAngles.z > 270) {
                    // Both terms scale with Time.deltaTime; at 60 fps that is about 0.0083 added
                    // to the z angular velocity and about 13.3 of force along +x per frame.
                    transform.rigidbody.angularVelocity += new Vector3(0,
                        0,
                        Time.deltaTime * 0.5f
						);
                    transform.rigidbody.AddForce(new Vector3(
                        Time.deltaTime * 800,
                        0,
                        0
						));
                }
            }
        }

        // Undoes any drift off the depth plane caused by physics.
        transform.position = new Vector3(transform.position.x, transform.position.y, zPos);
        // Sky follows at 0.9 and mountains at 0.8 of the car's x, so at x = 100 they sit at 90 and
        // 80 and slide back slowly behind the car.
        sky.transform.position = new Vector3(transform.position.x * 0.9f, sky.transform.position.y, sky.transform.position.z);
        mountains.transform.position = new Vector3(transform.position.x * 0.8f, mountains.transform.position.y, mountains.transform.position.z);

        // Only the z rotation from physics is kept.
        transform.localEulerAngles = new Vector3(xRot, yRot, transform.localEulerAngles.z);

        // The sign comes from x velocity: velocity (-3, 4, 0) gives magnitude 5 and speed -5.
        speed = transform.rigidbody.velocity.magnitude;
        if (transform.rigidbody.velocity.x < 0)
            speed = -speed;

        // Loses when the z angle is in 90 to 270 and the car has nearly stopped, with absolute
        // speed below 1.
        if (transform.localEulerAngles.z >= 90 && transform.localEulerAngles.z <= 270 && Mathf.Abs(speed) < 1) {
            // Lose
            Menu.state = Menu.STATE_LOSE;
            TLPGame.instance.analytics.Event(
                "Level", "Lost", "Level nr. " + level,
                level
            );
            Application.LoadLevel("Menu");
        }

        // Exact float comparison, so only an x velocity of precisely 0 zeroes speed; it comes
        // after the lose check and so changes only the pitch.
        if(transform.rigidbody.velocity.x == 0){
            speed = 0;
        }

        // Pitch rises with forward speed: 0 gives 1, 15 gives 2, and reversing at -15 gives 0.
        audio.pitch = 1 + speed / 15;

        levelTime += Time.deltaTime;

        // Falling below y = -12 also loses, whatever the car's angle.
        if (transform.position.y < -12) {
            // Lose
            Menu.state = Menu.STATE_LOSE;
            TLPGame.instance.analytics.Event(
                "Level", "Lost", "Level nr. " + level,
                level
            );
            Application.LoadLevel("Menu");
        }

        // A change of more than 8 in velocity magnitude between frames restarts the shake timer.
        var delta = Mathf.Abs(oldMagnitude - transform.rigidbody.velocity.magnitude);
        if (delta > 8f) shakeScreen();
        oldMagnitude = transform.rigidbody.velocity.magnitude;
        if (shakeCooldown > 0) {
            shakeCooldown -= Time.deltaTime;
            // Up to ±0.15 is added to the current camera x each frame, while y is placed around
            // originY.
            Camera.main.transform.position = new Vector3(
                Camera.main.transform.position.x + (UnityEngine.Random.value - 0.5f) * 0.3f,
                originY + (UnityEngine.Random.value - 0.5f) * 0.3f,
                Camera.main.transform.position.z
            );
        }
    }

    /// <summary>
    /// Velocity magnitude from the previous Update; the first frame compares against 0.
    /// </summary>
    float oldMagnitude = 0f;
    float shakeCooldown = 0f;

    /// <summary>
    /// Setting rather than adding means repeated triggers restart the 0.5 s window instead of
    /// extending it.
    /// </summary>
    private void shakeScreen() {
        shakeCooldown = 0.5f;
    }
}

/// <summary>
/// Static numeric tables: one per level with four numbers per row, plus TEMP_COINS and TEMP_TREES
/// with three per row.
/// </summary>
static public class Levels {

    private static double[,] LEVEL3 = {
		{0.69, 42.25, -4.59, 3.0}, 
		{0.82, 82.33, -4.9, 2.0}, 
		{0.99, 129.0, -1.65, 8.0}, 
		{0.37, 165.05, -1.86, -5.0}, 
		{0.63, 190.1, -4.32, 2.0}, 
		{0.76, 226.39, -4.51, 0.0}, 
		{0.71, 262.77, -3.23, 8.0}, 
		{0.31, 290.68, -2.86, -7.0}, 
		{0.8, 318.27, -3.81, 4.0}, 
		{0.71, 358.35, -1.26, 9.0}, 
		{0.92, 406.2, 0.43, 3.0}, 
		{0.34, 437.91, -0.65, -4.0}, 
		{0.51, 459.25, -2.21, -3.0}, 
		{0.66, 488.35, -2.01, 8.0}, 
		{0.94, 528.97, -0.62, 2.0}
	};
    private static double[,] LEVEL2 = {
		{0.8, 44.93, -3.58, 6.0},
		{0.76, 84.53, -0.71, 6.0},
		{0.35, 114.03, -5.19, -3.0},
		{0.94, 146.07, -2.21, 9.0},
		{0.33, 178.44, -1.2, 6.0},
		{0.57, 206.42, -2.9, 9.0},
		{0.34, 234.4, -2.81, 5.0},
		{0.52, 257.97, -5.57, 1.0},
		{0.64, 287.23, -4.63, 3.0},
		{0.72, 321.17, -3.19, 5.0},
		{0.66, 355.59, -5.52, 0.0},
		{0.4, 382.21, -5.33, 3.0},
		{0.3, 402.29, -4.93, 4.0},
		{0.86, 433.37, -5.59, 1.0},
		{0.92, 477.8, -2.82, 6.0},
		{0.63, 520.8, -3.53, 0.0}
	};
    private static double[,] LEVEL4 = {
		{1.0, 49.89, -1.74, 1.0},
		{0.54, 88.33, -3.39, 0.0},
		{0.96, 125.53, -0.18, 8.0},
		{0.45, 167.7, -3.88, 9.0},
		{0.37, 195.78, -4.39, -1.0},
		{0.6, 220.15, -3.88, 4.0},
		{0.68, 253.22, -2.45, 7.0},
		{0.65, 291.13, -0.39, 5.0},
		{0.51, 320.51, -1.5, 2.0},
		{0.7, 352.35, -1.89, 9.0},
		{0.92, 401.56, 0.18, -1.0},
		{0.97, 448.52, -0.93, 7.0},
		{0.57, 490.6, -3.13, -7.0},
		{0.39, 514.57, -4.9, 5.0},
		{0.5, 538.59, -4.45, 6.0} };
    private static double[,] LEVEL5 = {
		{0.56, 39.01, -0.16, 5.0},
		{0.55, 81.59, -4.3, -2.0},
		{0.39, 105.1, -4.63, 8.0},
		{0.66, 135.8, -4.22, 6.0},
		{0.39, 178.62, -4.08, 3.0},
		{0.31, 200.27, -5.47, 0.0},
		{0.35, 216.67, -4.67, 6.0},
		{0.71, 250.06, -3.32, 6.0},
		{0.66, 292.18, -3.28, 1.0},
		{0.74, 329.19, -4.59, 4.0},
		{0.64, 364.68, -4.73, 2.0},
		{0.81, 406.45, -1.47, 8.0},
		{0.69, 467.04, -3.25, -7.0},
		{0.39, 493.64, -4.33, 9.0},
		{0.44, 524.96, -4.4, 0.0},
		{0.67, 552.88, -5.62, 0.0},
		{0.66, 586.1, -3.25, 9.0},
		{0.46, 629.68, -3.75, 2.0},
		{0.79, 663.31, -3.56, 3.0},
		{0.63, 700.32, -4.56, 2.0},
		{0.54, 732.95, -4.97, -3.0}
	};
    private static double[,] LEVEL6 = {
		{0.54, 38.6, -3.58, 0.0},
		{0.51, 65.02, -5.25, 3.0},
		{0.63, 94.02, -5.26, 2.0},
		{0.9, 135.2, -2.79, 8.0},
		{0.68, 191.25, -3.42, -3.0},
		{0.96, 231.97, -3.12, 4.0},
		{0.47, 270.81, -2.74, 8.0},
		{0.58, 311.68, -4.78, -1.0},
		{0.51, 338.91, -4.0, 8.0},
		{0.85, 390.56, -1.13, 6.0},
		{0.49, 439.28, 0.19, -1.0},
		{0.87, 473.07, 1.93, 9.0},
		{0.56, 518.46, 2.92, -3.0},
		{0.42, 542.88, -0.47, -4.0},
		{0.32, 561.27, -4.38, 3.0},
		{0.34, 580.54, -5.75, -1.0},
		{0.46, 600.49, -4.41, 8.0},
		{0.75, 637.71, -4.9, -3.0},
		{0.47, 668.25, -4.96, 5.0},
		{0.51, 697.84, -5.39, -1.0},
		{0.42, 721.12, -4.83, 6.0},
		{0.47, 743.87, -4.96, -1.0}
	};
    private static double[,] LEVEL7 = {
		{0.81, 45.2, -3.71, 1.0},
		{0.55, 80.58, -2.45, 7.0},
		{0.5, 116.44, -1.41, 1.0},
		{0.66, 147.34, -3.36, 7.0},
		{0.47, 186.03, -5.78, 1.0},
		{0.52, 211.24, -4.93, 4.0},
		{0.98, 250.72, -2.25, 6.0},
		{1.0, 316.11, -2.93, -2.0},
		{0.88, 363.05, -4.31, 1.0},
		{0.99, 411.31, -2.09, 6.0},
		{0.75, 463.95, -1.87, 5.0},
		{0.37, 505.52, -2.67, 2.0},
		{0.59, 533.06, -1.73, 3.0},
		{0.8, 575.46, -4.18, 4.0},
		{0.87, 625.68, -0.15, 8.0},
		{0.84, 668.26, 4.7, 9.0},
		{0.82, 726.21, 7.23, 8.0}
	};
    private static double[,] LEVEL8 = {
		{0.29, 32.24, -1.74, -3.0},
		{0.23, 45.17, -5.09, -8.0},
		{0.28, 57.73, -5.53, 4.0},
		{0.24, 76.77, -5.64, 2.0},
		{0.33, 92.74, -5.76, 0.0},
		{0.23, 106.83, -5.07, 9.0},
		{0.27, 132.83, -4.84, 1.0},
		{0.28, 148.27, -4.73, 4.0},
		{0.36, 165.44, -5.18, -3.0},
		{0.29, 181.56, -5.99, 0.0},
		{0.26, 195.33, -5.27, 7.0},
		{0.48, 222.32, -3.21, 9.0},
		{0.31, 253.4, -4.23, 4.0},
		{0.43, 273.38, -4.22, 3.0},
		{0.45, 298.91, -3.77, 4.0},
		{0.3, 319.2, -4.04, 0.0},
		{0.28, 333.66, -3.47, 9.0},
		{0.48, 354.78, -3.62, 9.0},
		{0.46, 395.37, -3.86, -1.0},
		{0.41, 416.9, -4.72, 6.0},
		{0.47, 444.56, -2.95, 8.0},
		{0.39, 477.92, -4.63, 8.0},
		{0.45, 505.41, -4.68, 6.0},
		{0.33, 531.88, -2.85, 8.0},
		{0.4, 565.75, -3.82, 1.0},
		{0.22, 581.37, -5.07, -1.0},
		{0.35, 595.38, -4.54, 6.0},
		{0.35, 614.65, -4.96, 5.0},
		{0.39, 634.38, -5.03, 1.0},
		{0.3, 653.4, -5.13, 6.0},
		{0.49, 682.02, -3.77, 7.0},
		{0.42, 713.98, -2.51, 1.0},
		{0.5, 737.41, -2.8, 9.0}
	};
    private static double[,] LEVEL9 = {
		{0.39, 34.53, 1.04, 11.0},
		{0.27, 71.78, -1.74, 19.0},
		{0.28, 110.99, -1.29, 7.0},
		{0.3, 131.27, -1.04, 5.0},
		{0.21, 151.78, -3.66, -25.0},
		{0.23, 161.98, -4.68, 14.0},
		{0.34, 181.51, -2.54, 10.0},
		{0.29, 201.96, -0.82, 4.0},
		{0.29, 219.28, -0.38, 19.0},
		{0.25, 236.31, -3.58, -15.0},
		{0.48, 254.3, -4.37, 7.0},
		{0.44, 287.09, -0.17, 17.0},
		{0.48, 311.92, -4.48, 0.0},
		{0.23, 329.38, -3.82, 19.0},
		{0.48, 347.83, -3.67, 8.0},
		{0.42, 384.56, -1.97, 11.0},
		{0.28, 413.96, -2.78, 4.0},
		{0.29, 433.4, -4.96, 6.0},
		{0.24, 458.2, -4.61, 9.0},
		{0.45, 484.51, -4.19, 8.0},
		{0.28, 515.06, -4.2, 14.0},
		{0.47, 538.7, -2.53, 16.0},
		{0.22, 574.96, -4.04, -19.0},
		{0.39, 589.85, -5.35, 4.0},
		{0.31, 608.44, -3.62, 15.0},
		{0.2, 640.22, -3.27, 4.0},
		{0.32, 660.08, -5.74, 0.0},
		{0.3, 675.43, -4.51, 11.0},
		{0.5, 714.13, -3.28, 10.0},
		{0.36, 737.09, -1.9, 2.0}
	};
    private static double[,] LEVEL10 = {
		{0.97, 49.03, -3.39, 6.0},
		{0.95, 105.57, -3.99, -2.0},
		{0.87, 151.08, -4.9, 1.0},
		{0.83, 193.87, -3.39, 4.0},
		{0.96, 239.73, -3.06, 4.0},
		{0.95, 288.1, 1.38, 15.0},
		{0.97, 347.01, 2.36, 6.0},
		{0.96, 406.67, 0.19, 10.0},
		{0.97, 462.97, 3.07, 14.0},
		{0.8, 531.19, -2.02, 11.0},
		{0.86, 575.36, 5.77, 14.0},
		{0.96, 637.33, -3.81, 2.0},
		{0.82, 683.0, -3.5, 6.0},
		{0.91, 728.35, -3.55, 4.0}
	};
    private static double[,] LEVEL11 = {
		{0.59, 39.42, -1.32, 13.0},
		{0.43, 67.08, -0.26, 28.0},
		{0.52, 106.18, -0.76, 10.0},
		{0.46, 138.51, 0.94, 21.0},
		{0.44, 175.07, 3.9, 17.0},
		{0.47, 212.83, 3.04, -12.0},
		{0.59, 238.12, -0.04, 22.0},
		{0.45, 268.19, 4.74, 32.0},
		{0.64, 317.32, 1.29, -22.0},
		{0.41, 341.7, -1.3, 24.0},
		{0.43, 369.53, 0.23, 18.0},
		{0.48, 406.54, 2.92, 15.0},
		{0.47, 440.52, 5.46, 21.0},
		{0.42, 464.84, 0.82, 15.0},
		{0.57, 498.34, -0.02, 20.0},
		{0.45, 532.49, 4.68, 25.0},
		{0.6, 567.81, 2.04, 14.0},
		{0.51, 607.67, 4.29, 12.0},
		{0.41, 635.7, 4.07, 15.0},
		{0.44, 659.75, 0.42, 10.0},
		{0.49, 684.0, 1.04, 30.0},
		{0.64, 715.06, -1.85, -14.0},
		{0.48, 742.48, -3.67, 11.0}
	};
    private static double[,] LEVEL12 = {
		{0.5, 37.14, -2.1, 15.0},
		{1.26, 108.55, -3.51, 3.0},
		{0.62, 159.24, 1.49, 27.0},
		{0.75, 229.2, -1.88, -7.0},
		{0.51, 259.16, -0.16, 26.0},
		{0.86, 301.38, -2.22, -5.0},
		{0.82, 342.49, 0.78, 17.0},
		{1.02, 395.01, -3.43, -3.0},
		{1.23, 451.07, -4.67, 1.0},
		{0.63, 499.24, -2.74, 7.0},
		{1.16, 545.25, -1.22, 0.0},
		{0.69, 591.18, -0.57, 12.0},
		{0.56, 628.14, -4.08, 0.0},
		{0.51, 653.39, 0.38, 28.0},
		{0.72, 717.75, 1.22, -9.0}
	};
    private static double[,] LEVEL1 = {
	          {0.58, 38.92, -0.96, 17.0},
      	     {0.4, 68.51, -0.46, 21.0}, 
      	     {0.51, 104.96, -2.41, -12.0}, 
      	     {0.38, 125.45, -0.77, 31.0}, 
      	     {0.63, 155.39, 0.04, 10.0}, 
      	     {0.48, 184.71, -1.51, -11.0}, 
      	     {0.88, 218.07, -0.77, 9.0}, 
             {0.3, 248.35, -1.84, -17.0}, 
        	 {0.44, 266.28, -2.13, 13.0}, 
        	 {0.37, 306.06, -2.83, 1.0}, 
      	     {0.35, 324.44, -1.2, 13.0}, 
      	     {0.65, 351.15, -1.41, 3.0}, 
      	     {0.49, 379.97, -0.81, 4.0}, 
      	     {0.56, 406.61, -3.03, -11.0}, 
      	     {0.33, 428.23, -3.24, 19.0}, 
      	     {0.93, 472.9, -0.74, 13.0}, 
      	     {0.4, 516.54, -0.36, 27.0}, 
      	     {0.54, 565.23, 0.62, 11.0}, 
      	     {0.32, 586.4, -4.44, 0.0}, 
      	     {0.73, 612.45, -5.01, 3.0}, 
      	     {0.62, 650.09, -1.08, 16.0},
      	     {0.62, 682.39, -1.97, -12.0}, 
      	     {0.72, 714.78, -0.39, 17.0}, 
             {0.36, 763.02, -2.87, 20.0}
    };

    /// <summary>
    /// Returns the shared array itself, so a caller writing into it changes that level for all
    /// later calls; any number outside 1 to 12, including 0 and negatives, falls back to LEVEL1.
    /// </summary>
    public static double[,] getLevel(int lvl) {
        switch (lvl) {
        case 1:
            return LEVEL1;
        case 2:
            return LEVEL2;
        case 3:
            return LEVEL3;
        case 4:
            return LEVEL4;
        case 5:
            return LEVEL5;
        case 6:
            return LEVEL6;
        case 7:
            return LEVEL7;
        case 8:
            return LEVEL8;
        case 9:
            return LEVEL9;
        case 10:
            return LEVEL10;
        case 11:
            return LEVEL11;
        case 12:
            return LEVEL12;
        default:
            return LEVEL1;
        }
    }

    public static double[,] TEMP_COINS = {
		{40.1, -2.1, 9.74 },
		{60.06, 3.58, 9.74 },
		{70.06, 3.91, 9.74 },
		{80.56, 3.45, 9.73 },
		{100.43, -0.37, 9.74 },
		{110.91, -4.29, 9.73 },
		{130.17, 0.39, 9.75 },
		{140.21, 5.39, 9.75 },
		{160.42, 5.22, 9.75 },
		{180.03, 2.74, 9.74 },
		{210.12, -3.47, 9.75 },
		{240.36, 1.32, 9.74 },
		{320.2, -3.64, 9.74 },
		{340.19, 0.48, 9.74 },
		{410.02, -3.56, 9.72 },
		{420.27, -6.98, 9.73 },
		{450.19, 0.5, 9.73 },
		{460.29, -0.71, 9.73 },
		{490.22, 1.79, 9.72 },
		{530.6, 4.97, 9.69 },
		{560.12, -1.25, 9.75 },
		{620.21, -2.76, 9.76 },
		{630.31, -3.17, 9.76 },
		{640.34, -4.67, 9.76 },
		{650.03, -2.59, 9.77 },
		{690.36, 1.72, 9.76 }
    };
    public static double[,] TEMP_TREES = {
		{110.91, -4.29, 9.73 },
		{120.05, -5.69, 9.75 },
		{150.28, 6.53, 9.75 },
		{160.42, 5.22, 9.75 },
		{170.02, 4.05, 9.75 },
		{180.03, 2.74, 9.74 },
		{220.03, -1.9, 9.75 },
		{230.39, -0.26, 9.74 },
		{240.36, 1.32, 9.74 },
		{250.25, 2.05, 9.74 },
		{330.0, -1.38, 9.74 },
		{360.13, -2.34, 9.74 },
		{370.11, -1.86, 9.73 },
		{380.22, -2.23, 9.73 },
		{500.76, 4.12, 9.69 },
		{520.17, 2.78, 9.69 },
		{540.77, 3.82, 9.69 },
		{550.3, 1.05, 9.68 },
		{600.35, 2.53, 9.75 },
		{630.31, -3.17, 9.76 },
		{680.37, 3.62, 9.76 }
    };
}
