/*
 * Destroys its game object once three seconds of scaled frame time have accumulated.
 */
using UnityEngine;

public class DestroyBullet : MonoBehaviour {
    float _count;
    void Awake()
    {
        _count = 0;
    }

    void Update()
    {
        _count += Time.deltaTime;
        if(_count >= 3)
        {
            Destroy(gameObject);
        }
    }
}
