// Stand-in for Mopups' PopupPage: a content page shown above the current page by MopupService.
using Microsoft.Maui.Controls;

namespace Mopups.Pages;

public class PopupPage : ContentPage
{
    public bool CloseWhenBackgroundIsClicked { get; set; } = true;
}
