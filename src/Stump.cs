/*
 * Counts correct targets reported through CorrectPlus, lights one lamp per hit, and moves the
 * stump once two have been counted.
 */
using DG.Tweening;
using UnityEngine;

public class Stump : MonoBehaviour
{
    /// <summary>
    /// Raised only by CorrectPlus, called once per StumpTargets when its rune is placed.
    /// </summary>
    private int correctCounter;

    private bool activated;

    [SerializeField] private GameObject correctLight1;
    [SerializeField] private GameObject correctLight2;

    // Update is called once per frame
    void Update()
    {
        // Counts above 2 match no case, so the lights stay as the last matching case left them.
        switch (correctCounter)
        {
            case 1:
                correctLight1.SetActive(true);
                break;
            case 2:
                correctLight1.SetActive(true);
                correctLight2.SetActive(true);
                break;
        }

        if(correctCounter == 2 && !activated)
        {
            // Runs once, moving the stump to local Z of 2 over half a second.
            gameObject.transform.DOLocalMoveZ(2, 0.5f);
            activated = true;
        }
    }

    public void CorrectPlus()
    {
        correctCounter++;
    }
}
