/*
 * Quest list UI whose progress lives in PlayerPrefs keys "QUEST_i". With no key the reward cannot
 * be collected, 0 means it can be collected, and 1 means it has been. Update redraws labels, the
 * quest image and the collect button from these keys every frame. Select picks an index, and
 * colected then adds that quest's xpQuest value to "xp" and marks it 1. SelectedQuest 500 means
 * nothing is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class quest : MonoBehaviour 
{
	public int PendingIndex;
	public int[]xpQuest;
	public Text []QuestIncomplete;
	public Text []QuestCompleted;
	public Button CollectButton;
	public GameObject btCole;	
	public GameObject HelpPanel;
	public bool IsHelpVisible;
	public Text XpLabel;

	public Color aCompleted;
	public Color OkColor;
	public Image ButtonImage;
	public Color aButtonOK;
	public Color aButtonHover;
	public int SelectedQuest;
	public Image vQuest;
	public Color QuestImageColor;


	void Start(){
		// Forces full opacity on the inspector colours so state colours always draw opaque.
		aCompleted.a = 1;
		OkColor.a=1;
		aButtonOK.a=1;
		aButtonHover.a=1;
		QuestImageColor.a =1;
		// 500 is the no-selection marker tested in Update.
		SelectedQuest=500;
		// The help panel opens automatically only while "viewQuest" has never been saved.
		if (!PlayerPrefs.HasKey ("viewQuest")) {
			IsHelpVisible = true;
			PlayerPrefs.SetInt ("viewQuest",0);
		}

	}


	void Update(){
		if (IsHelpVisible == true) {
			HelpPanel.SetActive (true);
		} else {
			HelpPanel.SetActive (false);
		}
		if (SelectedQuest != 500) {
			btCole.SetActive(true);
			XpLabel.enabled = true;
		}	

	
		// xpQuest.Length sets the quest count; QuestIncomplete and QuestCompleted need at least
		// that many entries.
		for (int i = 0; i < xpQuest.Length; i++) {
			string questKey = "QUEST_"+i.ToString();
			if (PlayerPrefs.HasKey (questKey)) {
				if (PlayerPrefs.GetInt (questKey) == 1)
				{
						vQuest.color = QuestImageColor;
				}
				
				if (PlayerPrefs.GetInt (questKey) == 0 && SelectedQuest == i)
				{
					ButtonImage.color = aButtonOK;
					XpLabel.enabled =true;
				}
				if (PlayerPrefs.GetInt (questKey) == 1 && SelectedQuest == i)
				{
					ButtonImage.color = aButtonHover;
				}


				if (PlayerPrefs.GetInt (questKey) == 0) {
					QuestIncomplete [i].color = aCompleted;
				}
				if (PlayerPrefs.GetInt (questKey) == 1) {
					QuestCompleted [i].enabled=true;
					QuestIncomplete [i].color = OkColor;
				}
			}
			else 
			{
				QuestIncomplete[i].enabled=true;
				if (SelectedQuest == i)
					ButtonImage.color = aButtonHover;
			}
		}
		// The label shows the reward unless the key is 1; for example, xpQuest[2] = 50 gives
		// "+50xp".
		if (SelectedQuest != 500) {
			if (!PlayerPrefs.HasKey ("QUEST_" + SelectedQuest.ToString ())) {
				XpLabel.text = "+" + xpQuest[SelectedQuest].ToString () + "xp";
			} else if (PlayerPrefs.GetInt ("QUEST_" + SelectedQuest.ToString ()) == 1) {
				XpLabel.text = "coletado";
			}

			else {
				XpLabel.text = "+" + xpQuest[SelectedQuest].ToString () + "xp";
			}
		}

	}

	public void Select(int i){
		SelectedQuest=i;
	}
public void colected(){
		string questKey = "QUEST_" + SelectedQuest.ToString ();

		// The key must exist and be 0, so a quest with no key or one already at 1 grants nothing;
		// a missing "xp" key reads as 0.
		if (PlayerPrefs.HasKey (questKey) &&  PlayerPrefs.GetInt (questKey) == 0) {
			PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") + xpQuest [SelectedQuest]);
			PlayerPrefs.SetInt (questKey, 1);
		}
	}
	public void ToggleHelp(){
		IsHelpVisible = !IsHelpVisible;
	}

}
