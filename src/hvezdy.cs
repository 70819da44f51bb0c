/*
 * Drives one level-select entry. On start it shows as many star objects as the count saved under
 * "singleGame" plus this object's name. Each a-method starts one single-player level in the same
 * order: it shows LOADING on the label, sets "single" to 1, stores the level number under
 * "jakejLevel", then loads a scene. The scene for each level is fixed in its method, not computed.
 */
using UnityEngine;

public class hvezdy : MonoBehaviour {
    /// <summary>
    /// Star objects, shown from the front: entry i is activated when the saved count is greater
    /// than i.
    /// </summary>
    public GameObject[] hvezdyy;
    public UILabel label;

    void Start () {
        // The key includes gameObject.name, so entries with different names read separate counts.
        // A count of 2 activates hvezdyy[0] and hvezdyy[1] only. A missing key reads as 0 and
        // leaves every star as set in the scene.
        for (int i = 0; i < PlayerPrefs.GetInt("singleGame" + gameObject.name); i++)
        {
            hvezdyy[i].SetActive(true);
        }
    }

    /// <summary>
    /// Scenes follow a repeating pattern of two levels on SP, then two on SP2: levels 1–2 go to SP,
    /// 3–4 to SP2, 5–6 to SP, and so on, ending with 21 on SP.
    /// </summary>
    public void a1()
    {
        label.text = "LOADING";
        // The prefs are written before LoadLevel, so they are already set when the loaded scene's
        // scripts run.
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 1);
        Application.LoadLevel("SP");
    }

    public void a2()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 2);
        Application.LoadLevel("SP");
    }

    public void a3()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 3);
        Application.LoadLevel("SP2");
    }

    public void a4()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 4);
        Application.LoadLevel("SP2");
    }

    public void a5()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 5);
        Application.LoadLevel("SP");
    }

    public void a6()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 6);
        Application.LoadLevel("SP");
    }

    public void a7()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 7);
        Application.LoadLevel("SP2");
    }

    public void a8()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 8);
        Application.LoadLevel("SP2");
    }
    public void a9()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 9);
        Application.LoadLevel("SP");
    }

    public void a10()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 10);
        Application.LoadLevel("SP");
    }
    public void a11()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 11);
        Application.LoadLevel("SP2");
    }

    public void a12()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 12);
        Application.LoadLevel("SP2");
    }

    public void a13()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 13);
        Application.LoadLevel("SP");
    }

    public void a14()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 14);
        Application.LoadLevel("SP");
    }

    public void a15()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 15);
        Application.LoadLevel("SP2");
    }

    public void a16()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 16);
        Application.LoadLevel("SP2");
    }

    public void a17()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 17);
        Application.LoadLevel("SP");
    }

    public void a18()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 18);
        Application.LoadLevel("SP");
    }
    public void a19()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 19);
        Application.LoadLevel("SP2");
    }

    public void a20()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 20);
        Application.LoadLevel("SP2");
    }

    public void a21()
    {
        label.text = "LOADING";
        PlayerPrefs.SetInt("single", 1);
        PlayerPrefs.SetInt("jakejLevel", 21);
        Application.LoadLevel("SP");
    }
}
