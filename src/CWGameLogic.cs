/*
 * Concrete Casino War logic that runs the base setup on Start and files each deck region in a
 * 16-slot array indexed by its deck position. A position outside 0 to 15 throws
 * IndexOutOfRangeException.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CWGameLogic : CasinoWarLogic
{
   
    // Use this for initialization
    void Start()
    {
        Init();
    }

    public void Init()
    {
        base.Init();

        dictDeckPositions = new Dictionary<int, CWDeckRegion>();

        
    }

    public override void OnDeckRegionCreated(CWDeckRegion deck)
    {
        if (DeckRegions == null)
        {
            DeckRegions = new CWDeckRegion[16];
        }

        DeckRegions[deck.DeckInfo.deckPos] = deck;
        Debug.Log("DeckRegions init of position " + deck.DeckInfo.deckPos);
    }
    

    // Update is called once per frame
    void Update()
    {
      
    }     
}
