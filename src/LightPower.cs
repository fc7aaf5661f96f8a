/*
 * Shows one of three light states (off, flickering, on) from the windmill's power level, checked
 * every frame.
 */
using UnityEngine;

public class LightPower : MonoBehaviour
{
    [SerializeField] private GameObject windmill;

    [SerializeField] private GameObject off;
    [SerializeField] private GameObject flickering;
    [SerializeField] private GameObject on;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Levels 0 and 1 both count as off; light flickers at 2 and is fully on at 3, and any
        // level above 3 changes nothing.
        if(windmill.GetComponent<WindmillBlades>().GetPowerLvl() <= 1)
        {
            off.SetActive(true);
            flickering.SetActive(false);
            on.SetActive(false);
        }
        else if (windmill.GetComponent<WindmillBlades>().GetPowerLvl() == 2)
        {
            off.SetActive(false);
            flickering.SetActive(true);
            on.SetActive(false);
        }
        else if (windmill.GetComponent<WindmillBlades>().GetPowerLvl() == 3)
        {
            off.SetActive(false);
            flickering.SetActive(false);
            on.SetActive(true);
        }
    }
}
