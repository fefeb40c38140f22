// A stand-in of the ad plug-in: it shows no ad and only logs that an interstitial was asked for.
using UnityEngine;
namespace Evredex.CorePlugin
{
    public class AdmobControl : MonoBehaviour
    {
        public static AdmobControl Instance;
        void Awake()
        {
            Instance = this;
        }
        public void showInterstitial()
        {
            Debug.Log("AdmobControl: interstitial asked for");
        }
    }
}
