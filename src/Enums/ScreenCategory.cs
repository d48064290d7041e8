namespace AngryChef.Enums
{
    /// <summary>
    /// One member for each screen that builds a ResourcesHelper, which parses the screen's type
    /// name into this type; a screen with no member here cannot be made.
    /// </summary>
    public enum ScreenCategory
    {
        SplashScreen,
        MenuScreen,
        LoadingScreen,
        PlayScreen,
        PauseScreen,
        SaveMeScreen,
        FinishScreen,
        GetShieldScreen,
        HelpScreen,
        SettingScreen,
        RatingScreen,
        QuitScreen,
        FullADScreen
    }
}
