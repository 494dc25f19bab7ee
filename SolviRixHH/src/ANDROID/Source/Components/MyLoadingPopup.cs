/*
 * A loading popup that shows a spinning activity indicator above the text 'Yükleniyor..' inside a
 * 150-unit rounded box. The constructor only sets up hot reload. Build sets the background and the
 * content, so Build has to run before the popup shows anything.
 */
using SolviRix.HH.ANDROID.Source.Pages;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls.Shapes;
using Mopups.Pages;

using static FmgLib.MauiMarkup.FmgLibMauiMarkup;

namespace SolviRix.HH.ANDROID.Source.Components;

public class MyLoadingPopup : PopupPage, IFmgLibHotReload, IPageModel
{
    public MyLoadingPopup()
    {
        this.InitializeHotReload();
    }
    public void Build()
    {
        // Taps on the background do not close the popup, so it stays open until code removes it.
        CloseWhenBackgroundIsClicked = false;
        this.BackgroundColor(Microsoft.Maui.Graphics.Color.FromHex("#4DFFFFFF"));


        // The box is 150 by 150 with a one-unit grey border and a 10-unit corner radius. Its label
        // colour follows the system theme: black in light mode, white in dark mode.
        var border = new Border()
            .BackgroundColor(Microsoft.Maui.Graphics.Color.FromHex("CCCCCCCC"))
            .Stroke(Colors.Gray)
            .StrokeThickness(1)
            .StrokeShape(new RoundRectangle
            {
                CornerRadius = new CornerRadius(10, 10, 10, 10)
            })
            .WidthRequest(150)
            .HeightRequest(150)
            .Content(new VerticalStackLayout()
                            .FillHorizontal()
                            .FillVertical()
                            .HorizontalOptions(LayoutOptions.Center)
                            .VerticalOptions(LayoutOptions.Center)
                            .Children(
                                new ActivityIndicator()
                                    .IsEnabled(true)
                                    .IsRunning(true)
                                    .IsVisible(true),
                                new Label()
                                .Text("Yükleniyor..")
                                 .TextColor(e => { return e.OnLight(Colors.Black).OnDark(Colors.White); })
                                    .VerticalOptions(LayoutOptions.Center)
                            ));


        Content = border;
    }
}
