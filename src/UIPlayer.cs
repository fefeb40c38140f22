/*
 * Shows the player's HP and experience on sliders and handles level-ups, telling the player's
 * SCR_characterHealth whenever the experience bar fills.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIPlayer : MonoBehaviour {

    [SerializeField]
    Slider m_HP;
     
    [SerializeField]
    Slider m_EXP;
    [SerializeField]
    Text m_TextLevel;


    float EXPCurr;

    [SerializeField]
    float EXPNeedLevelUP;

    public SCR_characterControl player;
    public int Level = 1;

    void Start()
    {
        player = GameObject.FindObjectOfType<SCR_characterControl>();
    }
    public void UpdateHP(float pHpCurr, float HPFull)
    {
        // The bar shows the fraction of HP lost. For example, 75 of 100 HP gives 0.25, so 0 means
        // full health.
        m_HP.value = (HPFull - pHpCurr) / HPFull;
    }

    public void UpdateEXP(float pExpAdd)
    {
        EXPCurr += pExpAdd;
        m_EXP.value = EXPCurr / EXPNeedLevelUP;
        if (m_EXP.value >= 1)
        {
            Level++;
            m_TextLevel.text = Level.ToString();
            EXPCurr = 0;
            // Leftover experience is dropped, and the threshold is multiplied by the new level:
            // 100 becomes 200 at level 2, then 600 at level 3.
            EXPNeedLevelUP = EXPNeedLevelUP * Level;
            player.gameObject.GetComponent<SCR_characterHealth>().LevelUpdate();
            m_HP.value = 0;
        }
    }
    
}
