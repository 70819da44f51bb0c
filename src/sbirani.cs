/*
 * Spawns 15 star objects at distinct, randomly chosen points on start. It shuffles the indices of
 * mista by drawing them without replacement into finishedList. It then instantiates hvezda at the
 * first 15 shuffled points, naming each HVEZDA and parenting it under this object.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

public class sbirani : MonoBehaviour
{

    public GameObject[] mista;
    public GameObject hvezda;
    List<int> uniqueNumbers;
    List<int> finishedList;
    int maxNumbers = 36;

    void Start()
    {
        uniqueNumbers = new List<int>();
        finishedList = new List<int>();
        GenerateRandomList();
    }

    public void GenerateRandomList()
    {
        for (int i = 0; i < mista.Length; i++)
        {
            uniqueNumbers.Add(i);
        }
        for (int i = 0; i < mista.Length; i++)
        {
            // Each drawn index is removed, so each appears once; with 4 points, the draws could
            // give 2, 0, 3, 1.
            int randomIndex = uniqueNumbers[UnityEngine.Random.Range(0, uniqueNumbers.Count)];
            finishedList.Add(randomIndex);
            uniqueNumbers.Remove(randomIndex);
        }
        for(int i = 0; i < 15; i++)
        {
            GameObject pomocna = (GameObject)GameObject.Instantiate(hvezda, mista[finishedList[i]].transform.position, mista[finishedList[i]].transform.rotation);
            pomocna.name = "HVEZDA";
            pomocna.transform.parent = transform;
        }
    }
}
