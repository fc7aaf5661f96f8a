using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the diorama. A left click where the pointer's ray hits the diorama places a copy of the
/// current item there, as a child of this object so it turns with the diorama. While the delete
/// tool is on, a click on a placed item removes it instead.
/// </summary>
public class ItemPlacer : MonoBehaviour
{
    [SerializeField] private GameObject deleteTool;
    [SerializeField] private LayerMask hitLayers;

    private GameObject currentItem;
    private bool needsRotFix;
    private bool cantPlace;

    private List<GameObject> placedItems = new List<GameObject>();

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(mouseRay, out hit, Mathf.Infinity, hitLayers))
            {
                if (deleteTool && deleteTool.GetComponent<MenuSelection>().GetDeleting())
                {
                    GameObject placedItem = GetPlacedItem(hit.transform);
                    if (placedItem != null)
                    {
                        placedItems.Remove(placedItem);
                        Destroy(placedItem);
                    }
                }
                else if (currentItem != null && !cantPlace)
                {
                    // Models that need the fix are turned -90 on X so they stand upright.
                    Quaternion rotation = Quaternion.identity;
                    if (needsRotFix)
                    {
                        rotation = Quaternion.Euler(-90, 0, 0);
                    }

                    GameObject placedItem = Instantiate(currentItem, hit.point, rotation);
                    placedItem.transform.SetParent(gameObject.transform, true);
                    placedItems.Add(placedItem);
                }
            }
        }
    }

    /// <summary>
    /// The placed item the hit belongs to, found by walking up from the hit collider, or null.
    /// </summary>
    private GameObject GetPlacedItem(Transform hitTransform)
    {
        while (hitTransform != null)
        {
            if (placedItems.Contains(hitTransform.gameObject))
            {
                return hitTransform.gameObject;
            }
            hitTransform = hitTransform.parent;
        }
        return null;
    }

    public void SetCurrentItem(GameObject newItem)
    {
        currentItem = newItem;
    }

    public void SetNeedsRotFix(bool newValue)
    {
        needsRotFix = newValue;
    }

    public void SetCantPlace(bool newValue)
    {
        cantPlace = newValue;
    }
}
