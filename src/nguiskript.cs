/*
 * Handles the in-game touch controls: fire, aim, a weapon wheel, a pause menu with quality
 * choices, and a delayed cash reward. Start reads saved unlocks and enables wheel buttons for
 * owned weapons. Most actions branch on the "single" pref. In single-player, firing goes through
 * the "shoot" pref and pause drives a local menu and the time scale. Otherwise firing sets the
 * helper script's flag and pause is passed to the Network-tagged menu. While aimm is 1, the wheel
 * and every gun button do nothing.
 */
using UnityEngine;

public class nguiskript : MonoBehaviour {
    
    public WeaponManager managerZbrani;
    public GameObject kolo;
    /// <summary>
    /// Wheel open state, flipped by koleckoSeZbranema and mirrored into kolo's active state.
    /// </summary>
    bool koloOtevreno;
    int index;
    /// <summary>
    /// 1 while aiming, 0 otherwise; aim toggles it and aaim clears it.
    /// </summary>
    int aimm;
    /// <summary>
    /// Lock overlays indexed like tlacitkaKolo; Start hides slot n and enables button n's collider
    /// once that weapon is owned.
    /// </summary>
    public GameObject[] zamky;
    /// <summary>
    /// Pause menu panels by fixed index. Panels 5 and 6 swap between graphics and resume.
    /// </summary>
    public GameObject[] pauuza;
    public bool pauseBool;
    public Material[] lowMaterials;
    public Material[] highMaterial;
    public Material[] materialyDoM4;
    public Material[] materialyDoM4V2;
    public SkinnedMeshRenderer[] mistaNaMaterialy;
    public GameObject[] tlacitkaKolo;
    public GameObject[] zbrane;
    public Material[] env;
    public MeshRenderer[] env2;
    public AudioSource penize;
    public gametype herniTyp;
    public helperSkript helspeSkript;

