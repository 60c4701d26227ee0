// Does the Unity player's part for the gallery scene: builds it as the editor would set it, sends
// Start and Update, and turns each word read from standard input into a button click.
using System;
using TwoOfAKindGame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The gallery scene: its GameObject with GalleryManager and what the inspector hands it, and a
    /// TOKGameController that goes on to the "Gallery" level after an interstitial.
    /// </summary>
    public static GalleryManager BuildScene(bool paid, bool realAds, out TOKGameController gameController)
    {
        GameObject scene = new GameObject();
        scene.name = "Gallery";
        GalleryManager gallery = scene.AddComponent<GalleryManager>();
        gallery.numberOfGirlCards = 10;
        gallery.cardDeck = scene.AddComponent<CardDeckInterface>();
        gallery.txtMission = scene.AddComponent<Text>();
        gallery.levelLoader = scene.AddComponent<TOKLoadLevel>();
        gallery.levelLoader.levelName = "Game";

        PromotionSpawner promotionSpawner = scene.AddComponent<PromotionSpawner>();
        promotionSpawner.allPromotionsDisabled = paid;
        promotionSpawner.isTestMode = !realAds;

        GameObject controller = new GameObject();
        gameController = controller.AddComponent<TOKGameController>();
        gameController.levelLoader = controller.AddComponent<TOKLoadLevel>();
        gameController.levelLoader.levelName = "Gallery";
        return gallery;
    }

    public static void Main(string[] args)
    {
        TOKGameController gameController;
        GalleryManager gallery = BuildScene(Array.IndexOf(args, "--paid") >= 0,
            Array.IndexOf(args, "--real-ads") >= 0, out gameController);
        PromotionSpawner promotionSpawner = gallery.GetComponent<PromotionSpawner>();
        bool quitting = false;
        Application.quitting += () => quitting = true;

        SceneManager.LoadScene(gallery.name);
        gallery.gameObject.SendMessage("Start");
        while (!quitting)
        {
            gallery.gameObject.SendMessage("Update");
            Card card = gallery.cardDeck.GetCurrentCard();
            Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] " + card.name
                + (card.isCardUnlocked ? " unlocked: " : " locked: ") + gallery.txtMission.text);

            switch (Console.ReadLine())
            {
                case "previous": gallery.OnClickedBtnPrevious(); break;
                case "next": gallery.OnClickedBtnNext(); break;
                case "play": gallery.OnClickedBtnPlay(); break;
                case "exit":
                case null: gallery.OnClickedBtnExit(); break;
                case "banner": promotionSpawner.DisplayBanner(); break;
                case "hidebanner": promotionSpawner.HideBanner(); break;
                case "loadinterstitial": promotionSpawner.InitializeInterstitial(); break;
                case "interstitial": promotionSpawner.DisplayInterstitial(gameController); break;
            }
        }
    }
}
