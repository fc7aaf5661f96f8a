/*
 * Bobs an object around its starting height on a sine of time until IsFalling stops it
 * permanently.
 */
using UnityEngine;

public class ObjectFloating : MonoBehaviour
{
    [SerializeField]
    private float floatStrength = 0.5f;

    private float originalY;

    private bool falling;

    void Start()
    {
        originalY = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (!falling)
        {
            // Sin spans -1 to 1, so Y stays within floatStrength of originalY.
            transform.position = new Vector3(transform.position.x, originalY + (Mathf.Sin(Time.time) * floatStrength), transform.position.z);
        }
    }

    public void IsFalling()
    {
        falling = true;
    }
}
