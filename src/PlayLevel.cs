/*
 * Drives one button on a level-select screen. Hovering selects it through the canvas's SaveGame
 * and punches the level model's rotation, and a tortoise marker turns white once the manager's
 * tortoise list holds pippinNumber. Pressing the button starts the next level through SaveGame,
 * but the level flagged finalFreeTrailLevel first checks entitlements with the payments API.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using Trail;

public class PlayLevel : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;
    [SerializeField]
    private GameObject canvas;
    [SerializeField]
    private GameObject tortoiseTarget;
    [SerializeField]
    private string levelName;
    [SerializeField]
    private GameObject level;
    [SerializeField]
    private int row;
    [SerializeField]
    private int pippinNumber;
    /// <summary>
    /// Hover-punch cooldown in seconds, counted down in FixedUpdate, where Time.deltaTime gives the
    /// fixed step.
    /// </summary>
    private float selectedTimer;
    private bool hovered;
    public bool scaled;
    [SerializeField]
    private bool finalFreeTrailLevel;

    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }
    
    void FixedUpdate()
    {
        if(selectedTimer >= 0)
        {
            selectedTimer -= Time.deltaTime;
        }
    }

    private void Update()
    {
        if(manager.GetTortoises().Contains(pippinNumber))
        {
            tortoiseTarget.GetComponent<Image>().color = Color.white;
        }
    }

    public void PlayThisLevel()
    {
        // Normal levels are ignored while SaveGame reports a launch in progress; the final level
        // skips that check and goes to CheckPayment.
        if(!finalFreeTrailLevel && !canvas.GetComponent<SaveGame>().GetLaunchingLevel())
        {
            canvas.GetComponent<SaveGame>().ButtonNextLevel();
        }
        if(finalFreeTrailLevel)
        {
            CheckPayment();
            Debug.Log("Payment Called");
        }
    }

    public string GetLevelName()
    {
        return levelName;
    }

    void OnMouseOver()
    {
        if(!canvas.GetComponent<SaveGame>().GetLaunchingLevel())
        {
            canvas.GetComponent<SaveGame>().SetSelectedButton(gameObject);
            canvas.GetComponent<SaveGame>().SetSelectedLevel();

            // Selection updates every frame the cursor is over the button, but the punch plays
            // once per hover, only after the 0.35 s cooldown and only on an interactable button.
            if (selectedTimer <= 0 && !hovered && gameObject.GetComponent<Button>().interactable)
            {
                level.transform.DOPunchRotation(new Vector3(0,10,0), 0.3f, 10, 90);
                selectedTimer = 0.35f;
                hovered = true;
            }
        }  
    }

    void OnMouseExit()
    {
       hovered = false;
    }

    private void CheckPayment()
    {
        // Callbacks arrive asynchronously. Any failed result exits the game, and an owned
        // entitlement matching productID opens the level. Otherwise a payment is requested, and
        // the level opens only if the granted entitlement matches.
        PaymentsKit.GetEntitlements((Result result, PaymentsKit.Entitlement[] entitlements) => 
        {
            // handle error
            if (result != Result.Success)
            {
                canvas.GetComponent<SaveGame>().ExitGame();
                return;
            }

            var productID = UUID.FromString("00000000-0000-0000-0000-000000000000");

            foreach (var entitlement in entitlements)
            {
                if (entitlement.EntitlementID == productID)
                {
                    canvas.GetComponent<SaveGame>().ButtonNextLevel();
                    return;
                }
            }

            PaymentsKit.RequestPayment(productID, (Result res, UUID orderID, UUID entitlementID) =>
            {
                // handle error
                if (res != Result.Success)
                {
                    canvas.GetComponent<SaveGame>().ExitGame();
                    return;
                }

                // A successful payment for a different entitlement leaves the player on the
                // selection screen.
                if (entitlementID == productID)
                {
                    canvas.GetComponent<SaveGame>().ButtonNextLevel();
                }
            });
        });
    }
}
