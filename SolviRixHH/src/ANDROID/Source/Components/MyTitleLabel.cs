/*
 * Makes a fixed-style header label: the given title in white 18-point text, centred both ways on
 * the app's header background colour, 40 units high, and placed at row 0, column 0 of the grid
 * that holds it.
 */
using SolviRix.HH.ANDROID.Resources.Styles;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Platform;
using SolviRix.HH.Core.Models.Responses;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Layouts;

namespace SolviRix.HH.ANDROID.Source.Components
{
    public class MyTitleLabel : Label
    {
        public MyTitleLabel(string Title) 
        {
           this.Row(0)
           .Column(0)
           .Text(Title)
           .BackgroundColor(AppColors.HeaderBackground)
           .TextColor(Colors.White)
           .HeightRequest(40)
           .FontSize(18)
           .HorizontalTextAlignment(TextAlignment.Center)
           .VerticalTextAlignment(TextAlignment.Center);
        }

    }
}
