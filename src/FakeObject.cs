using UnityEngine;

/// <summary>
/// Sits on the object named "FakeObjectHolder". It holds the preview template of the current
/// diorama item and keeps one live copy of it where the pointer's ray hits the diorama. Clearing
/// the template with SetFakeObject(null) leaves the live copy; the caller destroys it through
/// GetCurrentFakeObject.
/// </summary>
public class FakeObject : MonoBehaviour
{
    [SerializeField] private LayerMask hitLayers;

    private GameObject fakeObject;
    private GameObject currentFakeObject;
    private GameObject currentFakeTemplate;

    // Update is called once per frame
    void Update()
    {
        if (fakeObject == null && currentFakeObject == null)
        {
            return;
        }

        Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // The copy is made and moved only where the ray hits the diorama; when it hits nothing
        // the preview stays where it was.
        if (Physics.Raycast(mouseRay, out hit, Mathf.Infinity, hitLayers))
        {
            if (currentFakeObject == null)
            {
                currentFakeObject = Instantiate(fakeObject);
                currentFakeTemplate = fakeObject;
                // The preview's colliders are turned off so the pointer's ray passes through it.
                foreach (Collider col in currentFakeObject.GetComponentsInChildren<Collider>(true))
                {
                    col.enabled = false;
                }
            }
            currentFakeObject.transform.position = hit.point;
        }
    }

    /// <summary>
    /// A new template replaces a live copy made from another one. Null only clears the template.
    /// </summary>
    public void SetFakeObject(GameObject newFakeObject)
    {
        if (newFakeObject != null && currentFakeObject != null
            && currentFakeTemplate != newFakeObject)
        {
            Destroy(currentFakeObject);
            currentFakeObject = null;
        }
        fakeObject = newFakeObject;
    }

    public GameObject GetFakeObject()
    {
        return fakeObject;
    }

    public GameObject GetCurrentFakeObject()
    {
        return currentFakeObject;
    }
}
