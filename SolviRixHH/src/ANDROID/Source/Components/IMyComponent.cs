namespace SolviRix.HH.ANDROID.Source.Components;

/// <summary>
/// Marks the app's own input controls (MyEntry, MyBorderedEntry), e.g. as the entry an alert gives
/// the focus back to.
/// </summary>
public interface IMyComponent
{
}
