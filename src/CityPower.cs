/*
 * Lights up to three charge objects to match the power level of the WindmillBlades component on
 * the windmill object, re-checked every frame.
 */
using UnityEngine;

public class CityPower : MonoBehaviour
{
    /// <summary>
    /// Must carry a WindmillBlades component, which is fetched again on each comparison below.
    /// </summary>
    [SerializeField] private GameObject windMill;

    [SerializeField] private GameObject charge1;
    [SerializeField] private GameObject charge2;
    [SerializeField] private GameObject charge3;

    // Update is called once per frame
    void Update()
    {
        // Levels 0 to 3 light that many charges in order; a level outside 0 to 3 matches no branch
        // and leaves the charges unchanged.
        if(windMill.GetComponent<WindmillBlades>().GetPowerLvl() == 0)
        {
            charge1.SetActive(false);
            charge2.SetActive(false);
            charge3.SetActive(false);
        }
        else if (windMill.GetComponent<WindmillBlades>().GetPowerLvl() == 1)
        {
            charge1.SetActive(true);
            charge2.SetActive(false);
            charge3.SetActive(false);
        }
        else if (windMill.GetComponent<WindmillBlades>().GetPowerLvl() == 2)
        {
            charge1.SetActive(true);
            charge2.SetActive(true);
            charge3.SetActive(false);
        }
        else if (windMill.GetComponent<WindmillBlades>().GetPowerLvl() == 3)
        {
            charge1.SetActive(true);
            charge2.SetActive(true);
            charge3.SetActive(true);
        }
    }
}
