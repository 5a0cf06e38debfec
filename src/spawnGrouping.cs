/*
 * Spawns waves of enemies at random spawn points and raises a shared difficulty level after each
 * full pass through waves. Update cycles through Counting, Spawning and Waiting. When the
 * countdown expires it starts SpawnWave, which sets Spawning at once so no second coroutine
 * starts. Once every enemy in the wave is placed, the state is Waiting until no Enemy-tagged
 * object remains. WaveCompleted then restarts the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spawnGrouping : MonoBehaviour
{
    [System.Serializable]
    public class Wave
    {
        public string name;
        public Transform enemy;
        public int count;
        public float rate;

    }
    /// <summary>
    /// Shared static level; Start sets it to 1 and WaveCompleted adds 1 per full pass.
    /// </summary>
    public static int diffLvlUp;

    public Wave[] waves;
    private int nextWave = 0;

    public float timeBetweenWaves = 3f;
    private float waveCountdown;

    private float searchCountdown = 1f;

    private SpawnState state = SpawnState.Counting;
    public enum SpawnState { Spawning, Waiting, Counting }


    public Transform[] spawnPoints;

    public GameObject LVLread;
    void Start()
    {
        diffLvlUp = 1;
        waveCountdown = timeBetweenWaves;
    }

    void Update()
    {

       

        if (state == SpawnState.Waiting)
        {
            if (!EnemyIsAlive())
            {
                WaveCompleted();
            }
            else
            {
                return;
            }
        }
        
        if (waveCountdown <= 0)
        {
            if (state != SpawnState.Spawning)
            {
                StartCoroutine(SpawnWave(waves[nextWave]));
            }
        }
        else
        {
            waveCountdown -= Time.deltaTime;
        }
    }

    IEnumerator SpawnWave(Wave _wave)
    {
        state = SpawnState.Spawning;

        for (int i = 0; i < _wave.count; i++)
        {
            SpawnEnemy(_wave.enemy);
            // rate is enemies per second, e.g. rate 2 spaces spawns 0.5 s apart.
            yield return new WaitForSeconds(1f / _wave.rate);
        }
        state = SpawnState.Waiting;
        yield break;
    }

    void SpawnEnemy(Transform _enemy)
    {
        Transform _sp = spawnPoints[Random.Range(0, spawnPoints.Length)];
        Instantiate(_enemy, _sp.position, _sp.rotation);
    }

    void WaveCompleted()
    {
        state = SpawnState.Counting;
        waveCountdown = timeBetweenWaves;
        // After the last wave, e.g. nextWave 2 of 3 waves, the index wraps to 0, the level rises
        // and LVLread receives NextLVL.
        if (nextWave + 1 > waves.Length - 1)
        {
            nextWave = 0;
            diffLvlUp++;
            LVLread.SendMessage("NextLVL");
            Debug.Log("diff inc");
            
        }
        else
        {
            nextWave++;
        }
    }

    bool EnemyIsAlive()
    {
        searchCountdown -= Time.deltaTime;

        // Searches at most once per second; between searches it reports enemies alive.
        if (searchCountdown <= 0f)
        {
            searchCountdown = 1f;
            if (GameObject.FindGameObjectWithTag("Enemy") == null)
            {

                return false;
            }
        }


        return true;
    }
}
