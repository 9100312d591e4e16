/*
 * Maps each bottle type to its prefab, group type and isInstagram flag, kept in a regular list and
 * a premium list on a ScriptableObject asset. Lookups search the regular list first, and unlock
 * checks ask GameData.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BottleData
{
    public EBottleType bottleType;
    public GameObject bottlePrefab;
    public EBottleGroupType groupType;
    public bool isInstagram;
}

[CreateAssetMenu(fileName = "BottlesSettings", menuName = "Create bottles settings")]
public class BottlesSettings : ScriptableObject
{
    public List<BottleData> bottleList;
    public List<BottleData> premiumBottleList;

    public BottleData GetBottleData(EBottleType type)
    {
        // Find returns the first match, so with duplicate types the earliest entry wins. If this
        // finds nothing the premium list is tried, and null comes back when neither list has the
        // type.
        var bd = bottleList.Find(x => x.bottleType == type);

        if (bd == null)
        {
            bd = premiumBottleList.Find(x => x.bottleType == type);
        }

        return bd;
    }

    public EBottleGroupType GetBottleGroupType(EBottleType type)
    {
        // Only the regular list is searched, so a type listed only in premiumBottleList yields
        // Unknown.
        var bd = bottleList.Find(x => x.bottleType == type);

        if(bd != null)
        {
            return bd.groupType;
        }

        return EBottleGroupType.Unknown;
    }

    public bool IsAllBottleForMoneyUnlocked()
    {
        // With no ForCurrency entries the loop never runs and the method returns true.
        var lst = bottleList.FindAll(x => x.groupType == EBottleGroupType.ForCurrency);
        foreach(var item in lst)
        {
            if(!GameData.Instance.IsBottleUnlocked(item.bottleType))
            {
                return false;
            }
        }

        return true;
    }
}
