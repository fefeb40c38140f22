using UnityEngine;

public class SCR_characterHealth : MonoBehaviour {
    public float health;
    public float healthFull;

    public void LevelUpdate()
    {
        // A new level restores health to full.
        health = healthFull;
    }
}
