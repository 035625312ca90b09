/*
 * Each frame, copies four stored gun flags onto the weapon objects. The PlayerPrefs keys
 * Gun2Locked to Gun5Locked set haveWeapon on the WeaponBehavior of M1911, MP5, M8 and XM8, in that
 * order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GunLockManagemnt : MonoBehaviour
{
    public GameObject M1911;
    public GameObject MP5;
    public GameObject M8;
    public GameObject XM8;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Only the exact string "True" grants the weapon, and any other stored value takes it
        // away. Because this runs every frame, it overrides haveWeapon set anywhere else.
        if (PlayerPrefs.GetString("Gun2Locked") == "True")
        {
            M1911.GetComponent<WeaponBehavior>().haveWeapon = true;
        }
        else
        {
            M1911.GetComponent<WeaponBehavior>().haveWeapon = false;

        }

        if (PlayerPrefs.GetString("Gun3Locked") == "True")
        {
            MP5.GetComponent<WeaponBehavior>().haveWeapon = true;
        }
        else
        {
            MP5.GetComponent<WeaponBehavior>().haveWeapon = false;

        }


        if (PlayerPrefs.GetString("Gun4Locked") == "True")
        {
            M8.GetComponent<WeaponBehavior>().haveWeapon = true;
        }
        else
        {
            M8.GetComponent<WeaponBehavior>().haveWeapon = false;

        }


        if (PlayerPrefs.GetString("Gun5Locked") == "True")
        {
            XM8.GetComponent<WeaponBehavior>().haveWeapon = true;
        }
        else
        {
            XM8.GetComponent<WeaponBehavior>().haveWeapon = false;

        }
    }
}
