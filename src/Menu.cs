/*
 * Draws a full-screen, texture-based menu with Unity's immediate-mode GUI and moves between five
 * screens kept in the static state field: main, car choice, level choice, lose and win. Start
 * loads textures, builds styles and button rectangles, reads which levels are unlocked from
 * PlayerPrefs, and registers callbacks that store the remote configuration and show ads chosen by
 * the current state. OnGUI then dispatches on state, and its buttons either change state or load a
 * scene named "Level" plus a number. Update maps the back key to one step back. Because state is
 * public and static, it outlives scene loads, so code elsewhere can set it before this menu starts
 * and open it on a result screen.
 */
using UnityEngine;
using com.tinylabproductions.TLPLib.Functional;
using com.tinylabproductions.TLPGame;
using TLPGame = com.tinylabproductions.TLPGame;

public class Menu : MonoBehaviour {

	/// <summary>
	/// Screen ids compared against state; 0 is the default value of an int, so a fresh process
	/// opens on the main screen.
	/// </summary>
	public const int STATE_MAIN = 0;
	public const int STATE_CAR = 1;
	public const int STATE_LEVEL = 2;
    public const int STATE_LOSE = 3;
    public const int STATE_WIN = 4;


    /// <summary>
    /// Squares for the three link buttons, computed once in Start near the right edge and stacked
    /// at 25%, 44% and 63% of screen height.
    /// </summary>
    private Rect moreGamesRect;
    private Rect noAdsRect;
    private Rect rateRect;
    private Texture mainMenu, noAds, rate, moreGames,selectCar,selectLevel, backTexture,locked,youLose,youWin;
    /// <summary>
    /// Stays empty until the configuration callback in Start fires; until then OnGUI draws no link
    /// buttons.
    /// </summary>
    private Option<TLPConfig> config = F.none<TLPConfig>();
    private Texture btnTexture;
    private GUIStyle btnStyle, textStyle;
    /// <summary>
    /// Indexed by level number starting at 1; Start fills indexes 1 to 15 and the level grid reads
    /// 1 to 12.
    /// </summary>
    private bool[] levelsUnlocked = new bool[16];
    /// <summary>
    /// Built once in Start, so it shows Drive.levelTime as it was when this menu started.
    /// </summary>
    private string secondsText;
    private float cooldown = 0.5f;

