using UnityEngine;
using UnityEngine.UI;

//For the options menu to set the language of the UI
public class SetLanguageInOptions : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;

    [SerializeField] private int thisLanguage;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        if (manager.GetLanguage() == thisLanguage)
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Saves the choice only; this button's interactable state refreshes on the next Start.
    /// </summary>
    public void SetOptionsLanguage(int newValue)
    {
        manager.SetLanguage(newValue);
    }

}
