/*
 * On scene start, when the BackgroundChange preference holds the string SURE, shows two buttons
 * with a short punch animation and switches the diorama button's ResizeButton into its active
 * state.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ActivateBackgroundChange : MonoBehaviour
{
    [SerializeField] private GameObject button1;
    [SerializeField] private GameObject button2;
    [SerializeField] private GameObject dioramaButton;
    // Start is called before the first frame update
    void Start()
    {
       if(PlayerPrefs.GetString("BackgroundChange") == "SURE")
        {
            button1.SetActive(true);
            button2.SetActive(true);

            // Each punch tween shakes the button 10 times over 0.6 seconds and then returns it to
            // its starting rotation or scale.
            button1.transform.DOPunchRotation(new Vector3(0, 0, 30), 0.6f, 10, 1f);
            button1.transform.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.6f, 10, 1f);
            button2.transform.DOPunchRotation(new Vector3(0, 0, 30), 0.6f, 10, 1f);
            button2.transform.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.6f, 10, 1f);

            dioramaButton.GetComponent<ResizeButton>().SetActive();
        }
    }

}
