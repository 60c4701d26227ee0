using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the gallery's cards in id order and the one of them that is shown.
/// </summary>
public class CardDeckInterface : MonoBehaviour
{
    private List<Card> cards = new List<Card>();
    private int currentIndex;

    public void LoadCards(List<Card> newCards)
    {
        cards = new List<Card>(newCards);
        cards.Sort();
        currentIndex = 0;
    }

    /// <summary>
    /// Makes the card with this id current, or the last card when none has it.
    /// </summary>
    public void SetCurrentId(int id)
    {
        currentIndex = cards.FindIndex(card => card.id == id);
        if (currentIndex < 0)
        {
            currentIndex = cards.Count - 1;
        }
    }

    public Card GetCurrentCard()
    {
        if (cards.Count == 0)
        {
            return null;
        }
        return cards[currentIndex];
    }

    public void DisplayPreviousCard()
    {
        if (currentIndex > 0)
        {
            currentIndex--;
        }
    }

    public void DisplayNextCard()
    {
        if (currentIndex < cards.Count - 1)
        {
            currentIndex++;
        }
    }
}
