/*
 * Drives a toolbar button in one of three roles. As a category button, Select opens its panel,
 * hides each panel in otherSelections, enlarges itself and shrinks the other buttons, or closes
 * its panel when it is already open. As a delete tool, DeleteTool toggles a deleting state that
 * other code reads through GetDeleting. As the screenshot tool, ScreenshotTool hides the other
 * buttons and rotation buttons and starts a half-second timer that FixedUpdate counts down to take
 * the screenshot partway through and bring the other buttons back.
 */
using UnityEngine;
using DG.Tweening;

public class MenuSelection : MonoBehaviour
{
    [SerializeField] private GameObject selection;
    /// <summary>
    /// Panels belonging to the sibling buttons; each is hidden and snapped small whenever this
    /// button opens its own panel or a tool.
    /// </summary>
    [SerializeField] private GameObject[] otherSelections;
    [SerializeField] private GameObject[] otherButtons;
    [SerializeField] private GameObject[] rotButtons;
    [SerializeField] private GameObject itemPlaceObject;
    [SerializeField] private GameObject screenHandler;

        [SerializeField] private AudioClip buttonClick;

    [SerializeField] private bool deleteTool;
    [SerializeField] private bool screenshotTool;

    [SerializeField] private float bigSize;

    private bool selected;
    private bool deleting;
    private bool takingScreen;
    /// <summary>
    /// Set from outside through SetCantClickOtherButtons; while true, Select cannot open this panel
    /// but can still close one that is already open.
    /// </summary>
    private bool cantClickOtherButtons;

    private GameObject FakeItemHolder;

    private float screenshotTimer;

    // Start is called before the first frame update
    void Start()
    {
        FakeItemHolder = GameObject.Find("FakeObjectHolder");
    }


    /// <summary>
    /// Inside FixedUpdate Time.deltaTime is the fixed step, so with a 0.02 s step the 0.5 timer
    /// from ScreenshotTool reaches the 0.2 to 0.3 window after about ten steps, takes one
    /// screenshot there (takingScreen stops a repeat), and reaches zero after about 25 steps, when
    /// the other buttons are turned back on and selected is cleared.
    /// </summary>
    private void FixedUpdate()
    {
        if (screenshotTimer >= 0 && selected && screenshotTool)
        {
            screenshotTimer -= Time.deltaTime;
        }
        if (screenshotTimer >= 0.2f && screenshotTimer <= 0.3f && selected && !takingScreen && screenshotTool)
        {
            screenHandler.GetComponent<ScreenshotHandler>().TakeScreenshot();
            takingScreen = true;
        }
        // Clearing selected here also stops the countdown above and lets ScreenshotTool be used
        // again.
        if (screenshotTimer <= 0 && selected && screenshotTool)
        {
            foreach (GameObject but in otherButtons)
            {
                but.SetActive(true);
            }
            takingScreen = false;
            selected = false;
        }
    }

    public void Select()
    {


        if (!selection.activeInHierarchy && !cantClickOtherButtons)
        {
            selection.SetActive(true);

            DOTween.Kill(selection.transform);
            selection.transform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);

            gameObject.GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.7f);

            foreach (GameObject sel in otherSelections)
            {
                DOTween.Kill(sel.transform);
                sel.SetActive(false);
                // The zero-duration tween snaps each hidden panel to 0.1, so the next time it
                // opens it grows from small to full size with the overshoot ease.
                sel.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0).SetEase(Ease.OutBack);
            }

            gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
            foreach (GameObject but in otherButtons)
            {
                DOTween.Kill(but.transform);
                but.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.4f).SetEase(Ease.OutBack);

                // Opening a category switches off any delete tool among the other buttons, so
                // deleting mode ends when a category is chosen.
                if (but.GetComponent<MenuSelection>().GetDeleteTool())
                {
                    but.GetComponent<MenuSelection>().SetDeleteToolFalse();
                }
            }
            deleting = false;
            selected = false;
        }
        else
        {
            // Also reached when cantClickOtherButtons blocks opening; with the panel inactive
            // nothing happens.
            if (selection.activeInHierarchy)
            {
                DOTween.Kill(selection.transform);
                selection.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0).SetEase(Ease.OutBack);
                DOTween.Kill(gameObject.transform);
                gameObject.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.4f).SetEase(Ease.OutBack);

                selection.SetActive(false);

                gameObject.GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.7f);

                deleting = false;
                selected = false;
            }
        }
    }

    /// <summary>
    /// Toggles on selected: the first call enlarges this button, shrinks the others, hides every
    /// panel and sets deleting; the next call shrinks it back and clears deleting.
    /// </summary>
    public void DeleteTool()
    {
        if (!selected)
        {
            gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);

            gameObject.GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.7f);

            foreach (GameObject but in otherButtons)
            {
                DOTween.Kill(but.transform);
                but.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.4f).SetEase(Ease.OutBack);
            }
            foreach (GameObject sel in otherSelections)
            {
                DOTween.Kill(sel.transform);
                sel.SetActive(false);
                sel.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0).SetEase(Ease.OutBack);
            }

            deleting = true;
            selected = true;
        }
        else
        {
            if (selected)
            {
                DOTween.Kill(gameObject.transform);
                gameObject.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.4f).SetEase(Ease.OutBack);

                gameObject.GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.7f);

                deleting = false;
                selected = false;
            }
        }
    }

    /// <summary>
    /// Acts only while not selected, so presses during the countdown are ignored until FixedUpdate
    /// clears selected.
    /// </summary>
    public void ScreenshotTool()
    {
        if (!selected)
        {

            foreach (GameObject but in otherButtons)
            {
                DOTween.Kill(but.transform);
                but.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.4f).SetEase(Ease.OutBack);
                but.SetActive(false);
            }
            foreach (GameObject but in rotButtons)
            {
                DOTween.Kill(but.transform);
                but.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f).SetEase(Ease.OutBack);
                but.SetActive(false);
            }
            foreach (GameObject sel in otherSelections)
            {
                DOTween.Kill(sel.transform);
                sel.SetActive(false);
                sel.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0).SetEase(Ease.OutBack);
            }

            screenshotTimer = 0.5f;
            deleting = true;
            selected = true;
        }
    }

    public bool GetDeleting()
    {
        return deleting;
    }
    public bool GetDeleteTool()
    {
        return deleteTool;
    }
    /// <summary>
    /// Called from another button's Select to switch this delete tool off without the scale tween
    /// and click sound that DeleteTool uses.
    /// </summary>
    public void SetDeleteToolFalse()
    {
        deleting = false;
        selected = false;
    }
    public void SetCantClickOtherButtons(bool newValue)
    {
        cantClickOtherButtons = newValue;
    }


    /// <summary>
    /// Clicking the delete tool, or the object named "CameraTool", discards any preview being
    /// carried by clearing the placer's item and destroying the preview object.
    /// </summary>
    private void OnMouseDown()
    {
        if(deleteTool || gameObject.name == "CameraTool")
        {
            if (FakeItemHolder.GetComponent<FakeObject>().GetCurrentFakeObject() != null)
            {
                itemPlaceObject.GetComponent<ItemPlacer>().SetCurrentItem(null);
                FakeItemHolder.GetComponent<FakeObject>().SetFakeObject(null);
                Destroy(FakeItemHolder.GetComponent<FakeObject>().GetCurrentFakeObject());
            }
        }
    }
}
