/*
 * Stores card unlock progress and the selected card in PlayerPrefs, and clears unlock progress
 * whenever the stored version differs from the one set in code.
 */
using UnityEngine;

public static class DataManager
{

    static string cardImagesResourcePrefix = "Girls/";

    public static void ResetDeviceDataIfFirstInstall()
    {
        int currentVersion = 2;

        int pastVersion = PlayerPrefs.GetInt ("TalvibexVersion", -1);

        // Any stored version other than currentVersion, including the -1 default on first install,
        // resets unlock progress; raising currentVersion forces another reset.
        if (pastVersion != currentVersion)
        {
            // reset progress
            PlayerPrefs.SetInt ("lastUnlockedCardIndex", 0);

            // overwrite version
            PlayerPrefs.SetInt("TalvibexVersion", currentVersion);
        }

    }

    public static string GetCardImagesResourcePrefix()
    {
        return cardImagesResourcePrefix;
    }

    public static int GetLastUnlockedCardIndex()
    {
        // An absent key reads as 1, while the version reset writes 0, so the two states differ.
        return PlayerPrefs.GetInt ("lastUnlockedCardIndex", 1);
    }

    public static void SetLastUnlockedCardIndex( int index )
    {
        PlayerPrefs.SetInt ("lastUnlockedCardIndex", index);
        // Save writes to disk at once, whereas the reset path leaves that to PlayerPrefs' own
        // saving.
        PlayerPrefs.Save ();
    }

    public static int GetSelectedCard()
    {
        // With no selection ever stored, card index 1 is returned.
        return PlayerPrefs.GetInt ("selectedCard", 1);
    }

    public static void SetSelectedCard( int index )
    {
        PlayerPrefs.SetInt ("selectedCard", index);
        PlayerPrefs.Save ();
    }
}
