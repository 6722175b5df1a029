/*
 * Requests interstitial ads for seven screen placements, alternating each placement between a
 * primary and an "Alternate" ad unit name on successive calls. CallInterstitialAd picks the
 * placement from the first substring that matches its argument. It passes the chosen name to
 * MelrovikAds.getInterestitial, records a label in PLaceToShow, and then flips that placement's
 * flag. All state is static, so every caller shares one alternation per placement, and each
 * placement keeps its own rhythm.
 */
using System;
using SelteMex;

public class AlternateAdCall
{

    /// <summary>
    /// Label of the most recent request. Its spellings differ from the names sent to MelrovikAds
    /// (for example "LEvelselect" versus "LevelSelection"), so compare against the exact literals
    /// here.
    /// </summary>
    public static string PLaceToShow = string.Empty;
    /// <summary>
    /// Each flag starts true, which means the next request for that placement uses the primary
    /// name; false selects the alternate name.
    /// </summary>
    public static bool MainMenu = true;
    public static bool LevelSelection = true;
    public static bool Gameplay = true;
    public static bool Pause = true;
    public static bool LevelSuccess = true;
    public static bool LevelFail = true;
    public static bool AdFail = true;
    /// <summary>
    /// Call main alternate ad 
    /// </summary>
    /// <param name="Adplace">Main Menu , Level select, Gameplay, Pause, Levelsuccess, Levelfail, Adfail</param>
    public static void CallInterstitialAd(string Adplace)
    {
        // Tests run in order and the first match wins. Matching is by case-sensitive substring, so
        // any argument containing "MainM" lands here. An argument matching none of the seven keys
        // requests nothing and changes no flag, and a null argument throws from Contains.
        if (Adplace.Contains("MainM"))
        {
            if (MainMenu)
            {
                PLaceToShow = "MainMenu";
                MelrovikAds.getInterestitial("MainMenu");
            }
            else
            {
                PLaceToShow = "AlternateMainMenu";
                MelrovikAds.getInterestitial("MainMenuAlternate");
            }
            // Flipping after the request gives MainMenu, MainMenuAlternate, MainMenu for three
            // calls in a row.
            MainMenu = !MainMenu;
        }
        else if (Adplace.Contains("LevelSelect"))
        {
            if (LevelSelection)
            {
                PLaceToShow = "LEvelselect";
                MelrovikAds.getInterestitial("LevelSelection");
                
            }
            else
            {
                PLaceToShow = "AlternateLevelselect";
                MelrovikAds.getInterestitial("LevelSelectionAlternate");
            }
            LevelSelection = !LevelSelection;
        }
        else if (Adplace.Contains("Gamepl"))
        {
            if (Gameplay)
            {
                PLaceToShow = "Gameplay";
                MelrovikAds.getInterestitial("Gameplay");

            }
            else
            {
                PLaceToShow = "AlternateGameplay";
                MelrovikAds.getInterestitial("GameplayAlternate");
            }
            Gameplay = !Gameplay;
        }
        else if (Adplace.Contains("Paus"))
        {
            if (Pause)
            {
                PLaceToShow = "Pause";
                MelrovikAds.getInterestitial("Pause");
            }
            else
            {
                PLaceToShow = "AlternatePause";
                MelrovikAds.getInterestitial("PauseAlternate");
            }
            Pause = !Pause;
        }
        else if (Adplace.Contains("LevelSucc"))
        {
            if (LevelSuccess)
            {
                PLaceToShow = "Levelsuccess";
                MelrovikAds.getInterestitial("LevelSuccess");
            }
            else
            {
                PLaceToShow = "alternateLevelsucc";
                MelrovikAds.getInterestitial("LevelSuccessAlternate");
            }
            LevelSuccess = !LevelSuccess;
        }
        else if (Adplace.Contains("LevelFai"))
        {
            if (LevelFail)
            {
                PLaceToShow = "levelFail";
                MelrovikAds.getInterestitial("LevelFail");
            }
            else
            {
                PLaceToShow = "alternateLevelfail";
                MelrovikAds.getInterestitial("LevelFailAlternate");
            }
            LevelFail = !LevelFail;
        }
        else if (Adplace.Contains("AdFai"))
        {
            if (AdFail)
            {
                PLaceToShow = "adfail";
                MelrovikAds.getInterestitial("AdFail");
            }
            else
            {
                PLaceToShow = "alternateadfail";
                MelrovikAds.getInterestitial("AdFailAlternate");
            }
            AdFail = !AdFail;
        }
    }
    
}