    public static int state;
    private bool shown = false;
    private static int count =1;
    /// <summary>
    /// Rectangles and font sizes taken here come from the screen size at start and are not
    /// recomputed later.
    /// </summary>
    void Start () {
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Skips the GUI layout pass, since every control here is placed with an explicit Rect.
        useGUILayout = false;

            mainMenu = Resources.Load("Start window") as Texture;
            selectCar = Resources.Load("Choose car window") as Texture;
            selectLevel = Resources.Load("Choose level window") as Texture;
            youLose = Resources.Load("end_level_failed_window") as Texture;
            youWin = Resources.Load("end_you_win_window") as Texture;
            btnTexture = Resources.Load("SkyTexture") as Texture;
            backTexture = Resources.Load("back_button") as Texture;
            noAds = Resources.Load("no ads") as Texture;
            moreGames = Resources.Load("more") as Texture;
            rate = Resources.Load("rate") as Texture;
            locked = Resources.Load("locked") as Texture;
            btnStyle = new GUIStyle();
            btnStyle.alignment = TextAnchor.MiddleCenter;
            // Font sizes scale with screen height: at 1080 pixels this gives 54, and the text
            // style below gets 65 (64.8 rounded).
            btnStyle.fontSize = Mathf.RoundToInt(Screen.height * 0.05f);
            btnStyle.fontStyle = FontStyle.Bold;
            textStyle = new GUIStyle();
            textStyle.normal.textColor = textStyle.active.textColor = textStyle.hover.textColor = textStyle.focused.textColor = new Color(144f / 256f, 212f / 256f, 230f / 256f);
            textStyle.fontSize = Mathf.RoundToInt(Screen.height * 0.06f);
            // Truncates to one decimal: 12.37 becomes FloorToInt(123.7) = 123, then 12.3, so the
            // text reads "12.3 seconds".
            secondsText = Mathf.FloorToInt(Drive.levelTime * 10) / 10f + " seconds";
            textStyle.fontStyle = FontStyle.Bold;
            // Level 1 is saved as unlocked so that the loop below always finds at least one
            // playable level.
            PlayerPrefs.SetInt("level1", 1);
            PlayerPrefs.Save();
            // Each square has a side of 15% of the height, and its left edge sits 24% of the
            // height in from the right; at 1920×1080 that gives x = 1660.8 and a side of 162.
            noAdsRect = new Rect(Screen.width - Screen.height * 0.24f, Screen.height * 0.25f,
                Screen.height * 0.15f, Screen.height * 0.15f);
            rateRect = new Rect(Screen.width - Screen.height * 0.24f, Screen.height * 0.44f,
                Screen.height * 0.15f, Screen.height * 0.15f);
            moreGamesRect = new Rect(Screen.width - Screen.height * 0.24f, Screen.height * 0.63f,
                Screen.height * 0.15f, Screen.height * 0.15f);
            for (int i=1; i< 16;i++)
            {
                // Only a stored value of exactly 1 counts as unlocked; a missing key reads as 0.
                levelsUnlocked[i] = PlayerPrefs.GetInt("level" + i, 0) == 1;
            }

        var game = TLPGame.TLPGame.instance;
        // This callback only stores the configuration; OnGUI reads it through config on every
        // call.
        game.configuration.onSuccess(c =>
        {
            config = F.some<TLPConfig>(c);
        });
        // Picks the interstitial from the state at start: menu screens get the start variant and
        // result screens the regular one. The banner follows the show-banner-in-menu flag once the
        // configuration is available.
        game.ads.onSuccess(ads =>
        {
            if (state == STATE_MAIN || state == STATE_CAR || state == STATE_LEVEL)
            {
                ads.showStartInterstitial();
            }
            if(state == STATE_WIN || state == STATE_LOSE)
            {
                ads.showInterstitial();
            }
            game.configuration.onSuccess(cfg =>
            {
                if (cfg.underlying.getBool("game.show-banner-in-menu"))
                {
                    ads.showBanner();
                }
                else
                {
                    ads.hideBanner();
                }
            });
            ads.stopMidgameInterstitials();
        });
    }

   
   
    /// <summary>
    /// Stores the car number in Drive.car, sends an analytics event that carries the number in both
    /// its label and its value, then opens the level grid.
    /// </summary>
    private void doSelectCar(int carNr)
    {
        Drive.car = carNr;
        TLPGame.TLPGame.instance.analytics.Event("Action", "Picked car", "Car nr. " + carNr, carNr, null, null);
        state = STATE_LEVEL;
    }

