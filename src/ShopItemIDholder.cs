/*
 * Holds a shop item's id and whether that item is a character.
 */
using UnityEngine;

public class ShopItemIDholder : MonoBehaviour {

	public int itemID;
	public bool isCharacter;
}
