/*
 * A one-row grid holding two equal-width buttons, OK on the left and Cancel on the right. Each
 * button takes a font icon and a colour from the app's tables and is bound to the command passed
 * in.
 */
using SolviRix.HH.ANDROID.Resources.Styles;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Graphics;

using static FmgLib.MauiMarkup.FmgLibMauiMarkup;

namespace SolviRix.HH.ANDROID.Source.Components;

public class MyOkCancelPanel : Grid
{
    /// <summary>
    /// Tapping a button runs its command, and binding the command also lets that command's
    /// CanExecute state enable or disable the button.
    /// </summary>
    public MyOkCancelPanel(string OkText, string CancelText, IRelayCommand OkCommand, IRelayCommand CancelCommand)
    {
        this
            .RowDefinitions(e =>
            {
                e.Star(1, 1);
            })
            .ColumnDefinitions(e =>
            {
                // Two equal star columns split the width in half, and Spacing(20) keeps the
                // buttons apart. The margin leaves 10 units on the left, right and bottom and none
                // on top.
                e.Star(1, 1);
                e.Star(1, 1);
            })
            .Margin(10, 0, 10, 10)
            .Spacing(20)
            .FillVertical()
            .Children(
                new Button()
                    .Column(0)
                    .Text(OkText)
                    .FontSize(16)
                    .TextColor(Colors.White)
                    .FillVertical()
                    .ImageSource(new FontImageSource() { FontFamily = "FAS", Glyph = AppIcons.btnOk })
                    .BackgroundColor(AppColors.BtnOk)
                    .HorizontalOptions(LayoutOptions.FillAndExpand)
                    .Command(OkCommand),
                new Button()
                    .Column(1)
                    .Text(CancelText)
                    .FontSize(16)
                    .TextColor(Colors.White)
                    .FillVertical()
                    .ImageSource(new FontImageSource() { FontFamily = "FAS", Glyph = AppIcons.btnCancel })
                    .BackgroundColor(AppColors.BtnCancel)
                    .HorizontalOptions(LayoutOptions.FillAndExpand)
                    .Command(CancelCommand)
            );
    }
}