    /// <summary>
    /// Runs for every GUI event, so each branch draws its background first and then its buttons;
    /// the library's own GUI call comes before them.
    /// </summary>
    private void OnGUI()
    {
        TLPGame.TLPGame.OnGUI();
        switch (state) {
            case STATE_MAIN:
                // All buttons here are invisible (empty text, no style), so their rectangles must
                // line up with the artwork in the background texture.
                GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), mainMenu);
                // GAMESTART
                if (GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.2f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.2f), string.Empty, GUIStyle.none)) {
                    state = STATE_CAR;
                }
                // A link button appears only once the configuration has arrived and only if that
                // link is present; its texture lies under an invisible button of the same rect.
                config.each(cfg =>
                {
                    cfg.links.noAds.each(link =>
                    {
                        GUI.DrawTexture(noAdsRect, noAds);
                        if (GUI.Button(noAdsRect, string.Empty, GUIStyle.none))
                        {
                            Application.OpenURL(link);
                        }
                    });
                    cfg.links.rate.each(link =>
                    {
                        GUI.DrawTexture(rateRect, rate);
                        if (GUI.Button(rateRect, string.Empty, GUIStyle.none))
                        {
                            Application.OpenURL(link);
                        }
                    });
                    cfg.links.moreGames.each(link =>
                    {
                        GUI.DrawTexture(moreGamesRect, moreGames);
                        if (GUI.Button(moreGamesRect, string.Empty, GUIStyle.none))
                        {
                            Application.OpenURL(link);
                        }
                    });
                });
                // EXIT
                if (GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.2f, Screen.height * 0.5f, Screen.width * 0.4f, Screen.height * 0.2f), string.Empty, GUIStyle.none)) {
                    Application.Quit();
                }
                break;

            case STATE_CAR:
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), selectCar);

                // Four car buttons in a 2×2 grid, each 25% of width by 23% of height, numbered
                // left to right and then top to bottom.
                if (GUI.Button(new Rect(Screen.width/2 - Screen.width* 0.28f,Screen.height*0.255f,Screen.width*0.25f, Screen.height * 0.23f), string.Empty, GUIStyle.none))
                {
                    doSelectCar(1);
                }
                if (GUI.Button(new Rect(Screen.width/2 + Screen.width* 0.03f,Screen.height*0.255f,Screen.width*0.25f, Screen.height * 0.23f), string.Empty, GUIStyle.none))
                {
                    doSelectCar(2);
                }
                if (GUI.Button(new Rect(Screen.width/2 - Screen.width* 0.28f,Screen.height*0.555f,Screen.width*0.25f, Screen.height * 0.23f), string.Empty, GUIStyle.none))
                {
                    doSelectCar(3);
                }
                if (GUI.Button(new Rect(Screen.width/2 + Screen.width* 0.03f,Screen.height*0.555f,Screen.width*0.25f, Screen.height * 0.23f), string.Empty, GUIStyle.none))
                {
                    doSelectCar(4);
                }

                // A square back button in the top-left corner, sized by screen height; the level
                // and result screens use the same rect.
                if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.height * 0.15f, Screen.height * 0.15f), backTexture, GUIStyle.none))
                {
                    state = STATE_MAIN;
                }
                break;

            case STATE_LEVEL:
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), selectLevel);
                float width = Screen.width*0.165f;
                float height = Screen.height * 0.17f;

                float space = Screen.height * 0.095f;
                float yspace = Screen.height * 0.08f;

                // Centres four columns whose total width is 4 × width + 3 × space. At 1920×1080:
                // width 316.8, space 102.6, startX = 960 − 153.9 − 633.6 = 172.5.
                float startX = Screen.width/2 - space * 1.5f - width*2;
                float yOff = Screen.height * -0.005f;

                // The first row sits one gap plus one button height above the middle, so the
                // second row starts at the centre and the third lies below it.
                Rect rect = new Rect(startX, Screen.height/2 - yspace - height+yOff, width, height);

                for (int i = 1; i < 4; i++) {
                    for (int j = 1; j < 5; j++) {
                        // Row-major numbering: row i, column j gives (i − 1) × 4 + j, so the rows
                        // hold levels 1–4, 5–8 and 9–12.
                        int level = ((i - 1) * 4) + j;

                        // A locked level is drawn as a picture only and takes no clicks.
                        if (!levelsUnlocked[level])
                        {
                            GUI.DrawTexture(rect, locked);
                        }
                        else if (GUI.Button(rect, string.Empty, GUIStyle.none))
                        {
                            Drive.level = level;
                            // Drive.level is set before loading, so the result screens can later
                            // reload the level or move on from it.
                            Application.LoadLevel("Level" + level);
                        }
                        rect.x += width + space;
                    }
                    rect.x = startX;
                    rect.y += yspace + height;
                }
               

                if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.height * 0.15f, Screen.height * 0.15f), backTexture, GUIStyle.none))
                {
                    state = STATE_CAR;
                }
                break;

            case STATE_LOSE:
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), youLose);

                // Retry reloads the scene of the level just played.
                if(GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.25f, Screen.height * 0.6f,Screen.width*0.5f, Screen.height * 0.2f), string.Empty, GUIStyle.none))
                {
                    Application.LoadLevel("Level" + Drive.level);
                }
                if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.height * 0.15f, Screen.height * 0.15f), backTexture, GUIStyle.none))
                {
                    state = STATE_LEVEL;
                }
                results();
                break;

            case STATE_WIN:
                // This runs on every GUI event while the screen is shown, so the same key and flag
                // are written again and again; 12 is the last level, so nothing past it is
                // unlocked.
                if(Drive.level < 12)
                {
                    unlockLevel(Drive.level + 1);
                }
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), youWin);
                results();
                // Right-hand button: after level 12 it goes back to the grid; otherwise it raises
                // Drive.level and loads that scene.
                if (GUI.Button(new Rect(Screen.width / 2, Screen.height * 0.6f, Screen.width * 0.4f, Screen.height * 0.2f), string.Empty, GUIStyle.none))
                {
                    if (Drive.level == 12)
                    {
                        state = STATE_LEVEL;
                    } else {
                        Drive.level++;
                        Application.LoadLevel("Level" + Drive.level);
                    }
                    
                }

                // Left-hand button replays the current level.
                if (GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.4f, Screen.height * 0.2f), string.Empty, GUIStyle.none))
                {
                    Application.LoadLevel("Level" + Drive.level);
                }
                if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.height * 0.15f, Screen.height * 0.15f), backTexture, GUIStyle.none))
                {
                    state = STATE_LEVEL;
                }
                break;
        }
    }

    /// <summary>
    /// Maps the binding's button state to one of three logo textures, loaded on each call, or
    /// returns null for None or any state not listed.
    /// </summary>
    public Texture GetGiftizButtonTexture()
    {
        Texture t = null;

        switch (GiftizBinding.giftizButtonState)
        {
            case GiftizBinding.GiftizButtonState.None:
                t = null;
                break;
            case GiftizBinding.GiftizButtonState.Regular:
                t = Resources.Load("giftiz_logo") as Texture;
                break;
            case GiftizBinding.GiftizButtonState.Badge:
                t = Resources.Load("giftiz_logo_badge") as Texture;
                break;
            case GiftizBinding.GiftizButtonState.Warning:
                t = Resources.Load("giftiz_logo_warning") as Texture;
                break;
        }

        return t;
    }

    /// <summary>
    /// Updates both PlayerPrefs and the in-memory array, so the grid shows the unlock without
    /// reading the prefs again.
    /// </summary>
    private void unlockLevel(int level)
    {
        PlayerPrefs.SetInt("level"+level,1);
        levelsUnlocked[level] = true;
    }

    /// <summary>
    /// Draws the time text and Drive.levelPoints as outlined text in the right half of the screen,
    /// at 38% and 46% of its height.
    /// </summary>
    private void results()
    {
        OGUI.DrawOutline(new Rect(Screen.width / 2 - Screen.width * 0.02f, Screen.height * 0.38f,
            Screen.width * 0.4f, Screen.height * 0.1f), secondsText, textStyle, new Color(48f / 256f, 121f / 256f, 143f / 256f));

        OGUI.DrawOutline(new Rect(Screen.width / 2 - Screen.width * 0.02f, Screen.height * 0.46f,
            Screen.width * 0.4f, Screen.height * 0.1f), (Drive.levelPoints).ToString(), textStyle, new Color(48f / 256f, 121f / 256f, 143f / 256f));
    }

    // Update is called once per frame
    void Update () {
        // The back key steps one screen back: a result screen goes to the grid, the grid to car
        // choice, and car choice to main; on the main screen it asks for a quit interstitial and
        // then quits.
        if(TLPGame.TLPGame.ESCPressed)
        {
            if(state == Menu.STATE_WIN || state == Menu.STATE_LOSE)
            {
                state = Menu.STATE_LEVEL;
            } else if (state == Menu.STATE_LEVEL)
            {
                state = Menu.STATE_CAR;
            } else if (state == Menu.STATE_CAR)
            {
                state = Menu.STATE_MAIN;
            } else
            {
                TLPGame.TLPGame.instance.ads.onSuccess(ads => {
                    ads.showQuitInterstitial();
                });
                Application.Quit();
            }
                
        }
	}
}
