namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// First member, so default(Gender) is Unknown.
        /// </summary>
        Unknown, // Gender is unknown.
        Male, // Gender is male.
        Female // Gender is female.
    }
}
