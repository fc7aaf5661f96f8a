/*
 * A menu entry that makes its item the one to place: NewCurrentItem plays a click through the
 * tagged GameManager's audio source, tells the ItemPlacer whether rotation correction is needed,
 * hands it the item, toggles the owning category button, allows placing and gives the FakeObject
 * holder the matching preview object. Hovering the entry while a preview exists clears the current
 * item and destroys the preview. Both paths depend on the objects found by name and tag in Start.
 */
using UnityEngine;

public class ItemSelector : MonoBehaviour
{
    [SerializeField] private GameObject categoryButton;
    [SerializeField] private GameObject itemPlaceObject;
    [SerializeField] private GameObject item;
    [SerializeField] private GameObject fakeItem;
    [SerializeField] private bool DontNeedRotFix;

    [SerializeField] private AudioClip buttonClick;

    private GameObject manager;

    private GameObject FakeItemHolder;

    // Start is called before the first frame update
    void Start()
    {
        FakeItemHolder = GameObject.Find("FakeObjectHolder");
        manager = GameObject.FindGameObjectWithTag("GameManager");
    }


    public void NewCurrentItem()
    {
        manager.GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.7f);

        if (DontNeedRotFix)
        {
            itemPlaceObject.GetComponent<ItemPlacer>().SetNeedsRotFix(false);
        }
        else if (!DontNeedRotFix)
        {
            itemPlaceObject.GetComponent<ItemPlacer>().SetNeedsRotFix(true);
        }

        if (FakeItemHolder.GetComponent<FakeObject>().GetFakeObject() != null)
        {
            FakeItemHolder.GetComponent<FakeObject>().SetFakeObject(null);
        }

        itemPlaceObject.GetComponent<ItemPlacer>().SetCurrentItem(item);
        // MenuSelection.Select closes the category's panel when it is already open, so choosing an
        // item from an open category also collapses that menu.
        categoryButton.GetComponent<MenuSelection>().Select();
        itemPlaceObject.GetComponent<ItemPlacer>().SetCantPlace(false);

        FakeItemHolder.GetComponent<FakeObject>().SetFakeObject(fakeItem);
    }


    /// <summary>
    /// Runs every frame the pointer is over this entry's collider, so moving back onto the menu
    /// while carrying a preview cancels placement and removes the preview.
    /// </summary>
    private void OnMouseOver()
    {
        if( FakeItemHolder.GetComponent<FakeObject>().GetCurrentFakeObject() != null)
        {
            itemPlaceObject.GetComponent<ItemPlacer>().SetCurrentItem(null);
            FakeItemHolder.GetComponent<FakeObject>().SetFakeObject(null);
            Destroy(FakeItemHolder.GetComponent<FakeObject>().GetCurrentFakeObject());
        }
    }
}
