using UnityEngine;

namespace TwoOfAKindGame
{
    public class TOKGameController : MonoBehaviour
    {
        public TOKLoadLevel levelLoader;

        /// <summary>
        /// Called by PromotionSpawner once the interstitial is over, shown or not, so the game goes
        /// on to the level that levelLoader names.
        /// </summary>
        public void InterstitialPromotionCompleted()
        {
            levelLoader.LoadLevel();
        }
    }
}
