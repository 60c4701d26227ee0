/*
 * Builds the card gallery at scene start and handles its buttons. Start reads the last unlocked
 * card index N from DataManager. It creates unlocked cards 1 to N, plus one locked card N+1 if the
 * deck is still short of numberOfGirlCards. It hands the cards to cardDeck and makes N+1 current.
 * Update rewrites the mission text from the current card's id, and the play button saves that id
 * before the level loader runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TwoOfAKindGame;

public class GalleryManager : MonoBehaviour
{
    [Tooltip("Total number of cards excluding joker")]
    public int numberOfGirlCards;
    public TOKLoadLevel levelLoader;
    private int lastSwipedCard = -1;
    public CardDeckInterface cardDeck;
    public Text txtMission;

    void Start()
    {
        // Runs before the index is read, so the index below reflects any first-install reset.
        DataManager.ResetDeviceDataIfFirstInstall();
        List<Card> cards = new List<Card>();
        int lastCardIndex = DataManager.GetLastUnlockedCardIndex();
        
        print("Gallery Manager started. Last Unlocked Card Index : " + lastCardIndex);
        
        // Ids start at 1: with N = 3 this creates Card1 to Card3 unlocked, and with N = 0 it
        // creates none.
        for (int i = 1; i < lastCardIndex + 1; i++)
        {
            cards.Add(CreateCard(i, true));
        }

        // With N = 3 and numberOfGirlCards = 10, a locked Card4 is appended and made current; once
        // N reaches numberOfGirlCards no locked card is added.
        if (cards.Count < numberOfGirlCards)
        {
            cards.Add(CreateCard(lastCardIndex + 1, false));
        }

        cardDeck.LoadCards(cards);
        cardDeck.SetCurrentId(lastCardIndex + 1);
    }

    private bool IsCardChanged()
    {
        Card card = cardDeck.GetCurrentCard();
        // Counts as a change whenever the current id differs from lastSwipedCard, which starts at
        // -1; a null current card never counts.
        if (card != null && lastSwipedCard != card.id)
        {
            return true;
        }
        return false;
    }

    private void Update()
    {
        if (IsCardChanged())
        {
            int currentLevelToUnlock = cardDeck.GetCurrentCard().id;
            // Singular wording for id 1; any other id n reads "Match n pairs".
            if (currentLevelToUnlock == 1) {
                txtMission.text = "Match 1 pair";
            }
            else {

                txtMission.text = "Match " + currentLevelToUnlock + " pairs";
            }
        }
    }

    private Card CreateCard(int index, bool isCardUnlocked)
    {
        GameObject card = new GameObject();
        card.name = "Card" + index;
        card.transform.position = new Vector3(0, 0, 0);

        card.AddComponent<BoxCollider2D>();
        Card cardScript = card.AddComponent<Card>();
        cardScript.tooltipMessage = index.ToString();
        cardScript.id = index;
        cardScript.isCardUnlocked = isCardUnlocked;

        GameObject imageLayer = new GameObject();
        imageLayer.name = "imageLayer";
        imageLayer.transform.parent = card.transform;
        imageLayer.transform.Rotate(new Vector3(0, 180, 0));
        SpriteRenderer spriteImageLayer = imageLayer.AddComponent<SpriteRenderer>();

        string imageResourcePrefix = DataManager.GetCardImagesResourcePrefix();
        // Pads the number to three digits after the prefix: 7 gives prefix007, 12 gives prefix012.
        if (index < 10) {
            imageResourcePrefix = imageResourcePrefix + "00" + index;
        }
        else
        {
            imageResourcePrefix = imageResourcePrefix + "0"  + index;
        }
        spriteImageLayer.sprite = Resources.Load<Sprite>(imageResourcePrefix);

        if (isCardUnlocked)
        {
            GameObject frameLayer = new GameObject();
            frameLayer.name = "frameLayer";
            frameLayer.transform.Rotate(new Vector3(0, 180, 0));
            // The position is set before parenting, but the card sits at the origin, so the frame
            // ends at z 0.015 and the lock at z 0.01, with the image at 0.
            frameLayer.transform.position = new Vector3(0, 0, 0.015f);
            frameLayer.transform.parent = card.transform;
            SpriteRenderer spriteFrameLayer = frameLayer.AddComponent<SpriteRenderer>();
            spriteFrameLayer.sprite = Resources.Load<Sprite>("cardFrame");
        }
        else
        {
            GameObject lockLayer = new GameObject();
            lockLayer.name = "lockLayer";
            lockLayer.transform.Rotate(new Vector3(0, 180, 0));
            lockLayer.transform.position = new Vector3(0, 0, 0.01f);
            lockLayer.transform.parent = card.transform;
            SpriteRenderer spriteLockLayer = lockLayer.AddComponent<SpriteRenderer>();
            spriteLockLayer.sprite = Resources.Load<Sprite>("lockedMask");

            Color customLockColor = Color.white;
            // An alpha of 240 out of 255 leaves the lock mask slightly see-through over the image.
            customLockColor.a = 240f/255f;
            spriteLockLayer.color = customLockColor;
        }

        return card.GetComponent<Card>();
    }

    public void OnClickedBtnPrevious()
    {
        cardDeck.DisplayPreviousCard();
    }

    public void OnClickedBtnNext()
    {
        cardDeck.DisplayNextCard();
    }

    public void OnClickedBtnExit()
    {
        Application.Quit();
    }

    public void OnClickedBtnPlay()
    {
        DataManager.SetSelectedCard(cardDeck.GetCurrentCard().id);
        levelLoader.LoadLevel();
    }
}
