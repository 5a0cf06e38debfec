/// <summary>
/// The wave spawner of LVL5: spawnGrouping under the level's name, sharing its static diffLvlUp.
/// </summary>
public class SpawnGrouping5 : spawnGrouping
{
}
