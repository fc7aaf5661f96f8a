/*
 * SetTheme switches the scene's look in one call: it plays a click, replaces and restarts the
 * background clip on the tagged GameManager's audio source, enables this theme's light and
 * disables each of the otherLights, assigns the ground material, and sets the ambient light from
 * the four byte fields as red, green, blue and alpha.
 */
using UnityEngine;

public class ThemeChanger : MonoBehaviour
{
    [SerializeField] private GameObject themeLight;
    [SerializeField] private GameObject groundPlane;
    [SerializeField] private Material groundMat;
    [SerializeField] private GameObject[] otherLights;

    [SerializeField] private byte value1;
    [SerializeField] private byte value2;
    [SerializeField] private byte value3;
    [SerializeField] private byte value4;

    [SerializeField] private AudioClip backgroundNoise;
    [SerializeField] private AudioClip buttonClick;

    private GameObject manager;

    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindGameObjectWithTag("GameManager");
    }

    public void SetTheme()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.7f);

        manager.GetComponent<AudioSource>().clip = backgroundNoise;
        manager.GetComponent<AudioSource>().Play();
        themeLight.SetActive(true);
        groundPlane.GetComponent<Renderer>().material = groundMat;

        foreach (GameObject lit in otherLights)
        {
            lit.SetActive(false);
        }

        // Color32 channels run from 0 to 255 and become 0 to 1 when converted to Color, so value1
        // 255, value2 128, value3 0 gives roughly (1, 0.5, 0), an orange ambient.
        RenderSettings.ambientLight = new Color32(value1, value2, value3, value4);
    }
}
