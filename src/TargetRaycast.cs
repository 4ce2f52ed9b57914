/*
 * Drives the targeting HUD each frame by casting a ray forward up to MaxDis. When the ray hits an
 * object tagged "AI", its AI component fills the life text, name, icon, life bar, stars and hit
 * marker; other hits reset these. While RespawnSkull.IsSkull is set, it also shows the boss bar
 * and colours it from the "skull"-tagged object. CurrentBoatType is static, holds the typeBarco of
 * the last AI hit, and is reset to 0 in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetRaycast : MonoBehaviour {
	public Image TargetImage;
	public Sprite alvo_acerta;
	public Sprite alvo_errar;
	public Image Star;
	public Image Star2;
	public Image Star3;
	public Image CrosshairImage;
	public RaycastHit rHit;
	public GameObject HitMarker;
	public Scrollbar BarLife;
	public Image BarColor;
	public Color aBar;
	public Text rTextLife;
	public Text rNameLife;
	public Image rPhoton;
	public static int CurrentBoatType;
	public GameObject BarBoss;
	public Scrollbar barSkull;
	public Image SkullBarImage;
	public float MaxDis;

	void Start () {
		CurrentBoatType = 0;
	}

	void Update () 
	{
		if (Player.isdead) {
			HitMarker.SetActive (false);
			BarBoss.SetActive (false);
		}

		if (RespawnSkull.IsSkull) 
		{
			if (RespawnSkull.AprSkull == false) {
				BarBoss.SetActive (true);
			}
		
			if (skull.onenabled) {
					// The "skull"-tagged object is looked up again on each access. Above 75 the
					// bar keeps its last colour, above 25 up to 75 it turns yellow, and 25 or less
					// turns it red.
					barSkull.size = GameObject.FindGameObjectWithTag ("skull").transform.GetComponent<skull>().lifeBarco;
				if (GameObject.FindGameObjectWithTag ("skull").transform.GetComponent<skull>().RealLife <= 75 && GameObject.FindGameObjectWithTag ("skull").transform.GetComponent<skull>().RealLife > 25) {
					SkullBarImage.color = Color.yellow;
				}
				if (GameObject.FindGameObjectWithTag ("skull").transform.GetComponent<skull>().RealLife <= 25) {
					SkullBarImage.color = Color.red;
				}
			}
		} else 
		{
			BarBoss.SetActive (false);
		}
			
		// When the ray hits nothing, the HUD stays as last set.
		if (Physics.Raycast (transform.position, transform.forward, out rHit, MaxDis)) {
			
			if (rHit.transform.tag == "AI" && !Player.isdead && rHit.transform.tag !="skull") {
				rTextLife.text = rHit.transform.GetComponent<AI> ().RealLife.ToString()+"%";
				rNameLife.text = rHit.transform.GetComponent<AI> ().nameBarco.ToString();
				rPhoton.sprite = rHit.transform.GetComponent<AI> ().Icon;
					BarLife.size = rHit.transform.GetComponent<AI> ().lifeBarco;
				CurrentBoatType = rHit.transform.GetComponent<AI> ().typeBarco;
					// RealLife bands: above 75 uses aBar, above 25 up to 75 yellow (e.g. 50), and
					// 25 or less red.
					if (rHit.transform.GetComponent<AI> ().RealLife > 75) {
						BarColor.color = aBar;
					}

				if (rHit.transform.GetComponent<AI> ().RealLife <= 75 && rHit.transform.GetComponent<AI> ().RealLife > 25) {
					BarColor.color = Color.yellow;
				}
				if (rHit.transform.GetComponent<AI> ().RealLife <= 25) {
					BarColor.color = Color.red;
				}
				// All stars are cleared first; typeBarco 2, 3 or 4 then enables one, two or three
				// stars, and other types show none.
				Star.enabled = false;
				Star2.enabled = false;
				Star3.enabled = false;
				if (rHit.transform.GetComponent<AI> ().typeBarco == 4) {
					Star.enabled = true;
					Star2.enabled = true;
					Star3.enabled = true;
				}
				if (rHit.transform.GetComponent<AI> ().typeBarco == 3) {
					Star.enabled = true;
					Star2.enabled = true;
				}
				if (rHit.transform.GetComponent<AI> ().typeBarco == 2) {
					Star.enabled = true;
				}
				TargetImage.sprite = alvo_acerta;
				HitMarker.SetActive(true);
				CrosshairImage.enabled = false;
			} else if(rHit.transform.tag !="Bullet"){
				TargetImage.sprite = alvo_errar;
				HitMarker.SetActive(false);
				CrosshairImage.enabled = true;
				BarColor.color = aBar;
				Star.enabled = false;
				Star2.enabled = false;
				Star3.enabled = false;
			}
		}


	}

}
