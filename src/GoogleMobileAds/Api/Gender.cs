namespace GoogleMobileAds.Api
{
    /// Options for the gender targeting attribute.
    public enum Gender
    {
        // Gender is not set.
        Unknown = 0,

        // Gender targeting set to male.
        Male = 1,

        // Gender targeting set to female.
        Female = 2
    }
}
