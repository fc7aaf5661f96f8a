using UnityEngine;

/// <summary>
/// Rotates the world around its vertical axis by right-drag or by arrow keys that start continuous
/// spin.
/// </summary>
public class rotateWorld : MonoBehaviour
{
    private bool rotateRight;
    private bool rotateLeft;
    private float rotSpeed = 200f;
    private GameObject canvas;

    void Start()
    {
        canvas = GameObject.FindGameObjectWithTag("Canvas");
    }

    void Update()
    {
        //Mouse rotation
        if (Input.GetMouseButton(1) && !canvas.GetComponent<SaveGame>().InGameMenuIsActive())
        {
            // Mouse X times 200 times Deg2Rad: a delta of 1 gives about 3.5 degrees this frame.
            float rotX = Input.GetAxis("Mouse X") * rotSpeed * Mathf.Deg2Rad;
            transform.Rotate(Vector3.up, rotX);

            //Turn off arrow key control is mouse use
            rotateLeft = false;
            rotateRight = false;
        }

        //Arrow key rotation right
        if (rotateRight)
        {
            // Arrow spin is 20 degrees per second, independent of frame rate; it continues until a
            // drag or the other arrow.
            transform.Rotate(Vector3.up, -20 * Time.deltaTime);
        }

        //Arrow key rotation left
        else if (rotateLeft)
        {
            transform.Rotate(Vector3.up, 20 * Time.deltaTime);
        }

        //Pressed right arrow key
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            rotateRight = true;
            rotateLeft = false;
        }

        //Pressed left arrow key
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            rotateLeft = true;
            rotateRight = false;
        }
    }
}
