using System.Collections.Generic;
using UnityEngine;

public class PlayerOwned : MonoBehaviour
{
    public List<OwnedItem> ownedItemsList = new List<OwnedItem>(); //has mastery info about the champs the player owns.
}
