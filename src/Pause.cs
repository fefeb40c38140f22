/*
 * Escape toggles the time scale between frozen and normal. Awake resets the scale to 1, so time
 * runs again whenever this object loads.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
    bool _pause; 

    void Awake()
    {
        Time.timeScale = 1;
    }

    void Update()
    {
		if(Input.GetKeyDown (KeyCode.Escape)){
            if (!_pause)
            {
                Time.timeScale = 0; _pause = !_pause;
            }
            else
            {
                Time.timeScale = 1; _pause = !_pause;
            }
        }
    }
}
