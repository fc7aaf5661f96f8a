/*
 * The first frame the object lacks a parent, it is placed under the object tagged Objects; this
 * happens only once.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Core.PathCore;

public class ParentFix : MonoBehaviour
{
    bool activated;
    // Update is called once per frame
    void Update()
    {
        if (gameObject.transform.parent == null && !activated)
        {
            gameObject.transform.parent = GameObject.FindGameObjectWithTag("Objects").transform;
            activated = true;
        }
    }
}
