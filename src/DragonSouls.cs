/*
 * Keeps the dragon soul count in PlayerPrefs: it is read at Awake, with the inspector value (50 by
 * default) as fallback, and written on any frame where it has changed.
 */
using UnityEngine;

public class DragonSouls : Singletone<DragonSouls> {

    public int dragonSouls = 50;
    int lastDragonSouls;

    void Awake()
    {
        dragonSouls = PlayerPrefs.GetInt("dragonSoulsValue", dragonSouls);
    }

    void Update()
    {
        if (dragonSouls != lastDragonSouls)
        {
            lastDragonSouls = dragonSouls;
            PlayerPrefs.SetInt("dragonSoulsValue", dragonSouls);
        }
    }
}
