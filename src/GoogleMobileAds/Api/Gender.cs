namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum Gender used in setting targeting information.
    /// </summary>
    public enum Gender
    {
        // Unknown gender.
        Unknown,

        // Male gender.
        Male,

        // Female gender.
        Female
    }
}
