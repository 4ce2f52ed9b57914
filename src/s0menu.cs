/*
 * Main menu controller for the gun shop and level select. Gun state lives in PlayerPrefs keys
 * "GUN_i": absent means not owned, 0 means owned and 1 means equipped. Update redraws the shop
 * panel, price, cash label and animations from these keys and "cash" each frame. Buying spends
 * stored cash when there is enough, and otherwise starts a Soomla purchase whose callback writes
 * the key. Level and difficulty choices load a scene asynchronously, and IsLoading and IsBack swap
 * buttons for loading indicators. selected and selectNivel use 500 for "nothing chosen".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Soomla.Store;
using vStore = Soomla.Store.vStore;
using Soomla;



public class s0menu : MonoBehaviour 
{
	
	public GameObject buy;
	public GameObject equipe;
	public Image equipado;
	public Image BuyStatusImage;
	public GameObject ShopPanel;
	public Color aEquipeActive;
	public Color aEquipeUniactive;
	public Outline FirstGunOutline;
	public Outline SecondGunOutline;

	public Text equipeText;
	public int cash;
	public int[]price;
	public string[]name;
	public string[]desciption;
	public int selected;
	public int selectNivel;
	public Text Cash; 
	public bool IsShop;
	public Animator ShopAnimator;
	 
	public float FadeProgress;

	public GameObject info;
	public Image perfil;
	public Sprite[]imgPerfil;
	public Text priceGUN;
	public Text NameGUN;
	public Text DescriptionGUN;
	public Image fase0;
	public Sprite[]imgfase0;
	public float TimeFase;
	public Text[]LevelLabels;
	public Outline fase001Outline;
	public Outline fase002Outline;
	public GameObject btStart;
	public GameObject btBack;
	public bool IsDifficulty;
	public GameObject Difficulty;
	public bool IsLoading;
	public bool IsBack;
	public GameObject lding;
	public GameObject ldBack;
	public Text EmBreve;
	public GameObject NoticePanel;
	public bool IsShow;

	void Start () 
	{         
		selected = 500;
		selectNivel = 500;
		IsShop = false;
		FadeProgress = 0.5f;

		// Returns before subscribing when the store is already initialized, so purchase callbacks
		// then do not reach this instance.
		if(SoomlaStore.Initialized){
			return;
		}		
		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnSoomlaStoreInitialized += OnInitialized;
		SoomlaStore.Initialize (new vStore.AssetShop());
	}

	private void OnInitialized(){
}
	
	/// <summary>
	/// Marks the currently selected gun as owned (0). The key comes from selected, not from the
	/// item ID, so it depends on the selection at callback time.
	/// </summary>
	private void OnItemPurchased(PurchasableVirtualItem pvi, string payload) {
		switch (pvi.ID) { 
		case "impulsor_arma":
			PlayerPrefs.SetInt("GUN_"+selected,0);
			break;
		case "minigun_arma":
			PlayerPrefs.SetInt("GUN_"+selected,0);
			break;

		}
	}
	void Update () 
	{
		if (selected != 500) {
			string gunKey = "GUN_" + selected;
		    ShopPanel.SetActive(true);
			if (PlayerPrefs.HasKey (gunKey)) {
				equipe.SetActive (true);
				buy.SetActive (false);	
				// 0 shows "equipar" with aEquipeUniactive, and 1 shows "equipado" with
				// aEquipeActive.
				if (PlayerPrefs.GetInt (gunKey) == 0) {
					equipeText.text = "equipar";
					equipado.color = aEquipeUniactive;
				} else if (PlayerPrefs.GetInt (gunKey) == 1) {
					equipeText.text = "equipado";
					equipado.color = aEquipeActive;
				}

			} else {
				buy.SetActive (true);
				equipe.SetActive (false);					
			}
			switch (selected) 
			{
			case 0:
				FirstGunOutline.enabled = true;
				SecondGunOutline.enabled = false;
				break;
			case 1:
				SecondGunOutline.enabled = true;
				FirstGunOutline.enabled = false;
				break;
			}
		}

		if (IsShow == true) {
			NoticePanel.SetActive (true);
		} else {
			NoticePanel.SetActive (false);
		}

		if (PlayerPrefs.HasKey ("cash")) {
			cash = PlayerPrefs.GetInt ("cash");
		} else {
			cash = 0;
		}
		Cash.text = cash.ToString();

		// Only the selected index is updated; an owned gun shows "comprado" instead of its price.
		for (int i = 0; i < price.Length; i++) if (i == selected) {	 
			string gunKey = "GUN_"+ i.ToString();
			if(!PlayerPrefs.HasKey(gunKey)){
				priceGUN.text = price[i].ToString();
			}else{
				priceGUN.text="comprado";
			}
		}    
		// Play is called every frame with the state for the open or closed shop.
		if (IsShop == true) {
			ShopAnimator.Play ("ShopItensLeft");
			info.SetActive (true);
		} else {
			ShopAnimator.Play ("ShopItensRight");
		}

		if (selectNivel != 500) {

			// FadeProgress climbs 0.2 per second from 0.5, so the level image reaches full opacity
			// after 2.5 seconds and then stays at 1.
			if (FadeProgress < 1) {
				FadeProgress = FadeProgress + 0.2f * Time.deltaTime;
			} else {
				FadeProgress = 1;
			}
			Color fadeColor = Color.white;
			fadeColor.a = FadeProgress;
			fase0.color = fadeColor;
				
		}

		if (IsDifficulty == true) {
			Difficulty.SetActive (true);
		} else {
			Difficulty.SetActive (false);
		}
		if (IsLoading == true) {
			lding.SetActive (true);
			btStart.SetActive (false);
		}
		if (IsBack == true) {
			ldBack.SetActive (true);
			btBack.SetActive (false);
		}
	
	}

	public void GunSelected(int ID)
	{
		selected = ID;
		IsShop = true;
		// BuyStatusImage is only recoloured when cash falls short; nothing here resets it.
		if (cash < price[ID]) {
			BuyStatusImage.color = aEquipeActive;
		}

		perfil.sprite = imgPerfil [selected];
		priceGUN.text = price [selected].ToString ();
		NameGUN.text = name [selected];
		DescriptionGUN.text = desciption [selected];
			
	}

	public void buyGUN(){
		string gunKey = "GUN_" + selected;
		 
		// The check uses the cash field from the last Update, while the subtraction uses the
		// stored "cash" value.
		if (cash >= price [selected]) {
			PlayerPrefs.SetInt (gunKey ,0);
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - price [selected]);
		} else {
			// Indices 0 and 1 map to the Impulsor and MiniGun store items; other indices do
			// nothing.
			switch (selected) {  // IAP
			case 0:  
				StoreInventory.BuyItem (vStore.AssetShop.Impulsor.ItemId);
				break;
			case 1: 
				StoreInventory.BuyItem (vStore.AssetShop.MiniGun.ItemId);
				break;
			}

		}
	}

	/// <summary>
	/// Every other owned gun drops to 0 first, so at most one key is 1. The selected gun then
	/// toggles between 0 and 1, and nothing happens to it if it is not owned.
	/// </summary>
	public void equipeGUN(){
		string gunKey = "GUN_" + selected;
		for (int i = 0; i < price.Length; i++) 
		{		
			if (i != selected) {
				string otherKey = "GUN_" + i.ToString ();
				if (PlayerPrefs.HasKey (otherKey)) {
					PlayerPrefs.SetInt (otherKey, 0);
				} 
			}
		}
		if (PlayerPrefs.HasKey (gunKey)) 
		{
			if (PlayerPrefs.GetInt (gunKey) == 1) 
			{
				PlayerPrefs.SetInt (gunKey, 0);
			} else
			    PlayerPrefs.SetInt (gunKey, 1);
		}
	}

	public void SelectNivel(int ID)
	{
		selectNivel = ID;
		fase0.sprite = imgfase0 [ID];
		btStart.SetActive (true);
		// Resetting the fade makes each new level pick fade in again from half opacity.
		FadeProgress = 0.5f;
		switch (ID) {
		case 0:
			fase001Outline.enabled = true;
			fase002Outline.enabled = false;
			LevelLabels [0].enabled = true;
			LevelLabels [1].enabled = false;
			break;
		case 1:
			EmBreve.enabled = true; 
			fase002Outline.enabled = true;
			fase001Outline.enabled = false;
			LevelLabels [0].enabled = false;
			LevelLabels [1].enabled = true;
			break;
		}
	}

	/// <summary>
	/// Stores the difficulty that respawn reads in its Start, then loads the chosen level.
	/// </summary>
	public void Dificuldade(int ID){
		PlayerPrefs.SetInt ("difficulty", ID);		
		StartCoroutine(Loading());
	
	}


	public void StartFase()
	{
		IsDifficulty = true;		
	}
	public void OcutDifficulty(){
		IsDifficulty = false;
	}
	public void Close(){
		IsShop = false;
	}
	public void Back()
	{
		StartCoroutine (back ());		
	}
	IEnumerator back(){
		AsyncOperation asyn = Application.LoadLevelAsync ("Menu");
		// IsBack is set while loading, so Update shows ldBack and hides btBack.
		while (!asyn.isDone) {
			IsBack = true;
			yield return null;
		}
	}

	IEnumerator  Loading(){
		// Level 1 loads "GameFase2" only when the stored "lvl" is above 1; otherwise the notice is
		// toggled. Other selectNivel values, including 500, load nothing.
		switch (selectNivel) {
		case 0:			
				AsyncOperation asyn = Application.LoadLevelAsync ("Game");
			while (!asyn.isDone) {
				IsLoading = true;
				yield return null;
			}
			break;
		case 1:
			if(PlayerPrefs.GetInt("lvl") > 1){
				AsyncOperation asyn2 = Application.LoadLevelAsync ("GameFase2");
				while (!asyn2.isDone) {
					IsLoading = true;
					yield return null;
				}
				}
			else{
				Notic();
			}
			break;

		}
	}
	/// <summary>
	/// Toggles rather than sets, so the same call also closes the notice.
	/// </summary>
	public void Notic(){
			IsShow = !IsShow;

	}
}
