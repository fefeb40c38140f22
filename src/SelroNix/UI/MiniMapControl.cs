/*
 * Keeps minimap markers in step with world objects. Two index-aligned lists pair each tracked
 * Transform with its marker, and Update copies each real position into its marker through
 * LinkPosition. Markers are added by CreateObject or by the CreateEnemyUI and AddEnemy pair. They
 * are removed by CheckHideObjectEnemy for inactive objects, or by DetroyEnemyMiniMap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace SelroNix.UI
{
    public class MiniMapControl : MonoBehaviour
    {
        /// <summary>
        /// Entry i in this list is drawn by entry i of lstObjectMark, so every add or remove must
        /// touch both lists at the same index.
        /// </summary>
        public List<Transform> lstObjectReal = new List<Transform>();
        public List<Transform> lstObjectMark = new List<Transform>();
        public float scale;
        public Vector3 worldPivot;
        public Transform groupTrans;
        public GameObject ImageEnemy;
        public static int stateMarkCreate;
        SCR_characterControl player;
        public static MiniMapControl instance = null;
        void Awake()
        {
            instance = this;
        }
        void Start()
        {
            player = GameObject.FindObjectOfType<SCR_characterControl>();
            // The player becomes entry 0 of lstObjectReal, so a marker for it must already sit at
            // index 0 of lstObjectMark.
            lstObjectReal.Add(player.transform);
        }
        void Update()
        {
           
            for (int i = 0; i < lstObjectReal.Count; i++)
            {
                LinkPosition(lstObjectReal[i], lstObjectMark[i]);
            }
        }
        public void CreateObject(Transform transAdd, int stateMark)
        {
            StartCoroutine(waitingCreateObject(transAdd,stateMark));
        }
        IEnumerator waitingCreateObject(Transform transAdd,int stateMark)
        {
            // Adding waits until the end of the frame, so the new pair joins the lists after that
            // frame's Update has already walked them.
            yield return new WaitForEndOfFrame();
            GameObject instanceObj=Instantiate(ImageEnemy);
            instanceObj.transform.SetParent(groupTrans);
            instanceObj.transform.localScale = new Vector3(1, 1, 1);
            LinkPosition(transAdd, instanceObj.transform);
            lstObjectReal.Add(transAdd);
            lstObjectMark.Add(instanceObj.transform);
        }
        public void CheckHideObjectEnemy()
        {
            StartCoroutine(waitingCheckHideObjectEnemy());
        }
        IEnumerator waitingCheckHideObjectEnemy()
        {
            yield return new WaitForEndOfFrame();
            // Walking backwards keeps the indices of unvisited entries valid while RemoveAt shifts
            // the later ones down.
            for (int i = lstObjectReal.Count - 1; i >= 0; i--)
            {
                if (!lstObjectReal[i].gameObject.activeInHierarchy)
                {
                    Destroy(lstObjectMark[i].gameObject);
                    lstObjectMark.RemoveAt(i);
                    lstObjectReal.RemoveAt(i);
                }
            }
        }
        void LinkPosition(Transform transReal, Transform transMark)
        {
            // Maps world X and Z onto the marker's Y and X. With the pivot at the origin and a
            // scale of 2, world (10, 0, 20) gives (-10, 5, 0).
            Vector3 v= transReal.transform.position - worldPivot;
            v /= scale;
            v.y = v.x;
            v.x = v.z * -1;
            v.z = 0;
            transMark.localPosition = v;
        }
        public void CreateEnemyUI()
        {
            GameObject enemy =  Instantiate(ImageEnemy);
            enemy.transform.parent = transform;
            lstObjectMark.Add(enemy.transform);
        }
        public void AddEnemy(Transform pEnemy)
        {
            lstObjectReal.Add(pEnemy);
        }

        public void DetroyEnemyMiniMap(Transform pEnemy)
        {
            for (int i = 0; i < lstObjectReal.Count; i++)
            {
                // Matches by exact world position and stops at the first hit, so two objects at
                // the same spot resolve to the lower index.
                if (pEnemy.position == lstObjectReal[i].transform.position)
                {
                    Debug.Log(i);
                    lstObjectMark.RemoveAt(i);
                    lstObjectReal.RemoveAt(i);
                    Destroy(transform.GetChild(i).gameObject);
                    return;
                }
            }
        }
    } 

}
