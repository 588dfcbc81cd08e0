using UnityEngine;

/// <summary>
/// Ads state for the whole app session, kept across scenes because it is static: whether the ads
/// SDK has been initialised, and whether an ad was shown.
/// </summary>
public static class globalAdsStatus
{
    static bool AdApp_Status = false;
    public static bool isAdWasShown = false;

    public static bool GetAdApp_Status()
    {
        return AdApp_Status;
    }

    public static void Set_AdApp_Initialized()
    {
        AdApp_Status = true;
    }

    /// <summary>
    /// The next scene with ads initialises the SDK again.
    /// </summary>
    public static void Set_AdApp_UNInitialized()
    {
        AdApp_Status = false;
    }

    public static void Set_AdApp_InitFail()
    {
        AdApp_Status = false;
    }
}
