/*
 * Drives the in-game UI buttons and the score. Pause and resume pair the panel with the time
 * scale, and exit shows an interstitial before setting SCR_main's scene target to the menu along
 * with its fade flag.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIControl : MonoBehaviour {

    [SerializeField]
    Text m_textScore;
    private int m_Score;

    [SerializeField]
    GameObject panlePause;

    public void UpdateTextScore(int p_score)
    {
        // The value is added to the total, not assigned to it, so callers pass the points gained.
        m_Score += p_score;
        m_textScore.text ="Score: "+ m_Score.ToString();
    }
    public void ButtonPause()
    {
        panlePause.SetActive(true);
        Time.timeScale = 0;
    }
    public void ButonRestart()
    {
        Application.LoadLevel("player select");
    }
    public void ButtonExit()
    {
        Evredex.CorePlugin.AdmobControl.Instance.showInterstitial();
        SCR_main.gotoScene = "menu";
        SCR_main.fadeReady = true;
    }
    public void ButtonResume()
    {
        Time.timeScale = 1;
        panlePause.SetActive(false);
    }
}
