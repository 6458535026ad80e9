/*
 * Runs a bonus slot reel that scrolls to a chosen final slot. SetBonusValue must come before
 * ActivateBonus(true), which rebuilds the reel as 20 slots stacked 100 units apart, random icons
 * below and the sprite named by bonusValue at the top. BonusSpin starts the scroll, and Update
 * moves the reel down with rising speed toward the top slot. On arrival StopReel waits 2 seconds,
 * tells the game logic to set the win and returns the reel to its saved position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class WheelOfRichesBonusLogic : MonoBehaviour
{
    public Button btnBonus;
    public GameObject slotMachine;
    public Transform reel;
    public GameObject pfSlot;
    public Image screenText;
    public Image multiplierText;
    public Sprite[] multiplierSprites;
    private GameObject[] Slots = new GameObject[20];

    private float offset = 100.0f;
    private float spinSpeed = 1000.0f;
    private float curSpinSpeed = 500.0f;
    private float targetPosition;
    private float reboundAmount = 5.0f;
    private Vector3 previousPos;
    private WheelOfRichesLogic gameLogic;
    private bool spinning;
    private AudioSource audioSrc;
    private string bonusValue = string.Empty;

    void Start()
    {
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelOfRichesLogic>();
        audioSrc = GetComponent<AudioSource>();
        // (20 - 1) * 100 = -1900, the negative of the top slot's local height, so the reel scrolls
        // its whole length.
        targetPosition = (-1 * (Slots.Length - 1)) * offset; 
        previousPos = reel.transform.position;
    }

    void Update()
    {
        if (spinning)
        {
            if(!audioSrc.isPlaying){
                audioSrc.loop=true;
                audioSrc.Play();
            }

            // Moves curSpinSpeed a fraction of the way toward 1000 each frame; it starts from 500
            // on the first spin and from 0 after StopReel.
            curSpinSpeed = Mathf.Lerp(curSpinSpeed, spinSpeed, Time.deltaTime);

            reel.localPosition = new Vector3(reel.localPosition.x, Mathf.MoveTowards(reel.localPosition.y, targetPosition + reboundAmount, curSpinSpeed * Time.deltaTime), reel.localPosition.z);
            // MoveTowards never passes targetPosition + reboundAmount, so this is true on the
            // frame the reel stops 5 units short of the target.
            if (reel.localPosition.y <= targetPosition + reboundAmount)
            {
                // StopReel clears spinning before its first yield, so it is started once per spin.
                StartCoroutine(StopReel());
            }
        }
    }

    IEnumerator StopReel()
    {
            spinning = false;
            if(audioSrc.isPlaying){
                audioSrc.Stop();
            }
            curSpinSpeed = 0;
            yield return new WaitForSeconds(2.0f);
            gameLogic.SetWinAmount();
            // previousPos is a world position saved in Start and ActivateBonus, so the reel
            // returns to where it was when last activated.
            reel.transform.position = previousPos;
    }

    public void BonusSpin()
    {
        if (!spinning)
        {
            spinning = true;
            btnBonus.gameObject.SetActive(false);
        }
    }

    public void ActivateBonus(bool bEnabled)
    {
        btnBonus.gameObject.SetActive(bEnabled);
        slotMachine.SetActive(bEnabled);
        if (bEnabled == true)
        {
            GenerateNewReel();
        }
        previousPos = reel.transform.position;
    }

    private void GenerateNewReel()
    {
        RemovePreviousReel();
        if (Slots.Length > 0)
        {
            for (int i = 0; i < Slots.Length; i++)
            {
                GameObject g = Instantiate(pfSlot, Vector3.zero, Quaternion.identity);
                g.transform.SetParent(reel.transform);
                g.transform.localScale = Vector3.one;
                g.name = "Slot " + i.ToString();
                g.transform.localPosition = new Vector3(reel.transform.localPosition.x, i * offset, reel.transform.localPosition.z);
                Image img = g.GetComponentInChildren<Image>();
                // The last slot gets the sprite whose name equals bonusValue; with no match it
                // keeps the prefab's sprite.
                if (i == Slots.Length - 1)
                {
                    for (int j = 0; j < multiplierSprites.Length; j++)
                    {
                        if (multiplierSprites[j].name == bonusValue)
                        {
                            img.sprite = multiplierSprites[j];
                        }
                    }
                }
                else
                {
                    img.sprite = GetRandomSlotIcon();
                }
            
            }
        }
    }
    private Sprite GetRandomSlotIcon()
    {
        // The integer Range excludes 7, giving indexes 0 to 6, so multiplierSprites needs at least
        // 7 entries.
        int index = Random.Range(0, 7);

        return multiplierSprites[index];
    }

    private void RemovePreviousReel()
    {
        Image[] imgs = reel.GetComponentsInChildren<Image>();
        for (int i = 0; i < imgs.Length; i++)
        {
            // Destroy takes effect at the end of the frame, so the old slots still exist while
            // GenerateNewReel adds the new ones.
            Destroy(imgs[i].transform.parent.gameObject);
        }
    }

    public void SetBonusValue(string bonus)
    {
        bonusValue = bonus;
    }

}
