using UnityEngine;
using UnityEngine.UI;
public class CountTimeSpawnBoss : MonoBehaviour {

    [SerializeField]
    float TimeSpawmBoss;
    float coutimeBoss;
    float countime;
    public SCR_enemySpawner Spawnboss;
    [SerializeField]
    Text m_text;
	// Use this for initialization
	void Start () {
        coutimeBoss = TimeSpawmBoss;
        m_text.text = coutimeBoss.ToString();
    }
	
	// Update is called once per frame
	void Update () {
        countime += Time.deltaTime;
        // Ticks once per whole second of game time; the countdown is held while a boss fight is
        // on.
        if (countime >= 1 && SCR_enemySpawner.fightingBoss==false)
        {
            if (coutimeBoss > 0)
            {
                coutimeBoss--;
                countime = 0;
                m_text.text = coutimeBoss.ToString();
            }
            else
            {
                // At zero the boss spawns and the count restarts, so TimeSpawmBoss 30 shows 30..0
                // and spawns about 31 seconds in.
                Spawnboss.Spawnboss();
                coutimeBoss = TimeSpawmBoss;
                countime = 0;
                m_text.text = coutimeBoss.ToString();
            }
        }
        if (SCR_enemySpawner.fightingBoss)
        {
            m_text.text = "Fight Boss";
        }
        
    }
}
