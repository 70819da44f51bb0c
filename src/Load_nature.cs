using UnityEngine;

public class Load_nature : MonoBehaviour
{
    public GameObject prefab;
    void Start()
    {
        prefab.SetActive(false);
        // Waits two seconds after Start before enabling the prefab, so it loads late.
        Invoke("Prefab", 2);
    }

    void Prefab()
    {
        prefab.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
