/*
 * Scene-wide access point for the minimap, ad and UI references. Awake stores the latest instance
 * statically, so Instance is null before any Awake runs.
 */
using UnityEngine;

public class GamePlayConnect : MonoBehaviour
{
    private static GamePlayConnect m_instance;
    public static GamePlayConnect Instance
    {
        get
        {
            return m_instance;
        }
    }

    void Awake()
    {
        m_instance = this;
    }
    public SelroNix.UI.MiniMapControl MiniMap;
    public Evredex.CorePlugin.AdmobControl admob;
    public UIPlayer UIPlayer;
    public UIControl UIControl;
}