    void Start()
    {
        // Requires an object tagged gameType with a gametype component; pause calls it when
        // opening.
        herniTyp = GameObject.FindGameObjectWithTag("gameType").GetComponent<gametype>();
        // Clears the single-player fire flag so a stored 1 does not carry into this session.
        PlayerPrefs.SetInt("shoot", 0);
        // The int overload of Random.Range excludes its upper bound, so each axis gets a value
        // from 1000 to 1999.
        transform.localPosition = new Vector3(Random.Range(1000,2000), Random.Range(1000, 2000), Random.Range(1000, 2000));
        // Unlock keys map to wheel slots out of order: zbran1→3, zbran2→4, zbran3→6, zbran4→5,
        // zbran5→8, zbran6→2, zbran7→1. Only a stored value of exactly 1 counts as owned.
        if (PlayerPrefs.GetInt("zbran1") == 1)
        {
            zamky[3].SetActive(false);
            tlacitkaKolo[3].GetComponent<BoxCollider>().enabled = true;
        }
        if (PlayerPrefs.GetInt("zbran2") == 1)
        {
            zamky[4].SetActive(false);
            tlacitkaKolo[4].GetComponent<BoxCollider>().enabled = true;
        }
        if (PlayerPrefs.GetInt("zbran3") == 1)
        {
            zamky[6].SetActive(false);
            tlacitkaKolo[6].GetComponent<BoxCollider>().enabled = true;
        }
        if (PlayerPrefs.GetInt("zbran4") == 1)
        {
            zamky[5].SetActive(false);
            tlacitkaKolo[5].GetComponent<BoxCollider>().enabled = true;
        }
        if (PlayerPrefs.GetInt("zbran5") == 1)
        {
            zamky[8].SetActive(false);
            tlacitkaKolo[8].GetComponent<BoxCollider>().enabled = true;
        }
        if (PlayerPrefs.GetInt("zbran6") == 1)
        {
            zamky[2].SetActive(false);
            tlacitkaKolo[2].GetComponent<BoxCollider>().enabled = true;
        }
        if (PlayerPrefs.GetInt("zbran7") == 1)
        {
            zamky[1].SetActive(false);
            tlacitkaKolo[1].GetComponent<BoxCollider>().enabled = true;
        }
        // Slot 7 unlocks by count, not by flag: any pocet7 above 0 opens it.
        if (PlayerPrefs.GetInt("pocet7") > 0)
        {
            zamky[7].SetActive(false);
            tlacitkaKolo[7].GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Forces aim off without writing the aim pref, which frees the wheel and gun buttons again.
    /// </summary>
    public void aaim()
    {
        aimm = 0;
    }

    public void graphics()
    {
        pauuza[5].SetActive(false);
        pauuza[6].SetActive(true);
    }

    /// <summary>
    /// Each quality method saves its level under kvalita (normal 2, high 3, impressive 4, ultra 5)
    /// and applies it. It then calls pause, which closes the open single-player menu and restores
    /// time scale 1.
    /// </summary>
    public void normal()
    {
        PlayerPrefs.SetInt("kvalita", 2);
        QualitySettings.SetQualityLevel(2, true);
        pause();
    }

    public void high()
    {
        PlayerPrefs.SetInt("kvalita", 3);
        QualitySettings.SetQualityLevel(3, true);
        pause();
    }

    public void impressive()
    {
        PlayerPrefs.SetInt("kvalita", 4);
        QualitySettings.SetQualityLevel(4, true);
        pause();
    }

    public void ultra()
    {
        PlayerPrefs.SetInt("kvalita", 5);
        QualitySettings.SetQualityLevel(5, true);
        pause();
    }

    /// <summary>
    /// Schedules a 150 payout 12 seconds later. Calling this twice queues two payouts, and
    /// zruseniOdmeny cancels all pending payouts.
    /// </summary>
    public void pridejPrachyZabombu()
    {
        Invoke("penizee", 12);
    }

    public void zruseniOdmeny()
    {
        CancelInvoke("penizee");
    }

    void penizee()
    {
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 150);
        penize.Play();
    }

    public void pause()
    {
        if (PlayerPrefs.GetInt("single") == 1)
        {
            // The state is toggled, not set, so one button both opens and closes the menu.
            pauseBool = !pauseBool;

            if (pauseBool)
            {
                pauuza[0].SetActive(true);
                pauuza[1].SetActive(false);
                pauuza[2].SetActive(false);
                pauuza[3].SetActive(false);
                pauuza[4].SetActive(false);
                pauuza[7].SetActive(false);
                print("pauza");
                // Time stops half a second after the menu opens, not at once; a resume cancels it.
                Invoke("timeScalee", .5f);
                herniTyp.ukazReklamu();
            }
            else
            {
                pauuza[0].SetActive(false);
                pauuza[1].SetActive(false);
                pauuza[2].SetActive(true);
                pauuza[3].SetActive(true);
                pauuza[4].SetActive(true);
                pauuza[5].SetActive(true);
                pauuza[6].SetActive(false);
                pauuza[7].SetActive(true);
                // Without this cancel, resuming within half a second would let timeScalee fire
                // afterwards and freeze the game with the menu closed.
                CancelInvoke("timeScalee");
                Time.timeScale = 1;
            }
        }
        else
        {
            GameObject.FindGameObjectWithTag("Network").GetComponent<RoomMultiplayerMenu>().pausezovat();
        }
    }

    void timeScalee()
    {
        Time.timeScale = 0;
    }

    /// <summary>
    /// Time scale is reset before loading because a paused value of 0 would otherwise stay in
    /// effect in the menu scene.
    /// </summary>
    public void toMainMenu()
    {
        GameObject[] pomocne = GameObject.FindGameObjectsWithTag("Team1");
        for(int i = 0; i < pomocne.Length; i++)
        {
            Destroy(pomocne[i]);
        }
        Time.timeScale = 1;
        Application.LoadLevel("menu");
    }

    public void koleckoSeZbranema()
    {
        if(aimm == 1)
        {
            return;
        }
        koloOtevreno = !koloOtevreno;
        kolo.SetActive(koloOtevreno);
    }
    /// <summary>
    /// shootStart and shootEnd are a press/release pair; only one of the two flags changes, chosen
    /// by the game mode.
    /// </summary>
    public void shootStart()
    {
        if(PlayerPrefs.GetInt("single") == 1)
        {
            PlayerPrefs.SetInt("shoot", 1);
        }
        else
        {
            helspeSkript.shoot = true;
        }
    }

    /// <summary>
    /// aimm toggles between 0 and 1, but the aim pref is set to 1 whichever way it toggled.
    /// </summary>
    public void aim()
    {
        if(aimm == 0)
        {
            aimm = 1;
        }
        else
        {
            aimm = 0;
        }
        PlayerPrefs.SetInt("aim", 1);
    }

    public void shootEnd()
    {
        if (PlayerPrefs.GetInt("single") == 1)
        {
            PlayerPrefs.SetInt("shoot", 0);
        }
        else
        {
            helspeSkript.shoot = false;
        }
    }

    /// <summary>
    /// Each gun button sends a fixed manager slot (gun1→8, gun2→6, gun3→4, gun4→7, gun5→0, gun6→5,
    /// gun7→1, gun8→3, gun9→2) and then toggles the wheel, closing it when it was open.
    /// </summary>
    public void gun1()
    {
        if(aimm == 1)
        {
            return;
        }
        index = 8;
        managerZbrani.zmenaNaTrue(8);
        koleckoSeZbranema();
    }

    public void gun2()
    {
        if (aimm == 1)
        {
            return;
        }
        index = 6;
        managerZbrani.zmenaNaTrue(6);
        koleckoSeZbranema();
    }

    public void gun3()
    {
        if (aimm == 1)
        {
            return;
        }
        index = 4;
        managerZbrani.zmenaNaTrue(4);
        koleckoSeZbranema();
    }

    public void gun4()
    {
        if (aimm == 1)
        {
            return;
        }
        index = 7;
        managerZbrani.zmenaNaTrue(7);
        koleckoSeZbranema();
    }

    public void gun5()
    {
        if (aimm == 1)
        {
            return;
        }
        index = 0;
        managerZbrani.zmenaNaTrue(0);
        koleckoSeZbranema();
    }

    public void gun6()
    {
        if (aimm == 1)
        {
            return;
        }
        index = 5;
        managerZbrani.zmenaNaTrue(5);
        koleckoSeZbranema();
    }

    public void gun7()
    {
        if (aimm == 1)
        {
            return;
        }
        index = 1;
        managerZbrani.zmenaNaTrue(1);
        koleckoSeZbranema();
    }

    public void gun8()
    {
        if (aimm == 1)
        {
            return;
        }
        index = 3;
        managerZbrani.zmenaNaTrue(3);
        koleckoSeZbranema();
    }

    public void gun9()
    {
        if (aimm == 1)
        {
            return;
        }
        index = 2;
        managerZbrani.zmenaNaTrue(2);
        koleckoSeZbranema();
    }
}
