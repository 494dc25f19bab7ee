/*
 * Publishes the AppColors colours as one shared resource dictionary, keyed by name, so styles and
 * pages can look them up as resources.
 */
namespace SolviRix.HH.ANDROID;

/// <summary>
/// The app's resource dictionary: the AppColors colours under their names.
/// </summary>
public static class AppStyles
{
    /// <summary>
    /// Built once, when the type is first used. Only these eleven keys exist, and each key must be
    /// spelled exactly as here to be found.
    /// </summary>
    public static readonly ResourceDictionary Default = new()
    {
        { "Primary", AppColors.Primary },
        { "Secondary", AppColors.Secondary },
        { "Tertiary", AppColors.Tertiary },
        { "Gray100", AppColors.Gray100 },
        { "Gray200", AppColors.Gray200 },
        { "Gray300", AppColors.Gray300 },
        { "Gray400", AppColors.Gray400 },
        { "Gray500", AppColors.Gray500 },
        { "Gray600", AppColors.Gray600 },
        { "Gray900", AppColors.Gray900 },
        { "Gray950", AppColors.Gray950 },
    };
}
