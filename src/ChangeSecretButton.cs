/*
 * Swaps this button's Image to playSprite on the first frame its Button is interactable; the swap
 * happens once and is never reverted.
 */
using UnityEngine;

public class ChangeSecretButton : MonoBehaviour
{
    bool changed;
    [SerializeField] Sprite playSprite;

    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<UnityEngine.UI.Button>().interactable == true && changed == false)
        {
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = playSprite;
            changed = true;
        }
    }
}
