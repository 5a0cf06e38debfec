/// <summary>
/// The wave spawner of LVL2: spawnGrouping under the level's name, sharing its static diffLvlUp.
/// </summary>
public class SpawnGrouping2 : spawnGrouping
{
}
