using UnityEngine;

public class GunActivator : MonoBehaviour {

	public GameObject[] Guns;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        for (int i = 0; i < Guns.Length; i++ )
        {
            // Guns are matched to keys by array index, so reordering the array changes which saved
            // flag unlocks which gun.
            string gunKey = "GUN_" + i;

            // Only a stored value of exactly 1 activates a gun; guns are never deactivated here.
            if ((PlayerPrefs.HasKey(gunKey)) && (PlayerPrefs.GetInt(gunKey) == 1))
                Guns[i].SetActive(true);
        }
	
	}
}
