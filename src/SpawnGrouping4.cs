/// <summary>
/// The wave spawner of LVL4: spawnGrouping under the level's name, sharing its static diffLvlUp.
/// </summary>
public class SpawnGrouping4 : spawnGrouping
{
}
