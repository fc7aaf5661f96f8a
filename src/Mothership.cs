/*
 * DropPillar activates the assigned pillar GameObject, so its own components start running.
 */
using UnityEngine;

public class Mothership : MonoBehaviour
{
    [SerializeField]
    private GameObject pillar;
    [SerializeField]
    private GameObject mainCam;
    [SerializeField]
    private GameObject light;
    public void DropPillar()
    {
        pillar.SetActive(true);
    }
    public void ShakeGround()
    {
        
    }
}
