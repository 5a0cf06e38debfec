/*
 * Serializable holder of four integer stats whose constructor takes a GameSaveManager.
 */
using UnityEngine;

[System.Serializable]
public class CharacterStats
{
    public int currWpLvl;
    public int currHpRegen;
    public int currMoveSpd;
    public int highestLvlComp;

    public CharacterStats(GameSaveManager playerStats)
    {
        
    }
}
