using CommunityToolkit.Mvvm.ComponentModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.General;

/// <summary>
/// The question the yes/no popup shows; the answer goes back through the popup's completion source.
/// </summary>
public partial class MyConfirmationPopup_VM : ObservableObject
{
    [ObservableProperty]
    public string message;

    public MyConfirmationPopup_VM(string Message)
    {
        this.Message = Message;
    }
}
