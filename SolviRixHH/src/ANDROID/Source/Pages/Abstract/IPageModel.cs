namespace SolviRix.HH.ANDROID.Source.Pages.Abstract;

/// <summary>
/// Marks the app's pages and popups that build their content in Build().
/// </summary>
public interface IPageModel
{
}
