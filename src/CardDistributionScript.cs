/*
 * Deals card objects in timed rounds, alternating between an upper and a lower row and sliding
 * each card to a numbered slot. Start reads the card prefab's size and the upper row's anchored
 * position, then precomputes the slot positions. Each round method starts the DistributeCards
 * coroutine with a cumulative card target (4, 12, 24, 40 or 50) and a delay, and the coroutine
 * deals with Next1 until totalCards reaches that target. totalCards and positionIndex carry over
 * between rounds, so each round picks up where the last one stopped.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public class CardDistributionScript : MonoBehaviour {

	public GameObject cardPrefab;
    public Transform upperTransform;
    public Transform lowerTransform;
    public float distributionSpeed;
    private int totalCards;
    private float cardWidth, cardHeight;
    /// <summary>
    /// Slot for the next card. It is advanced before every odd-numbered card, so each upper and
    /// lower pair share one slot, starting at slot 2.
    /// </summary>
    int positionIndex;
    private float delay;
    private Vector2 cardSize;
    private Vector2 cardPosition;

    Dictionary<int, Vector3> outBetCardPosition = new Dictionary<int, Vector3>();
    Dictionary<int, Vector3> inBetCardPosition = new Dictionary<int, Vector3>();

    Vector3 upperBasePosition;
    Vector3 lowerBasePosition;

    // Use this for initialization
    void Start ()
    {

        totalCards = 0;
        positionIndex = 1;
        cardWidth = cardPrefab.GetComponent<RectTransform>().rect.width;
        cardHeight = cardPrefab.GetComponent<RectTransform>().rect.height;
        cardPosition = upperTransform.GetComponent<RectTransform>().anchoredPosition;
        CardTweenPosition();
    }

    void CardTweenPosition()
    {
        float x = cardPosition.x - cardWidth;
        float y = cardPosition.y;

        // A round of 50 cards moves positionIndex up to 26, so slots 1 to 26 are made.
        for (int i = 1; i <= 26; i++)
        {
            outBetCardPosition.Add(i, new Vector2(x, cardPosition.y));
            // Example: with card width 100 and anchor x 0, the slots are x = -100, 0, 100 and so on.
            inBetCardPosition.Add(i, new Vector2(x, cardPosition.y)); x += cardWidth;
        }
    }
	
	// Update is called once per frame
	void Update () {

    }

    public void Next1()
    {
        GameObject card = Instantiate(cardPrefab, transform.position, Quaternion.identity);
        totalCards++;
        // Finds the highlight child by its exact name and hides it on each newly dealt card.
        Transform highlightSprite = card.GetComponent<RectTransform>().FindChild("HIghLightSprite");
        highlightSprite.gameObject.SetActive(false);
        // Odd counts go to the upper row and even counts to the lower row, so cards 1 and 2 take
        // the same slot in different rows.
        if (totalCards % 2 == 0)
        {
            card.transform.SetParent(lowerTransform.transform);
        }
        else
        {
            card.transform.SetParent(upperTransform.transform);
        }

        // Reset after reparenting because SetParent keeps the world transform, which can leave a
        // local scale other than one.
        card.GetComponent<RectTransform>().localScale = Vector3.one;
        // The target is in the new parent's local space, and TweenBegin moves localPosition toward
        // it.
        card.GetComponent<CardTweenScript>().TweenBegin(outBetCardPosition[positionIndex], distributionSpeed);

    }

    public void RoundFuntion()
    {
        delay = 0.5f;
        // RoundFuntion and RoundOneFuntion both deal up to the first 4 cards; calling either again
        // after that only logs.
        if (totalCards >= 4)
        {
            Debug.Log("Round one is over");
        }
        else
        {
            StartCoroutine(DistributeCards(4, delay));
        }
    }

    public void RoundOneFuntion()
    {
        delay = 0.5f;
        if (totalCards >= 4)
        {
            Debug.Log("Round one is over");
        }
        else
        {
            StartCoroutine(DistributeCards(4, delay));
        }
    }
    public void RoundTwoFuntion()
    {
        delay = 0.5f;

        if (totalCards >= 12)
        {
            Debug.Log("Round two is over");
        }
        else
        {
            StartCoroutine(DistributeCards(12, delay));
        }
    }

    public void RoundThreeFuntion()
    {
        // Later rounds deal faster, one card every 0.35 seconds instead of every 0.5.
        delay = 0.35f;
        if (totalCards >= 24)
        {
            Debug.Log("Round Three is over");
        }
        else
        {
            StartCoroutine(DistributeCards(24, delay));
        }
    }

    public void RoundFourFuntion()
    {
        delay = 0.35f;
        if (totalCards >= 40)
        {
            Debug.Log("Round Four is over");
        }
        else
        {
            StartCoroutine(DistributeCards(40, delay));
        }
    }

    public void RoundFiveFuntion()
    {
        delay = 0.35f;
        if (totalCards >= 50)
        {
            Debug.Log("Round Five is over");
        }
        else
        {
            StartCoroutine(DistributeCards(50, delay));
        }
    }

    IEnumerator DistributeCards(int maxCard, float t)
    {
        // Captures the rows' world positions, which SetBasePosition uses as the base it modifies
        // or restores.
        upperBasePosition = upperTransform.GetComponent<RectTransform>().position;
        lowerBasePosition = lowerTransform.GetComponent<RectTransform>().position;
        // The limit is checked against the live count, so two rounds running together stop at maxCard.
        while (totalCards < maxCard)
        {
            // Trace: at totalCards 0, positionIndex rises to 2 and card 1 goes up. At totalCards 1
            // the index stays, and card 2 goes down into slot 2. Card 3 then moves on to slot 3.
            if (totalCards % 2 == 0)
            {
                positionIndex++;
            }
            Next1();
            yield return new WaitForSeconds(t);
        }
    }

    void SetBasePosition()
    {
        float aspect = Camera.main.aspect;
        Vector3 upperBase = upperBasePosition;
        Vector3 lowerBase = lowerBasePosition;
        // Wider screens get a fixed x for both rows: 230 at an aspect of 1.7 and above, 180 from
        // 1.6, and 150 from 1.5. Narrower aspects put back the captured x.
        if (aspect >= 1.7f)
        {
            print("16:9");
            upperBase.x = lowerBase.x = 230;

            upperTransform.GetComponent<RectTransform>().position = upperBase;
            lowerTransform.GetComponent<RectTransform>().position = lowerBase;
        }
        else if (aspect >= 1.6f)
        {
            print("16:10");
            upperBase.x = lowerBase.x = 180;

            upperTransform.GetComponent<RectTransform>().position = upperBase;
            lowerTransform.GetComponent<RectTransform>().position = lowerBase;
        }
        else if (aspect >= 1.5f)
        {
            print("3:2");
            upperBase.x = lowerBase.x = 150;

            upperTransform.GetComponent<RectTransform>().position = upperBase;
            lowerTransform.GetComponent<RectTransform>().position = lowerBase;
        }
        else
        {
            print("Other");
            upperBase.x = lowerBase.x = upperBasePosition.x;
            upperTransform.GetComponent<RectTransform>().position = upperBase;
            lowerTransform.GetComponent<RectTransform>().position = lowerBase;
        }
    }
}
