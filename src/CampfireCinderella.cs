/*
 * Switches the scene between day, dusk and night from the size state that ScaleObject on this
 * object reports. Size 0 gives day light and the pumpkin, 1 gives dusk light and the pumpkin, and
 * 2 gives night light, a bluer ambient colour and the cart. Each frame checks all three states,
 * but the time field makes each change apply only once per switch.
 */
using DG.Tweening;
using UnityEngine;

public class CampfireCinderella : MonoBehaviour
{
    [SerializeField] private GameObject lightDay;
    [SerializeField] private GameObject lightDusk;
    [SerializeField] private GameObject lightNight;

    [SerializeField] private GameObject pumpkin;
    [SerializeField] private GameObject cart;

    /// <summary>
    /// Starts at 0, so the day branch runs only after the size has been 1 or 2 at least once.
    /// </summary>
    private int time;

    private void Update()
    {
        if(gameObject.GetComponent<ScaleObject>().GetSize() == 0 && time != 0)
        {
            // Day and dusk share this ambient colour, so only the active light object differs
            // between them.
            RenderSettings.ambientLight = new Color32(231, 183, 255, 255);
            lightDay.SetActive(true);
            lightDusk.SetActive(false);
            lightNight.SetActive(false);

            cart.SetActive(false);
            pumpkin.SetActive(true);
            time = 0;
        }

        if (gameObject.GetComponent<ScaleObject>().GetSize() == 1 && time != 1)
        {
            RenderSettings.ambientLight = new Color32(231, 183, 255, 255);
            lightDay.SetActive(false);
            lightDusk.SetActive(true);
            lightNight.SetActive(false);

            cart.SetActive(false);
            pumpkin.SetActive(true);
            time = 1;
        }

        if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && time != 2)
        {
            RenderSettings.ambientLight = new Color32(114, 143, 255, 255);
            lightDay.SetActive(false);
            lightDusk.SetActive(false);
            lightNight.SetActive(true);

            cart.SetActive(true);
            pumpkin.SetActive(false);
            time = 2;
        }
    }
}
