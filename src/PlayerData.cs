/*
 * A serializable snapshot of a GameHandler's progress fields, used as the JSON shape for
 * SaveSystem.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData
{
    public int weaponLVL;
    public int hpRegen;
    public int bootSpeed;

    public int currentStoreCredit;
    public int hpMax;
    public int characterLVL;
    public bool firstTimeSetup;
    public float volumeLVL;

    /// <summary>
    /// Copies the values once. Later changes on player are not reflected. The source names differ,
    /// so atkSpdLVL maps to weaponLVL and moveSpdLVL to bootSpeed.
    /// </summary>
    public PlayerData (GameHandler player)
    {
        weaponLVL = player.atkSpdLVL;
        hpRegen = player.HPRgnLVL;
        bootSpeed = player.moveSpdLVL;
        currentStoreCredit = player.currentStoreCredit;
        hpMax = player.hpMax;
        characterLVL = player.characterLVL;
        firstTimeSetup = player.firstTimeSetup;

    }
}
