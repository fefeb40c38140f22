/*
 * Spawns a copy of the serialized boss, puts it on the current hub's minimap and sets the static
 * fightingBoss flag.
 */
using UnityEngine;

public class SCR_enemySpawner : MonoBehaviour {
    public static bool fightingBoss;
    [SerializeField]
    GameObject boss;

    public void Spawnboss()
    {
        GameObject instanceBoss = Instantiate(boss);
        GamePlayConnect.Instance.MiniMap.CreateEnemyUI();
        GamePlayConnect.Instance.MiniMap.AddEnemy(instanceBoss.transform);
        fightingBoss = true;
    }
}
