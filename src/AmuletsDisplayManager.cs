/*
 * Keeps a pool of amulet item objects seeded with amuletFirstItem, and clones that template under
 * this transform when a higher index is asked for; UpdateDisplay runs every second from Awake
 * onward.
 */
using System.Collections.Generic;
using BayatGames.SaveGamePro;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

public class AmuletsDisplayManager : MonoBehaviour
{
    public GameObject amuletFirstItem;

    public List<GameObject> amuletItemGOs;

    void Awake()
    {
        amuletItemGOs = new List<GameObject>();
        amuletItemGOs.Add(amuletFirstItem);
        InvokeRepeating("UpdateDisplay", 0, 1);
    }

    public void UpdateDisplay()
    {
    }

    GameObject GetAmuletItemGO(int idx)
    {
        if (amuletItemGOs.Count > idx)
        {
            return amuletItemGOs[idx];
        }
        else
        {
            GameObject newAmuletItem = Instantiate(amuletFirstItem, transform, false);
            amuletItemGOs.Add(newAmuletItem);
            return newAmuletItem;
        }
    }

    /// <summary>
    /// Returns this object's position, whatever id is passed.
    /// </summary>
    public Vector3 GetAmuletDisplayPosition(AmuletID id)
    {
        return this.transform.position;
    }
}
