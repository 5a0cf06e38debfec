/// <summary>
/// The wave spawner of LVL3: spawnGrouping under the level's name, sharing its static diffLvlUp.
/// </summary>
public class SpawnGrouping3 : spawnGrouping
{
}
