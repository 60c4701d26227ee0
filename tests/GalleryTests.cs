/*
 * Drives the example's gallery scene under xUnit, checking which card and mission show for saved
 * progress, what Play and Exit hand off, and how interstitials and banners behave. StartGallery
 * writes progress to PlayerPrefs, builds the scene and sends Start. AssertCard sends Update before
 * it checks.
 */
using System.Linq;
using TwoOfAKindGame;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the tests run one at a time: the engine and ad stand-ins keep static state.
public class GalleryTests
{
    /// <summary>
    /// StartGallery fills this through BuildScene's out parameter. Its levelLoader names Gallery,
    /// so an active Gallery scene after DisplayInterstitial shows that the completion callback ran.
    /// </summary>
    private TOKGameController gameController;

    /// <summary>
    /// The example's scene over saved progress, after the engine's Start.
    /// </summary>
    private GalleryManager StartGallery(int version, int lastUnlockedCardIndex, bool paid = false, bool realAds = false)
    {
        // PlayerPrefs sits in static memory shared by all tests, so every test writes both keys
        // before Start runs.
        PlayerPrefs.SetInt("TalvibexVersion", version);
        PlayerPrefs.SetInt("lastUnlockedCardIndex", lastUnlockedCardIndex);
        GalleryManager gallery = Program.BuildScene(paid, realAds, out gameController);
        gallery.gameObject.SendMessage("Start");
        return gallery;
    }

    private static void AssertCard(GalleryManager gallery, string name, bool unlocked, string mission, params string[] layers)
    {
        gallery.gameObject.SendMessage("Update");
        Card card = gallery.cardDeck.GetCurrentCard();
        Assert.Equal(name, card.name);
        Assert.Equal(unlocked, card.isCardUnlocked);
        Assert.Equal(mission, gallery.txtMission.text);
        // Layers are compared in GetComponentsInChildren order: the card's own SpriteRenderers
        // first, then each child's, depth first, in the order the children were parented.
        Assert.Equal(layers, card.gameObject.GetComponentsInChildren<SpriteRenderer>().Select(layer => layer.sprite.name));
    }

    [Fact]
    public void SavedProgressShowsTheNextLockedCardAndThePreviousOnesUnlocked()
    {
        // With progress index 3, Cards 1 to 3 should be unlocked and Card4, the next one, should
        // show locked. Three Previous clicks reach Card1, and a fourth click stays there.
        GalleryManager gallery = StartGallery(2, 3);
        AssertCard(gallery, "Card4", false, "Match 4 pairs", "004", "lockedMask");

        gallery.OnClickedBtnPrevious();
        gallery.OnClickedBtnPrevious();
        gallery.OnClickedBtnPrevious();
        AssertCard(gallery, "Card1", true, "Match 1 pair", "001", "cardFrame");
        gallery.OnClickedBtnPrevious();
        AssertCard(gallery, "Card1", true, "Match 1 pair", "001", "cardFrame");
    }

    [Fact]
    public void AnotherStoredVersionResetsProgress()
    {
        // Version 1 differs from the 2 that the other tests store, so the stored index 5 is
        // expected to drop to 0.
        GalleryManager gallery = StartGallery(1, 5);
        Assert.Equal(0, PlayerPrefs.GetInt("lastUnlockedCardIndex", -1));
        AssertCard(gallery, "Card1", false, "Match 1 pair", "001", "lockedMask");
    }

    [Fact]
    public void EveryCardUnlockedEndsOnTheLastCard()
    {
        // Index 10 equals numberOfGirlCards from BuildScene, so every card is unlocked and Next
        // cannot move past Card10.
        GalleryManager gallery = StartGallery(2, 10);
        AssertCard(gallery, "Card10", true, "Match 10 pairs", "010", "cardFrame");
        gallery.OnClickedBtnNext();
        AssertCard(gallery, "Card10", true, "Match 10 pairs", "010", "cardFrame");
    }

    [Fact]
    public void PlaySavesTheSelectedCardAndLoadsTheGameAndExitQuits()
    {
        GalleryManager gallery = StartGallery(2, 3);
        gallery.OnClickedBtnPrevious();
        // One Previous from Card4 selects Card3, and Play is expected to record 3 and load Game,
        // the name on the gallery's levelLoader.
        gallery.OnClickedBtnPlay();
        Assert.Equal(3, DataManager.GetSelectedCard());
        Assert.Equal("Game", SceneManager.GetActiveScene().name);

        bool quitting = false;
        System.Action quit = () => quitting = true;
        Application.quitting += quit;
        // Only Application.Quit raises quitting, and it first writes PlayerPrefs to
        // PlayerPrefs.txt. Unsubscribing keeps this handler off the static event in later tests.
        gallery.OnClickedBtnExit();
        Application.quitting -= quit;
        Assert.True(quitting);
    }

    [Fact]
    public void InterstitialShowsOnceThenIsDroppedAndTheGameGoesOnBothTimes()
    {
        PromotionSpawner promotionSpawner = StartGallery(2, 3).GetComponent<PromotionSpawner>();
        Assert.True(promotionSpawner.GetComponent<InterstitialPromotion>().IsReady());

        // Loading Game first means that Gallery afterwards can only come from the controller's
        // callback.
        SceneManager.LoadScene("Game");
        promotionSpawner.DisplayInterstitial(gameController);
        Assert.Equal("Gallery", SceneManager.GetActiveScene().name);

        SceneManager.LoadScene("Game");
        promotionSpawner.DisplayInterstitial(gameController);
        Assert.Null(promotionSpawner.GetComponent<InterstitialPromotion>());
        Assert.Equal("Gallery", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void InterstitialThatFailsToLoadTellsNoOneUntilItIsDisplayed()
    {
        // With realAds the spawner leaves test mode. The scene is still Game after Start, so the
        // failed load called nothing, yet displaying the interstitial still moves on to Gallery.
        SceneManager.LoadScene("Game");
        PromotionSpawner promotionSpawner = StartGallery(2, 3, realAds: true).GetComponent<PromotionSpawner>();
        Assert.Equal("Game", SceneManager.GetActiveScene().name);

        promotionSpawner.DisplayInterstitial(gameController);
        Assert.Equal("Gallery", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BannerIsAddedAndRemovedUnlessPromotionsAreDisabled()
    {
        PromotionSpawner promotionSpawner = StartGallery(2, 3).GetComponent<PromotionSpawner>();
        promotionSpawner.DisplayBanner();
        Assert.NotNull(promotionSpawner.GetComponent<BannerPromotion>());
        promotionSpawner.HideBanner();
        Assert.Null(promotionSpawner.GetComponent<BannerPromotion>());

        // With paid set, allPromotionsDisabled is true, so neither call is expected to add a
        // promotion component.
        promotionSpawner = StartGallery(2, 3, paid: true).GetComponent<PromotionSpawner>();
        promotionSpawner.DisplayBanner();
        promotionSpawner.InitializeInterstitial();
        Assert.Null(promotionSpawner.GetComponent<BannerPromotion>());
        Assert.Null(promotionSpawner.GetComponent<InterstitialPromotion>());
    }
}
