/*
 * Unity component holding a card's id, unlock flag and tooltip, sorted by ascending id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Card : MonoBehaviour, IComparable
{
	[HideInInspector]
	public int id;

	public bool isCardUnlocked;

	public string tooltipMessage = "this is a tooltip message";

	int IComparable.CompareTo(object obj)
	{
		Card otherCard = obj as Card;
		// Null or non-Card arguments compare as equal instead of throwing.
		if (otherCard != null)
            return  this.id.CompareTo( otherCard.id );
		else
			return 0;
	}
}
