/*
 * Replaces this castle with its fractured version when an object named CatapultAmmo or StallAmmo
 * hits it. The projectile is destroyed, and the Catapult on catapultRot is told to clear its
 * current ammo.
 */
using DG.Tweening;
using UnityEngine;

public class Castle : MonoBehaviour
{
    [SerializeField] 
    GameObject fracturedObject;
    [SerializeField] 
    GameObject catapultRot;

    private Animator anim;
    void Start()
    {
        anim = catapultRot.GetComponent<Animator>();
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "CatapultAmmo" | col.gameObject.name == "StallAmmo")
        {
            catapultRot.GetComponent<Catapult>().SetCurrentAmmoNull();
            Destroy(col.gameObject);
            gameObject.SetActive(false);
            fracturedObject.SetActive(true);
        }
    }
}
