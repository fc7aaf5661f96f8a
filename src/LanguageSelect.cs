/*
 * Shows the object for the current language: GameManagerWorld is looked up once at Start, then
 * every frame the serialized object whose slot matches the language code from 1 to 11 is switched
 * on.
 */
using UnityEngine;

public class LanguageSelect : MonoBehaviour
{
    /// <summary>
    /// Cached by Start so the per-frame switch does no tag search.
    /// </summary>
    private GameManagerWorld manager;
    private GameObject managerObj;

    [SerializeField]
    private GameObject english;

    [SerializeField]
    private GameObject chinese;

    [SerializeField]
    private GameObject spanish;

    [SerializeField]
    private GameObject portuguese;

    [SerializeField]
    private GameObject dutch;

    [SerializeField]
    private GameObject japanese;

    [SerializeField]
    private GameObject german;

    [SerializeField]
    private GameObject polish;

    [SerializeField]
    private GameObject swedish;

    [SerializeField]
    private GameObject Italian;

    [SerializeField]
    private GameObject french;

    void Start()
    {
        // An object tagged GameManager with GameManagerWorld must exist when Start runs, or this
        // line throws.
        managerObj = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObj.GetComponent<GameManagerWorld>();
    }

    void Update()
    {
        // Objects are only switched on here, never off, so the previous language's object stays on
        // after the code changes; codes outside 1 to 11 change nothing.
        switch (manager.GetLanguage())
        {
            // For example, a code of 3 switches on spanish.
            case 1:
                english.SetActive(true);
                break;

            case 2:
                chinese.SetActive(true);
                break;

            case 3:
                spanish.SetActive(true);
                break;

            case 4:
                portuguese.SetActive(true);
                break;

            case 5:
                dutch.SetActive(true);
                break;

            case 6:
                japanese.SetActive(true);
                break;

            case 7:
                german.SetActive(true);
                break;

            case 8:
                polish.SetActive(true);
                break;

            case 9:
                swedish.SetActive(true);
                break;

            case 10:
                Italian.SetActive(true);
                break;

            case 11:
                french.SetActive(true);
                break;
        }
    }
}
