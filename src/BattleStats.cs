/*
 * Tracks one round's combat counters and turns them into the end-of-round results screen. On Start
 * it resets the static counters that other scripts increment, and loads level, xp and buff from
 * PlayerPrefs. Each frame it refreshes the buff, level badge and fps readouts. Once the Player
 * component reports EndGame, it computes the score, grades and record, and sets quest flags. It
 * also grants the cash reward and levels up, and reveals the panel pieces on a TimeDelay schedule
 * while kills are converted into stored xp.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleStats : MonoBehaviour {

	/// <summary>
	/// Counts end-game frames in which the UI is hidden and the result camera raised; that block
	/// stops repeating after 17 frames.
	/// </summary>
	public int ResultFrames;
	public int score;
	public int Level;
	public int xp; 
	public int buff;
	public int ExtraXp;
	public int cash;
	public int Difficulty;
	public bool aSec;
	/// <summary>
	/// Indexed by Level only while Level is at most 4, so at least five entries are needed.
	/// </summary>
	public int[] LevelThresholds;
	public Image LevelBadge;
	public Outline LevelBadgeOutline;
	/// <summary>
	/// Indexed by Level capped at 5, so six entries are needed.
	/// </summary>
	public Sprite[] BadgeSprites;
	public Camera ResultCamera;
	public GameObject Result,Reload, MenuButton, CashPanel;
	/// <summary>
	/// Static so other scripts can add to them without a reference; for example, skull adds to
	/// hKill and RespawnSkull reads it. Start zeroes them for each new round.
	/// </summary>
	public static int hDamage,hHit,hColed,hKill,hErrou;
	public Text _date;
	public float TimeDelay, deltaTime, timeoutline = 0;
	public float SpareTimer;

	public GameObject Damge;
	public GameObject Kill;

	public Text DamageClassText;
	public Text KillClassText;
	public Text GradeText;   
	public Text RecordText;
	public Text ScoreText, FPS, LevelText, XpGainText, CashText, DamageText, KillText;

	public Image BuffIcon, BuffImage;
	public Text BuffTimeText, BuffPercentText, BuffBonusText;

	void Start () 
	{
		score = 0;
		hDamage = 0;
		hHit = 0;
		hColed = 0;
		hKill = 0;
		hErrou = 0;
		SpareTimer = 0;
		cash = 0;

		// A missing key seeds level 1 and writes it back, so later reads find it.
		if (PlayerPrefs.HasKey("lvl"))
			Level = PlayerPrefs.GetInt("lvl");
		else
			PlayerPrefs.SetInt("lvl", Level = 1);

		// When the key is missing, the xp field keeps its Inspector value while the stored xp is
		// 0.
		if (PlayerPrefs.HasKey("xp"))
			xp = PlayerPrefs.GetInt("xp");
		else
			PlayerPrefs.SetInt("xp", 0);

		// Levels above 5 reuse the last badge sprite.
		if (Level <= 5)
			LevelBadge.sprite = BadgeSprites[Level];
		else
			LevelBadge.sprite = BadgeSprites[5];

		if (PlayerPrefs.HasKey("buff"))
			buff = PlayerPrefs.GetInt("buff");
		else
			buff = 0;

		// GetInt returns 0 for a missing key; Difficulty must be nonzero because it divides 25 in
		// the cash reward check.
		Difficulty = PlayerPrefs.GetInt("difficulty");

	}

	void Update ()
	{
        var player = GameObject.FindWithTag("Player").GetComponent<Player>();
        // Runs only on the first 17 frames after EndGame.
        if (player.EndGame && ResultFrames < 17)
        {
            // Find sees only active objects, so it is null once every UI object is hidden.
            GameObject ui = GameObject.FindGameObjectWithTag("UI");
            if (ui != null)
                ui.SetActive(false);
            ResultFrames = ResultFrames + 1;

            ResultCamera.depth = 5;
            Result.SetActive(true);         
        }

		// A missing TimeBuff key reads as 0, which also clears the stored buff.
		if (PlayerPrefs.GetFloat("TimeBuff") <= 0)
		{
			PlayerPrefs.SetInt("buff", 0);
		}
		
		if (PlayerPrefs.HasKey ("buff") && PlayerPrefs.GetInt ("buff") > 0 && PlayerPrefs.HasKey("TimeBuff") && PlayerPrefs.GetFloat("TimeBuff") > 0) {
			float timer = PlayerPrefs.GetFloat("TimeBuff");
			// Drains 0.01 per second, so a TimeBuff of 1.0 lasts 100 seconds of play.
			timer -= 0.01f * Time.deltaTime;
			PlayerPrefs.SetFloat("TimeBuff", timer);
		}

		BuffTimeText.text = PlayerPrefs.GetFloat ("TimeBuff").ToString ();
		// Appending "0%" displays the buff as tens of percent; buff 3 shows "30%".
		BuffPercentText.text = PlayerPrefs.GetInt ("buff").ToString () + "0%";
		BuffBonusText.text = PlayerPrefs.GetInt ("buff").ToString () + "0%";

		if (PlayerPrefs.GetInt ("buff") < 0) {
			BuffPercentText.text = "0%";
			BuffBonusText.text = "0%";
		}

		if (PlayerPrefs.GetInt("buff") > 0 && !Player.isdead) {
			BuffImage.enabled = true;
		} else {
			BuffImage.enabled = false;
			BuffBonusText.enabled = false;
		}

		if (Player.isdead)
		{
			BuffImage.enabled = false;
		}

		if (Level >= 3)
		{
			// The outline turns on only for the single frame in which the accumulator passes one
			// second, giving a brief blink once per second.
			timeoutline += Time.deltaTime;
			if (timeoutline > 1)
			{
				LevelBadgeOutline.enabled = true;
				timeoutline = 0;
			}
			else
				LevelBadgeOutline.enabled = false;
		}

		LevelText.text = Level.ToString();

		// Exponential moving average of frame time, with each new frame weighted 10%.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		float fps = 1.0f / deltaTime;
		FPS.text = string.Format("{0:0.0}fps", fps);

		// Between 30 and 50 fps none of these branches runs, so the previous color stays.
		if (fps >= 50)
		{
			FPS.color = Color.green;
		}
		if (fps <= 30 && fps >= 10)
		{
			FPS.color = Color.yellow;
		}
		if (fps <= 10)
		{
			FPS.color = Color.red;
		}
		if (fps <= 0)
		{
			Application.LoadLevel("Menu");
		}
		if (RespawnSkull.IsSkull)
		{
			BuffIcon.enabled = false;
		}
		if (GameObject.FindWithTag("Player").GetComponent<Player>().EndGame)
		{
			// Example: hKill 10, hColed 3, hHit 5, hDamage 4, hErrou 2 gives 10*8-6 = 74. A
			// negative result is made positive.
			score = hKill * (hColed + hHit) - (hDamage + hErrou);
			if (score < 0)
				score = System.Math.Abs(score);
			
			BuffIcon.enabled = false;

			// Each quest key is created with value 0 the first time the kill count passes its
			// threshold; it is not rewritten afterward.
			if (hKill >= 20 && !PlayerPrefs.HasKey("QUEST_1"))
				PlayerPrefs.SetInt("QUEST_1", 0);	
			if (hKill >= 30 && !PlayerPrefs.HasKey("QUEST_2"))
				PlayerPrefs.SetInt("QUEST_2", 0);	
			if (hKill >= 150 && !PlayerPrefs.HasKey("QUEST_3"))
				PlayerPrefs.SetInt("QUEST_3", 0);	

			// Later checks overwrite earlier ones. With hKill 60 and hDamage 15, "S" is set first
			// and then replaced by "A".
			if (hKill > 50)	
				DamageClassText.text = "S";
			if (hDamage > 10 && hDamage < 25)
				DamageClassText.text = "A";
			if (hKill > 5 && hKill < 25)
				DamageClassText.text = "B";
			if (hKill <= 5)
				DamageClassText.text = "D";

			// The ranges overlap in the same way. With hKill 30 and hDamage 10, "A" is set and
			// then replaced by "C" at the hKill>5 check.
			if (hKill > 50)	
				KillClassText.text = "S";
			if (hKill < 50 && hKill > 25)
				KillClassText.text = "A";
			if (hKill < 25 && hKill > 15)
				KillClassText.text = "B";
			if (hKill > 5 && hDamage < 25)
				KillClassText.text = "C";
			if (hKill <= 5)
				KillClassText.text = "D";

			// The stored record in "rH" only ever rises.
			if (PlayerPrefs.HasKey("rH"))
			{
				if (score > PlayerPrefs.GetInt("rH"))
				{
					PlayerPrefs.SetInt("rH", score);
				}
			}
			else
				PlayerPrefs.SetInt("rH", score);

			RecordText.text = PlayerPrefs.GetInt("rH").ToString();

			// Drives a staged reveal: damage panel after 2 s, damage value near 3 s, kill panel at
			// 4 s, kill value at 5 s, then score, grade and buttons after 6 s.
			TimeDelay += Time.deltaTime;
	
			if (TimeDelay > 2)
				Damge.SetActive(true);
			// The text is written only inside this short window and keeps that value afterward.
			if (TimeDelay > 3 && TimeDelay < 3.2)
				DamageText.text = hDamage.ToString();
			if (TimeDelay > 3.5)
				DamageClassText.enabled = true;
			if (TimeDelay > 4)
				Kill.SetActive(true);
			if (TimeDelay > 5 && TimeDelay < 6)
				KillText.text = hKill.ToString();
			if (TimeDelay > 5.5)
				KillClassText.enabled = true;
			if (TimeDelay > 6)
				ScoreText.text = "Nota: " + score;
			if (TimeDelay > 6.2)
			{
				// An "S" needs every one of these conditions to hold. Any score under 150 is then
				// forced to "D", whatever branch ran before.
				if (score > 500 && hDamage <= 10 && hKill > 25 && hColed >= hErrou)
				{
					GradeText.text = "S";
				}
				else if (score >= 150)
					GradeText.text = "A";
				if (score == 0 || score < 150)
					GradeText.text = "D";
				GradeText.enabled = true;
			}
			// Uses integer division: Difficulty 2 gives 25/2 = 12, so 13 or more kills earn it.
			// The cash field limits the reward to once per round.
			if (hKill > 25 / Difficulty && cash == 0)
			{
				PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1);
				CashPanel.SetActive(true);
				CashText.text = "+1";
				cash++;
			}
			_date.text = System.DateTime.Now.Day + "  " + System.DateTime.Now.Month + "  " + System.DateTime.Now.Year;
			
			// Raises at most one level per frame. Because this runs every frame, enough xp climbs
			// several levels over consecutive frames, up to 5.
			if (Level <= 4 && xp >= LevelThresholds [Level] && Level +1 != Level) 
			{
				Level++;
				PlayerPrefs.SetInt("lvl", Level);
			}

			if (TimeDelay > 6)
			{
				Reload.SetActive(true);
				MenuButton.SetActive(true);
			}

			// Turns kills into xp, one per frame after 6 s. Each step spends 10-buff kills (buff 2
			// spends 8), counted by ExtraXp, so hKill and the score stay. It stops once stored xp
			// reaches 800.
			if (hKill - ExtraXp * (10 - buff) > 10 - buff - Difficulty && PlayerPrefs.GetInt("xp") < 800 && TimeDelay > 6)
			{
				// Reads the stored xp, not the field, so xp other scripts add to PlayerPrefs
				// during the round is kept.
				xp = PlayerPrefs.GetInt("xp") + 1;
				ExtraXp++;
				XpGainText.enabled = true;
				XpGainText.text = "+" + ExtraXp.ToString() + "XP";
				PlayerPrefs.SetInt("xp", xp);
			}
		}
	}

	/// <summary>
	/// Reloads whichever game scene aSec selects.
	/// </summary>
	public void Novamente()
	{
		if (aSec == true)
		{
			Application.LoadLevel("Game");
		}
		else
			Application.LoadLevel("GameFase2");
	}
	public void Menu()
	{
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Setting the shared dead flag hides the buff image and the Info panel on their next Update.
	/// </summary>
	public void Back_()
	{
		Player.isdead = true;
	}
}
