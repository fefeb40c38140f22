/*
 * Counts down to each boss spawn in whole seconds, pausing while SCR_enemySpawner reports a boss
 * fight, and shows either the count or a fight message in a UI text. When the count is spent it
 * calls the spawner.
 */
using UnityEngine;
using UnityEngine.UI;
public class CountTimeSpawnBoss : MonoBehaviour {

    [SerializeField]
    float TimeSpawmBoss;
    float countTimeBoss;
    float countTime;
    public SCR_enemySpawner Spawnboss;
    [SerializeField]
    Text m_text;
	// Use this for initialization
	void Start () {
        countTimeBoss = TimeSpawmBoss;
        m_text.text = countTimeBoss.ToString();
    }
	
	// Update is called once per frame
	void Update () {
        countTime += Time.deltaTime;
        if (countTime >= 1 && SCR_enemySpawner.fightingBoss==false)
        {
            // With TimeSpawmBoss at 30, the text goes from 30 to 0 over 30 ticks, and the 31st
            // tick spawns the boss.
            if (countTimeBoss > 0)
            {
                countTimeBoss--;
                countTime = 0;
                m_text.text = countTimeBoss.ToString();
            }
            else
            {
                Spawnboss.Spawnboss();
                countTimeBoss = TimeSpawmBoss;
                countTime = 0;
                m_text.text = countTimeBoss.ToString();
            }
        }
        if (SCR_enemySpawner.fightingBoss)
        {
            m_text.text = "Fight Boss";
        }
        
    }
}
