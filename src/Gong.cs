/*
 * Moves a block to one of three serialized local Z positions to match this gong's ScaleObject
 * size, with a gong note and a grinding sound. FixedUpdate reads the size on every step. The
 * small, med and big flags record the last size handled, so each branch runs once when its size is
 * entered. The gong's punch rotation is limited by gongTimer to once per 2.1 seconds.
 */
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Gong : MonoBehaviour
{
    [SerializeField]
    GameObject block;
    [SerializeField] 
    ParticleSystem dust;
    [SerializeField]
    AudioClip grindingNoise;
    [SerializeField]
    AudioClip gongNoise;
    [SerializeField]
    float smallValue;
    [SerializeField]
    float mediumValue;
    [SerializeField]
    float bigValue;
    /// <summary>
    /// Serialized, so a flag set in the inspector suppresses its size's branch until another size
    /// has been handled.
    /// </summary>
    [SerializeField]
    bool big;
    [SerializeField] 
    bool med;
    [SerializeField] 
    bool small;
    [SerializeField] 
    GameObject gong;

    private float gongTimer;
    void FixedUpdate()
    {
        if (gongTimer >= 0)
        {
            gongTimer -= Time.deltaTime;
        }
        
        // Example: the size goes from 1 to 0. Small is false, so this runs once: the block tweens
        // to smallValue over 2 seconds, and small becomes true. Med is cleared, so returning to
        // size 1 fires that branch again.
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !small)
        {
            gameObject.GetComponent<AudioSource>().Stop();
            gameObject.GetComponent<AudioSource>().PlayOneShot(gongNoise, 0.2f);  
            block.transform.DOLocalMoveZ(smallValue, 2);
            
            if (gongTimer <= 0)
            {
                gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2, 2, 1);
                gongTimer = 2.1f;
            }
            
            block.GetComponent<AudioSource>().PlayOneShot(grindingNoise, 0.7f);

            small = true;
            med = false;
            big = false;
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1 && !med)
        {
            gameObject.GetComponent<AudioSource>().Stop();
            // The gong volume steps up with size: 0.2, 0.4, 0.6.
            gameObject.GetComponent<AudioSource>().PlayOneShot(gongNoise, 0.4f);  
            block.transform.DOLocalMoveZ(mediumValue, 2);
            
            if (gongTimer <= 0)
            {
                gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2, 2, 1);
                gongTimer = 2.1f;
            }
            
            block.GetComponent<AudioSource>().PlayOneShot(grindingNoise, 0.7f);
            
            small = false;
            med = true;
            big = false;
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !big)
        {
            gameObject.GetComponent<AudioSource>().Stop();
            gameObject.GetComponent<AudioSource>().PlayOneShot(gongNoise, 0.6f);  
            block.transform.DOLocalMoveZ(bigValue, 2);
            
            if (gongTimer <= 0)
            {
                gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2, 2, 1);
                gongTimer = 2.1f;
            }
            
            block.GetComponent<AudioSource>().PlayOneShot(grindingNoise, 0.7f);
            
            small = false;
            med = false;
            big = true;
        }
    }
}
