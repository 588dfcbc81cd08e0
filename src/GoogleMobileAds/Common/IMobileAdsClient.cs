namespace GoogleMobileAds.Common
{
    // Describes the client interface for interacting with platform specific MobileAdsClient.
    public interface IMobileAdsClient
    {
        // Initialize the MobileAdsClient instance to be used for this ApplicationID.
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        /// <summary>
        /// Muting is its own call next to SetApplicationVolume, so each can be set separately.
        /// </summary>
        void SetApplicationMuted(bool muted);

        // Sets the |pause| behavior when the application moves to the background. Only for iOS.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
