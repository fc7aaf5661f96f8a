using UnityEngine;

/// <summary>
/// The city windmill's blades. They turn faster the larger the clouds are, and strong wind (clouds
/// at size 2) charges the power level one step every chargeTime seconds, from 0 up to 3. The charge
/// is stored: weaker wind only stops the charging, it does not drain it.
/// </summary>
public class WindmillBlades : MonoBehaviour
{
    [SerializeField] private GameObject clouds;
    [SerializeField] private float bladesRotAmountWind_Low;
    [SerializeField] private float bladesRotAmountWind_Mid;
    [SerializeField] private float bladesRotAmountWind_High;
    [SerializeField] private float chargeTime = 2f;

    private int powerLvl;
    private float chargeTimer;

    // Update is called once per frame
    void Update()
    {
        if (clouds.GetComponent<ScaleObject>().GetSize() == 0)
        {
            gameObject.transform.Rotate(0, -bladesRotAmountWind_Low * Time.deltaTime, 0);
        }
        else if (clouds.GetComponent<ScaleObject>().GetSize() == 1)
        {
            gameObject.transform.Rotate(0, -bladesRotAmountWind_Mid * Time.deltaTime, 0);
        }
        else if (clouds.GetComponent<ScaleObject>().GetSize() == 2)
        {
            gameObject.transform.Rotate(0, -bladesRotAmountWind_High * Time.deltaTime, 0);

            // Only strong wind charges; the time already charged toward the next level is kept.
            if (powerLvl < 3)
            {
                chargeTimer += Time.deltaTime;
                if (chargeTimer >= chargeTime)
                {
                    powerLvl++;
                    chargeTimer = 0;
                }
            }
        }
    }

    public int GetPowerLvl()
    {
        return powerLvl;
    }
}
