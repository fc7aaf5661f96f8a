/*
 * Turns the blades fast when a cloud's ScaleObject.GetSize returns 2 and slowly otherwise. The
 * front cloud is checked before the right one, and a matching cloud also turns the whole windmill
 * toward rotValueFront or rotValueRight. The main menu windmill ignores the clouds and only idles.
 */
using UnityEngine;
using DG.Tweening;

public class Windmill : MonoBehaviour
{
    [SerializeField] GameObject frontCloud, rightCloud, blades;
    [SerializeField] float bladesRotAmountWind, bladesRotAmountIdle, rotValueFront, rotValueRight;
    [SerializeField] bool mainmenuWindmill;

    // Update is called once per frame
    void Update()
    {
        if(mainmenuWindmill)
        {
            blades.transform.Rotate(new Vector3(0, bladesRotAmountIdle * Time.deltaTime, 0));
        }
        else
        {
            if (frontCloud.GetComponent<ScaleObject>().GetSize() == 2)
            {
                blades.transform.Rotate(new Vector3(0, bladesRotAmountWind * Time.deltaTime, 0));
                // A new 2 s tween toward the same target starts on every frame that the cloud
                // stays at size 2.
                gameObject.transform.DOLocalRotate(new Vector3(-90f, 0f, rotValueFront), 2f);
            }
            else if (rightCloud.GetComponent<ScaleObject>().GetSize() == 2)
            {
                blades.transform.Rotate(new Vector3(0, bladesRotAmountWind * Time.deltaTime, 0));
                gameObject.transform.DOLocalRotate(new Vector3(-90f, 0f, rotValueRight), 2f);
            }
            else
            {
                blades.transform.Rotate(new Vector3(0, bladesRotAmountIdle * Time.deltaTime, 0));
            }
        }
    }
}
