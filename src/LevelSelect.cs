/*
 * Drives a level-select screen that shows one group of level panels at a time, chosen from five
 * numbered groups plus a secrets group. Start picks the first group to show from flags and a
 * completed-level counter read off a GameManagerWorld found by tag, and each public select method
 * switches to one group on demand. Every switch follows the same sequence: stop running DOTween
 * tweens on the affected transforms, set active states, grow the chosen panel and its button row
 * with an OutBack ease while shrinking the others toward 0.001, then make the chosen group's
 * button non-interactable and the numbered buttons for other groups interactable. The chosen group
 * is recorded in selectedRow, which other code reads through GetSelectedRow.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelSelect : MonoBehaviour
{
    /// <summary>
    /// Game state read in Start and in every numbered select method to check whether the secrets
    /// group is unlocked; Start also clears the secret and golf level flags on it.
    /// </summary>
    private GameManagerWorld manager;
    /// <summary>
    /// Object tagged GameManager; used only in Start to reach the manager component.
    /// </summary>
    private GameObject managerObject;
    /// <summary>
    /// Code of the group on screen: 1, 2 and 3 for the first three numbered groups, 4 for the
    /// secrets group, 5 for group four and 6 for group five, so codes above 3 are one higher than
    /// the group number. It stays 0 until Start or a select method runs.
    /// </summary>
    private int selectedRow;

    /// <summary>
    /// Taken from this same GameObject in Start; every select method plays buttonSound through it,
    /// so the AudioSource must be present before any of them is called.
    /// </summary>
    private AudioSource source;
    [SerializeField] private AudioClip switchSound;
    /// <summary>
    /// Played at volume scale 0.7 on each select call; Start plays nothing.
    /// </summary>
    [SerializeField] private AudioClip buttonSound;

    /// <summary>
    /// Content panels, one per group. The switch methods activate the chosen panel and deactivate
    /// the numbered ones; the secrets panel is turned off only when the manager reports unlocked
    /// secrets equal to 1.
    /// </summary>
    [SerializeField] private GameObject row1;
    [SerializeField] private GameObject row2;
    [SerializeField] private GameObject row3;
    [SerializeField] private GameObject secretsRow;
    [SerializeField] private GameObject row4;
    [SerializeField] private GameObject row5;

    /// <summary>
    /// Button rows paired with each panel. The shown row is tweened to scale 1.5 rather than 1, so
    /// it ends at one and a half times unit size, while the panels end at 1.
    /// </summary>
    [SerializeField] private GameObject buttonRow1;
    [SerializeField] private GameObject buttonRow2;
    [SerializeField] private GameObject buttonRow3;
    [SerializeField] private GameObject secretsButtonRow;
    [SerializeField] private GameObject buttonRow4;
    [SerializeField] private GameObject buttonRow5;

    /// <summary>
    /// Buttons whose interactable flag marks the current group: the shown group's button is
    /// disabled so it cannot be pressed while its group is already on screen.
    /// </summary>
    [SerializeField] private Button button1;
    [SerializeField] private Button button2;
    [SerializeField] private Button button3;
    [SerializeField] private Button secretsButton;
    [SerializeField] private Button button4;
    [SerializeField] private Button button5;

    /// <summary>
    /// Chooses the initial group from manager state instead of a click, then lays it out the same
    /// way the matching select method does, but without a sound.
    /// </summary>
    private void Start()
    {
        // FindGameObjectWithTag returns null when no active object carries the tag, so the next
        // line would throw; the scene needs an active GameManager-tagged object holding a
        // GameManagerWorld.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        // GetComponent returns null when the component is missing; the select methods would then
        // fail at PlayOneShot.
        source = this.gameObject.GetComponent<AudioSource>();

        // Either flag opens the secrets group, but only if the manager reports exactly 1 unlocked
        // secret; with a flag set and any other count, control falls through to the counter-based
        // choice below and the flags are left as they are.
        if ((manager.GetSecretLevels() && manager.GetUnlockedSecrets() == 1) ||
            (manager.GetGolfLevels() && manager.GetUnlockedSecrets() == 1))
        {
            // 4 is the secrets group's code, the same value selectSecrets stores.
            selectedRow = 4;

            // Stopping running scale tweens first keeps an earlier tween from competing with the
            // ones started below. The kills must stay before the new DOScale calls, because DOKill
            // on a transform would also stop a tween just started on it.
            row1.transform.DOKill();
            row2.transform.DOKill();
            row3.transform.DOKill();
            secretsRow.transform.DOKill();
            row4.transform.DOKill();
            row5.transform.DOKill();

            // Only the secrets panel and its button row are turned on; all numbered panels and
            // rows go inactive.
            row1.SetActive(false);
            row2.SetActive(false);
            row3.SetActive(false);
            secretsRow.SetActive(true);
            row4.SetActive(false);
            row5.SetActive(false);

            buttonRow1.SetActive(false);
            buttonRow2.SetActive(false);
            buttonRow3.SetActive(false);
            secretsButtonRow.SetActive(true);
            buttonRow4.SetActive(false);
            buttonRow5.SetActive(false);

            buttonRow1.transform.DOKill();
            buttonRow2.transform.DOKill();
            buttonRow3.transform.DOKill();
            secretsButtonRow.transform.DOKill();
            buttonRow4.transform.DOKill();
            buttonRow5.transform.DOKill();


            // The shown panel overshoots slightly past 1 and settles over 0.5 seconds, while the
            // hidden ones head toward 0.001 in 0.1 seconds. A later DOScale to full size starts
            // from whatever scale the transform has at that moment.
            secretsRow.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
            row1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            row2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            row3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            row4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            row5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

            // Button rows grow to 1.5, matching every other branch.
            secretsButtonRow.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
            buttonRow1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            buttonRow2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            buttonRow3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            buttonRow4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            buttonRow5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

            // The secrets button is disabled and all five numbered buttons enabled, so any
            // numbered group can be picked next.
            secretsButton.interactable = false;
            button1.interactable = true;
            button2.interactable = true;
            button3.interactable = true;
            button4.interactable = true;
            button5.interactable = true;

            // Both flags are cleared after use, so the next time Start runs it chooses by the
            // completed-level counter unless a flag is set again.
            manager.SetSecretLevels(false);
            manager.SetGolfLevels(false);
        }
        else
        {
            // Counter bands: 12 or less (0 and negatives included) gives group one, 13 to 26 group
            // two, 27 to 40 group three, 41 to 54 group four, 55 and above group five. For
            // example, a counter of 30 fails the first two tests and lands in 27 to 40, giving
            // selectedRow 3; a counter of 41 gives group four with selectedRow 5.
            if (manager.GetCompletedLevelCounter() <= 12)
            {
                // Group one; same layout as select1.
                selectedRow = 1;

                row1.transform.DOKill();
                row2.transform.DOKill();
                row3.transform.DOKill();
                row4.transform.DOKill();
                row5.transform.DOKill();

                row1.SetActive(true);
                row2.SetActive(false);
                row3.SetActive(false);
                row4.SetActive(false);
                row5.SetActive(false);
                buttonRow1.SetActive(true);
                buttonRow2.SetActive(false);
                buttonRow3.SetActive(false);
                buttonRow4.SetActive(false);
                buttonRow5.SetActive(false); 

                buttonRow1.transform.DOKill();
                buttonRow2.transform.DOKill();
                buttonRow3.transform.DOKill();
                buttonRow4.transform.DOKill();
                buttonRow5.transform.DOKill();

                row1.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
                row2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                // The button row uses the same 0.5 second OutBack timing as its panel, so both
                // finish together.
                buttonRow1.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
                buttonRow2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                // Only group one's button is disabled; the other numbered buttons are enabled.
                button1.interactable = false;
                button2.interactable = true;
                button3.interactable = true;
                button4.interactable = true;
                button5.interactable = true;

                // The secrets panel and its row are hidden, and the secrets button enabled, only
                // when the manager reports exactly 1; with any other value they keep the state the
                // scene gave them.
                if(manager.GetUnlockedSecrets()==1)
                {
                    secretsRow.transform.DOKill();
                    secretsRow.SetActive(false);
                    secretsButtonRow.SetActive(false);
                    secretsButtonRow.transform.DOKill();

                    secretsRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                    secretsButtonRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                    secretsButton.interactable = true;
                }
            }
            else if (manager.GetCompletedLevelCounter() >= 13 && manager.GetCompletedLevelCounter() <= 26)
            {
                // Group two; same layout as select2.
                selectedRow = 2;

                row1.transform.DOKill();
                row2.transform.DOKill();
                row3.transform.DOKill();
                row4.transform.DOKill();
                row5.transform.DOKill();

                row1.SetActive(false);
                row2.SetActive(true);
                row3.SetActive(false);
                row4.SetActive(false);
                row5.SetActive(false);
                buttonRow1.SetActive(false);
                buttonRow2.SetActive(true);
                buttonRow3.SetActive(false);
                buttonRow4.SetActive(false);
                buttonRow5.SetActive(false);

                buttonRow1.transform.DOKill();
                buttonRow2.transform.DOKill();
                buttonRow3.transform.DOKill();
                buttonRow4.transform.DOKill();
                buttonRow5.transform.DOKill();

                row2.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
                row1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                buttonRow2.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
                buttonRow1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                // Group two's button is disabled and the other numbered buttons enabled.
                button2.interactable = false;
                button1.interactable = true;
                button3.interactable = true;
                button4.interactable = true;
                button5.interactable = true;

                if (manager.GetUnlockedSecrets() == 1)
                {
                    secretsRow.transform.DOKill();
                    secretsRow.SetActive(false);
                    secretsButtonRow.SetActive(false);
                    secretsButtonRow.transform.DOKill();

                    secretsRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                    secretsButtonRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                    secretsButton.interactable = true;
                }
            }
            else if (manager.GetCompletedLevelCounter() >= 27 && manager.GetCompletedLevelCounter() <= 40)
            {
                // Group three; same layout as select3.
                selectedRow = 3;

                row1.transform.DOKill();
                row2.transform.DOKill();
                row3.transform.DOKill();
                row4.transform.DOKill();
                row5.transform.DOKill();

                row1.SetActive(false);
                row2.SetActive(false);
                row3.SetActive(true);
                row4.SetActive(false);
                row5.SetActive(false);
                buttonRow1.SetActive(false);
                buttonRow2.SetActive(false);
                buttonRow3.SetActive(true);
                buttonRow4.SetActive(false);
                buttonRow5.SetActive(false);

                buttonRow1.transform.DOKill();
                buttonRow2.transform.DOKill();
                buttonRow3.transform.DOKill();
                buttonRow4.transform.DOKill();
                buttonRow5.transform.DOKill();

                row3.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
                row1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                buttonRow3.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
                buttonRow1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                // Group three's button is disabled and the other numbered buttons enabled.
                button3.interactable = false;
                button1.interactable = true;
                button2.interactable = true;
                button4.interactable = true;
                button5.interactable = true;

                if (manager.GetUnlockedSecrets() == 1)
                {
                    secretsRow.transform.DOKill();
                    secretsRow.SetActive(false);
                    secretsButtonRow.SetActive(false);
                    secretsButtonRow.transform.DOKill();

                    secretsRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                    secretsButtonRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                    secretsButton.interactable = true;
                }
            }
            else if (manager.GetCompletedLevelCounter() >= 41 && manager.GetCompletedLevelCounter() <= 54)
            {
                // Group four is stored as 5 because 4 is taken by the secrets group. This branch
                // also stops secrets panel tweens before the unlocked check, then stops them again
                // inside it.
                selectedRow = 5;

                row1.transform.DOKill();
                row2.transform.DOKill();
                row3.transform.DOKill();
                secretsRow.transform.DOKill();
                row4.transform.DOKill();
                row5.transform.DOKill();

                row1.SetActive(false);
                row2.SetActive(false);
                row3.SetActive(false);
                row4.SetActive(true);
                row5.SetActive(false);
                buttonRow1.SetActive(false);
                buttonRow2.SetActive(false);
                buttonRow3.SetActive(false);
                buttonRow4.SetActive(true);
                buttonRow5.SetActive(false);

                buttonRow1.transform.DOKill();
                buttonRow2.transform.DOKill();
                buttonRow3.transform.DOKill();
                buttonRow4.transform.DOKill();
                buttonRow5.transform.DOKill();

                row4.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
                row1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                buttonRow4.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
                buttonRow1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                // Only button4 ends non-interactable here.
                button3.interactable = true;
                button1.interactable = true;
                button2.interactable = true;
                button4.interactable = false;
                button5.interactable = true;

                if (manager.GetUnlockedSecrets() == 1)
                {
                    secretsRow.transform.DOKill();
                    secretsRow.SetActive(false);
                    secretsButtonRow.SetActive(false);
                    secretsButtonRow.transform.DOKill();

                    secretsRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                    secretsButtonRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                    secretsButton.interactable = true;
                }
            }
            else if (manager.GetCompletedLevelCounter() >= 55)
            {
                // Group five is stored as 6, following the same offset as group four; the layout
                // matches select5.
                selectedRow = 6;

                row1.transform.DOKill();
                row2.transform.DOKill();
                row3.transform.DOKill();
                secretsRow.transform.DOKill();
                row4.transform.DOKill();
                row5.transform.DOKill();

                row1.SetActive(false);
                row2.SetActive(false);
                row3.SetActive(false);
                row4.SetActive(false);
                row5.SetActive(true);
                buttonRow1.SetActive(false);
                buttonRow2.SetActive(false);
                buttonRow3.SetActive(false);
                buttonRow4.SetActive(false);
                buttonRow5.SetActive(true);

                buttonRow1.transform.DOKill();
                buttonRow2.transform.DOKill();
                buttonRow3.transform.DOKill();
                buttonRow4.transform.DOKill();
                buttonRow5.transform.DOKill();

                row5.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
                row1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                row4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                buttonRow5.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
                buttonRow1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                buttonRow4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                // Only button5 ends non-interactable here.
                button3.interactable = true;
                button1.interactable = true;
                button2.interactable = true;
                button4.interactable = true;
                button5.interactable = false;

                if (manager.GetUnlockedSecrets() == 1)
                {
                    secretsRow.transform.DOKill();
                    secretsRow.SetActive(false);
                    secretsButtonRow.SetActive(false);
                    secretsButtonRow.transform.DOKill();

                    secretsRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
                    secretsButtonRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

                    secretsButton.interactable = true;
                }
            }
        }
        
    }

    /// <summary>
    /// Switches to group one with a click sound; a public parameterless method like this can be
    /// bound to a UI Button's onClick in the Inspector.
    /// </summary>
    public void select1()
    {
        selectedRow = 1;
        // PlayOneShot scales the clip's volume by 0.7 and does not stop clips already playing on
        // the source, so quick repeated clicks overlap.
        source.PlayOneShot(buttonSound, 0.7f);

        // Tweens on the panels are stopped first so a shrink or grow still running from an earlier
        // switch cannot override the new target.
        row1.transform.DOKill();
        row2.transform.DOKill();
        row3.transform.DOKill();
        row4.transform.DOKill();
        row5.transform.DOKill();

        row1.SetActive(true);
        row2.SetActive(false);
        row3.SetActive(false);
        row4.SetActive(false);
        row5.SetActive(false);
        buttonRow1.SetActive(true);
        buttonRow2.SetActive(false);
        buttonRow3.SetActive(false);
        buttonRow4.SetActive(false);
        buttonRow5.SetActive(false);
       
        
        // Button row tweens are stopped after the active flags change; either place works as long
        // as it comes before the DOScale calls below.
        buttonRow1.transform.DOKill();
        buttonRow2.transform.DOKill();
        buttonRow3.transform.DOKill();
        buttonRow4.transform.DOKill();
        buttonRow5.transform.DOKill();

        // The shown panel grows to 1 with an overshoot while the others shrink; a panel hidden in
        // the middle of a tween starts its next grow from its current scale.
        row1.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
        row2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        buttonRow1.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
        buttonRow2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        // Disabling the current group's button keeps a second click from replaying the sound and
        // restarting the tweens on a group already shown.
        button1.interactable = false;
        button2.interactable = true;
        button3.interactable = true;
        button4.interactable = true;
        button5.interactable = true;

        // Hiding the secrets group uses the same unlocked check as Start, so with any other value
        // a secrets panel shown earlier stays as it was.
        if (manager.GetUnlockedSecrets() == 1)
        {
            secretsRow.transform.DOKill();
            secretsRow.SetActive(false);
            secretsButtonRow.SetActive(false);
            secretsButtonRow.transform.DOKill();

            secretsRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            secretsButtonRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

            secretsButton.interactable = true;
        }
    }

    /// <summary>
    /// Switches to group two with a click sound, following the same sequence as select1.
    /// </summary>
    public void select2()
    {
        selectedRow = 2;
        source.PlayOneShot(buttonSound, 0.7f);

        row1.transform.DOKill();
        row2.transform.DOKill();
        row3.transform.DOKill();
        row4.transform.DOKill();
        row5.transform.DOKill();

        row1.SetActive(false);
        row2.SetActive(true);
        row3.SetActive(false);
        row4.SetActive(false);
        row5.SetActive(false);
        buttonRow1.SetActive(false);
        buttonRow2.SetActive(true);
        buttonRow3.SetActive(false);
        buttonRow4.SetActive(false);
        buttonRow5.SetActive(false);

        buttonRow1.transform.DOKill();
        buttonRow2.transform.DOKill();
        buttonRow3.transform.DOKill();
        buttonRow4.transform.DOKill();
        buttonRow5.transform.DOKill();

        // Panel two grows to 1 while panels one, three, four and five shrink toward 0.001.
        row2.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
        row1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        buttonRow2.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
        buttonRow1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        // Group two's button is disabled and the other numbered buttons enabled.
        button2.interactable = false;
        button1.interactable = true;
        button3.interactable = true;
        button4.interactable = true;
        button5.interactable = true;

        if (manager.GetUnlockedSecrets() == 1)
        {
            secretsRow.transform.DOKill();
            secretsRow.SetActive(false);
            secretsButtonRow.SetActive(false);
            secretsButtonRow.transform.DOKill();

            secretsRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            secretsButtonRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

            secretsButton.interactable = true;
        }
    }

    /// <summary>
    /// Switches to group three with a click sound, following the same sequence as select1.
    /// </summary>
    public void select3()
    {
        selectedRow = 3;
        source.PlayOneShot(buttonSound, 0.7f);

        row1.transform.DOKill();
        row2.transform.DOKill();
        row3.transform.DOKill();
        row4.transform.DOKill();
        row5.transform.DOKill();

        row1.SetActive(false);
        row2.SetActive(false);
        row3.SetActive(true);
        row4.SetActive(false);
        row5.SetActive(false);
        buttonRow1.SetActive(false);
        buttonRow2.SetActive(false);
        buttonRow3.SetActive(true);
        buttonRow4.SetActive(false);
        buttonRow5.SetActive(false);

        buttonRow1.transform.DOKill();
        buttonRow2.transform.DOKill();
        buttonRow3.transform.DOKill();
        buttonRow4.transform.DOKill();
        buttonRow5.transform.DOKill();

        // Panel three grows to 1 while the other numbered panels shrink.
        row3.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
        row1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        buttonRow3.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
        buttonRow1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        // Group three's button is disabled and the other numbered buttons enabled.
        button3.interactable = false;
        button1.interactable = true;
        button2.interactable = true;
        button4.interactable = true;
        button5.interactable = true;

        if (manager.GetUnlockedSecrets() == 1)
        {
            secretsRow.transform.DOKill();
            secretsRow.SetActive(false);
            secretsButtonRow.SetActive(false);
            secretsButtonRow.transform.DOKill();

            secretsRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            secretsButtonRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

            secretsButton.interactable = true;
        }
    }

    /// <summary>
    /// Unlike the numbered methods, it does not consult the manager, so it shows the secrets group
    /// whatever the unlocked count. It handles every panel, button row and button, including the
    /// secrets ones.
    /// </summary>
    public void selectSecrets()
    {
        selectedRow = 4;
        source.PlayOneShot(buttonSound, 0.7f);

        row1.transform.DOKill();
        row2.transform.DOKill();
        row3.transform.DOKill();
        secretsRow.transform.DOKill();
        row4.transform.DOKill();
        row5.transform.DOKill();

        row1.SetActive(false);
        row2.SetActive(false);
        row3.SetActive(false);
        secretsRow.SetActive(true);
        row4.SetActive(false);
        row5.SetActive(false);

        buttonRow1.SetActive(false);
        buttonRow2.SetActive(false);
        buttonRow3.SetActive(false);
        secretsButtonRow.SetActive(true);
        buttonRow4.SetActive(false);
        buttonRow5.SetActive(false);

        buttonRow1.transform.DOKill();
        buttonRow2.transform.DOKill();
        buttonRow3.transform.DOKill();
        secretsButtonRow.transform.DOKill();
        buttonRow4.transform.DOKill();
        buttonRow5.transform.DOKill();


        // The secrets panel grows to 1 and its button row to 1.5, while all five numbered panels
        // and rows shrink toward 0.001.
        secretsRow.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
        row1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        secretsButtonRow.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
        buttonRow1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        // All five numbered buttons are enabled so the user can leave the secrets group.
        secretsButton.interactable = false;
        button1.interactable = true;
        button2.interactable = true;
        button3.interactable = true;
        button4.interactable = true;
        button5.interactable = true;
    }

    /// <summary>
    /// Shows group four but stores 5 in selectedRow, since 4 belongs to the secrets group.
    /// </summary>
    public void select4()
    {
        selectedRow = 5;
        source.PlayOneShot(buttonSound, 0.7f);

        row1.transform.DOKill();
        row2.transform.DOKill();
        row3.transform.DOKill();
        row4.transform.DOKill();
        row5.transform.DOKill();

        row1.SetActive(false);
        row2.SetActive(false);
        row3.SetActive(false);
        row4.SetActive(true);
        row5.SetActive(false);

        buttonRow1.SetActive(false);
        buttonRow2.SetActive(false);
        buttonRow3.SetActive(false);
        buttonRow4.SetActive(true);
        buttonRow5.SetActive(false);

        buttonRow1.transform.DOKill();
        buttonRow2.transform.DOKill();
        buttonRow3.transform.DOKill();
        buttonRow4.transform.DOKill();
        buttonRow5.transform.DOKill();

        // Panel four grows to 1 while the other numbered panels shrink.
        row4.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
        row1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        buttonRow4.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
        buttonRow1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow5.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        // Group four's button is disabled and the other numbered buttons enabled.
        button4.interactable = false;
        button1.interactable = true;
        button2.interactable = true;
        button3.interactable = true;
        button5.interactable = true;

        if (manager.GetUnlockedSecrets() == 1)
        {
            secretsRow.transform.DOKill();
            secretsRow.SetActive(false);
            secretsButtonRow.SetActive(false);
            secretsButtonRow.transform.DOKill();

            secretsRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            secretsButtonRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

            secretsButton.interactable = true;
        }
    }

    /// <summary>
    /// Shows group five and stores 6 in selectedRow, one above its group number.
    /// </summary>
    public void select5()
    {
        selectedRow = 6;
        source.PlayOneShot(buttonSound, 0.7f);

        row1.transform.DOKill();
        row2.transform.DOKill();
        row3.transform.DOKill();
        row4.transform.DOKill();
        row5.transform.DOKill();

        row1.SetActive(false);
        row2.SetActive(false);
        row3.SetActive(false);
        row4.SetActive(false);
        row5.SetActive(true);
        buttonRow1.SetActive(false);
        buttonRow2.SetActive(false);
        buttonRow3.SetActive(false);
        buttonRow4.SetActive(false);
        buttonRow5.SetActive(true);

        buttonRow1.transform.DOKill();
        buttonRow2.transform.DOKill();
        buttonRow3.transform.DOKill();
        buttonRow4.transform.DOKill();
        buttonRow5.transform.DOKill();

        // Panel five grows to 1 while the other numbered panels shrink.
        row5.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
        row1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        row4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        buttonRow5.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).SetEase(Ease.OutBack);
        buttonRow1.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow2.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow3.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
        buttonRow4.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

        // Group five's button is disabled and the other numbered buttons enabled.
        button5.interactable = false;
        button1.interactable = true;
        button2.interactable = true;
        button3.interactable = true;
        button4.interactable = true;

        // Hides the secrets group under the same unlocked check as the other numbered methods.
        if (manager.GetUnlockedSecrets() == 1)
        {
            secretsRow.transform.DOKill();
            secretsRow.SetActive(false);
            secretsButtonRow.SetActive(false);
            secretsButtonRow.transform.DOKill();

            secretsRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            secretsButtonRow.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

            secretsButton.interactable = true;
        }
    }

    /// <summary>
    /// Returns the group code described on selectedRow, for example 4 after selectSecrets and 5
    /// after select4; a caller that reads it before Start or any select method runs gets 0.
    /// </summary>
    public int GetSelectedRow()
    {
        return selectedRow;
    }
}
