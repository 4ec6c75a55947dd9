/*
 * Keeps the score and high score, draws every GUI screen and links both to Google Play Games.
 * Start signs in, loads the saved high score and sets the level on maingamemanager. OnGUI picks a
 * screen from that manager's livetime and level: a Start button, a completion screen, or a fail
 * screen with Retry and Continue. It shares gamestart and hasBeenPressed with maingamemanager,
 * which spawns circles when gamestart is set and clears hasBeenPressed when a level ends.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
public class GameManager : MonoBehaviour
{
	public GameObject circles;
	public int Score;
	public int hiscore;
	public bool hasBeenPressed;
	public bool gamestart;
	public GameObject Maingamemanager;
	private maingamemanager mainmanagerscript;
	private int getcurrentlevel;
	public AudioClip backgroundmusic;
	AudioSource m_audio;
	public bool circleripple;
	public bool clearncircledoublecheck;
	private int fontSize;

	/// <summary>
	/// All GUI sizes are multiplied by Screen.height / baseHeight, so on a 960-pixel-tall screen a
	/// 250-wide box becomes 125.
	/// </summary>
	public float baseWidth = 1080f;
	public float baseHeight = 1920f;
	public float baseOrthographicSize = 960f;
	public bool firststart = true;

	/// <summary>
	/// X position of the Leader Board, Achievements and Log In buttons; 2000 puts them right of any
	/// screen narrower than that, hiding them during play.
	/// </summary>
	float googleplaybuttonxposition = 2000;
	/// <summary>
	/// Points per activated circle; Retry restores 10 and each Continue lowers it by 3.
	/// </summary>
	private int scoreGet = 10;
	void Start ()
	{
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
		}
		);
        
        circles = GameObject.Find ("circle01");
		m_audio = GetComponent<AudioSource>();
		m_audio.Play();
		// Load must come before Update first compares Score with hiscore, or a lower score would
		// overwrite the saved one.
		Load ();

		Maingamemanager = GameObject.Find ("gamemanager");
		mainmanagerscript = Maingamemanager.GetComponent<maingamemanager> ();
		mainmanagerscript.gamelevel = 1;
		fontSize = 30; 
	}
    void Update()
    {
		// Save runs only on frames where Score rises above the stored value, not every frame.
		if (Score > hiscore)
        {
			hiscore = Score;
			Debug.Log (hiscore);
			Save ();
		}

		getcurrentlevel = mainmanagerscript.gamelevel;
    }
	void OnGUI()
	{




		// Positive livetime means the Start button or the completion screen; at exactly 0 neither
		// this nor the fail screen is drawn.
		if (mainmanagerscript.livetime > 0) { 
			// Example: fontSize 30 on a 1080-pixel-tall screen gives (int)(30 * 1080 / 1920) = 16.
			GUI.skin.label.fontSize = (int)(fontSize *  Screen.height / baseHeight);
			GUI.skin.box.fontSize = (int)(fontSize *  Screen.height / baseHeight); 
			GUI.skin.button.fontSize = (int)(fontSize * Screen.height / baseHeight);



			GUI.color = Color.white;
			// everystagecirclenumber has 20 entries, so level 21, reached after clearing level 20,
			// shows the completion screen.
			if (getcurrentlevel <= mainmanagerscript.everystagecirclenumber.Length) {




				GUI.Box (new Rect (Screen.width / 2 - 125 * Screen.height / baseHeight, 30 * Screen.height / baseHeight, 250 * Screen.height / baseHeight, 50 * Screen.height / baseHeight), "Score : " + Score.ToString ());

				// maingamemanager clears hasBeenPressed when all of a level's circles are
				// destroyed, bringing this button back.
				if (!hasBeenPressed) {
					googleplaybuttonxposition = Screen.width / 2 - 120 * Screen.height / baseHeight;
					mainmanagerscript.cleanremaincircle = false;
					if (GUI.Button (new Rect (Screen.width / 2 - 125 * Screen.height / baseHeight, (Screen.height / 2) - 35 * Screen.height / baseHeight, 250 * Screen.height / baseHeight, 70 * Screen.height / baseHeight), "Start Level " + getcurrentlevel.ToString())) {
						hasBeenPressed = true;
						// maingamemanager.Update reads and clears gamestart, then spawns the
						// current level's circles.
						gamestart = true;
						googleplaybuttonxposition = 2000;
					}
				}
			}
			else {
				
	
				GUI.color = Color.cyan;
				GUI.Box (new Rect (Screen.width / 2 - 150 * Screen.height / baseHeight, (Screen.height / 2) - 110 * Screen.height / baseHeight, 300 * Screen.height / baseHeight, 50 * Screen.height / baseHeight), "High Score : " + hiscore.ToString ());
				GUI.Box (new Rect (Screen.width / 2 - 150 * Screen.height / baseHeight, (Screen.height / 2) - 45 * Screen.height / baseHeight, 300 * Screen.height / baseHeight, 50 * Screen.height / baseHeight), "Your Score : " + Score.ToString ());
				GUI.Label (new Rect(Screen.width / 2 - 220 * Screen.height / baseHeight, Screen.height / 2 + 10 * Screen.height / baseHeight, 600 * Screen.height / baseHeight, 400 * Screen.height / baseHeight),"Game Gompleted~~（￣︶￣）");
				Social.ReportProgress("ACHIEVEMENT_GAME_COMPLETED_ID", 100, (bool success) => {
				});
				googleplaybuttonxposition = Screen.width / 2 - 120 * Screen.height / baseHeight;
			}
		
		}

		// Negative livetime means the chain timer ran out; cleanremaincircle makes each remaining
		// circle destroy itself.
		if (mainmanagerscript.livetime < 0) {
			GUI.skin.label.fontSize = (int)(fontSize *  Screen.height / baseHeight);
			GUI.skin.box.fontSize = (int)(fontSize *  Screen.height / baseHeight);
			GUI.skin.button.fontSize = (int)(fontSize *  Screen.height / baseHeight);
			googleplaybuttonxposition = Screen.width / 2 - 120 * Screen.height / baseHeight;
			mainmanagerscript.cleanremaincircle = true;
			GUI.skin.label.fontSize = (int)(fontSize* Screen.height / baseHeight);
			GUI.color = Color.yellow;
			GUI.Box (new Rect (Screen.width / 2 - 150 * Screen.height / baseHeight, (Screen.height / 2) - 110 * Screen.height / baseHeight, 300 * Screen.height / baseHeight, 50 * Screen.height / baseHeight), "High Score : " + hiscore.ToString ());
			GUI.Box (new Rect (Screen.width / 2 - 150 * Screen.height / baseHeight, (Screen.height / 2) - 45 * Screen.height / baseHeight, 300 * Screen.height / baseHeight, 50 * Screen.height / baseHeight), "Your Score : " + Score.ToString ());
			GUI.skin.label.fontSize = (int)(fontSize * Screen.height / baseHeight);
			GUI.color = Color.green;
			GUI.Label (new Rect (Screen.width / 2 - 150 * Screen.height / baseHeight, Screen.height / 2 + 10 * Screen.height / baseHeight, 600 * Screen.height / baseHeight, 140 * Screen.height / baseHeight), "  You Fail~（￣▽￣）");
			GUI.color = Color.yellow;
				if (GUI.Button (new Rect (Screen.width / 2 - 100 * Screen.height / baseHeight,  (Screen.height / 2) + 110 * Screen.height / baseHeight, 200 * Screen.height / baseHeight, 50 * Screen.height / baseHeight), "Retry")) {
					
					// Retry restarts at level 1 with score 0; restoring livetime makes this screen
					// stop drawing on the next pass.
					hasBeenPressed = false;
					mainmanagerscript.circleactive = false;
					mainmanagerscript.livetime = mainmanagerscript.livetimerecord;
					mainmanagerscript.destroycircle = 0;
					mainmanagerscript.gamelevel = 1;
					mainmanagerscript.oneclick = true;
					Score = 0;
					scoreGet = 10;
					Destroy (circles);
				googleplaybuttonxposition = 2000;
				}
				// Continue keeps level and score but lowers scoreGet by 3, clamped at 0: 10, 7, 4,
				// 1, then 0.
				if (GUI.Button(new Rect (Screen.width / 2 - 100 * Screen.height / baseHeight, Screen.height / 2 + 180 * Screen.height / baseHeight, 200 * Screen.height / baseHeight, 50 * Screen.height / baseHeight), "Continue ")) {
					hasBeenPressed = false;

					mainmanagerscript.circleactive = false;
					mainmanagerscript.livetime = mainmanagerscript.livetimerecord;
					mainmanagerscript.destroycircle = 0;
					mainmanagerscript.oneclick = true;
					scoreGet -= 3;
					if(scoreGet <= 0)
						scoreGet = 0;
					Destroy (circles);
					googleplaybuttonxposition = 2000;
				}
		
		}
		if (GUI.Button(new Rect(googleplaybuttonxposition, Screen.height / 2 + 290 * Screen.height / baseHeight, 240 * Screen.height / baseHeight, 50 * Screen.height / baseHeight), "Leader Board"))
		{
			Social.ShowLeaderboardUI();
		}
		if (GUI.Button(new Rect(googleplaybuttonxposition, Screen.height / 2 + 350 * Screen.height / baseHeight, 240 * Screen.height / baseHeight, 50 * Screen.height / baseHeight), "Achievements"))
		{
			Social.ShowAchievementsUI();
		}
		if (GUI.Button(new Rect(googleplaybuttonxposition, Screen.height / 2 + 410 * Screen.height / baseHeight, 240 * Screen.height / baseHeight, 50 * Screen.height / baseHeight), "Log In"))
		{
			Social.localUser.Authenticate((bool success) => {
			}
			);
		}
		// maingamemanager clears firststart when the first circles spawn, so this notice shows
		// only before then.
		if (firststart) {
			GUI.skin.label.fontSize = (int)(fontSize * Screen.height / baseHeight);
			GUI.color = Color.cyan;
			GUI.Label (new Rect (Screen.width / 2 - 250 * Screen.height / baseHeight, Screen.height / 2 + 50 * Screen.height / baseHeight, 500 * Screen.height / baseHeight, 400 * Screen.height / baseHeight), "This nonprofit game is made for program practice only. Any images, musics, sound effects or other elements belong to their copyright owners. If anythings invade your right, please inform me. ");
		}



    }

    public void AddScore()
    {
		Score += scoreGet;

	}

	/// <summary>
	/// Progress is hiscore as a percentage of each threshold; hiscore 250 gives 250 for the 100 one
	/// and 50 for the 500 one.
	/// </summary>
	void achievement () {
		Social.ReportProgress(Bo_Bo_.achievement_over_100, (100.0f * hiscore) / 100.0f, (bool success) => {
		});
		Social.ReportProgress(Bo_Bo_.achievement_over_500, (100.0f * hiscore) / 500.0f, (bool success) => {
		});
		Social.ReportProgress(Bo_Bo_.achievement_over_1000, (100.0f * hiscore) / 1000.0f, (bool success) => {
		});
		Social.ReportProgress(Bo_Bo_.achievement_over_2000, (100.0f * hiscore) / 2000.0f, (bool success) => {
		});
		Social.ReportProgress(Bo_Bo_.achievement_over_3000, (100.0f * hiscore) / 3000.0f, (bool success) => {
		});



	}
	void Save()
	{
		// Load reads the same key, so the two strings must stay identical.
		PlayerPrefs.SetInt ("highsccore", hiscore);
		PlayerPrefs.Save ();
		Social.ReportScore (hiscore, Bo_Bo_.leaderboard_score, (bool success) => {
			if (success) {
				Debug.Log("success");
			}
		}
		);
		achievement ();
		
	}
	void Load()
	{
		hiscore = PlayerPrefs.GetInt ("highsccore");
	}

}
