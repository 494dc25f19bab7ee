/*
 * Shows a modal alert popup with a title, a message and one button, and signals the caller through
 * a shared TaskCompletionSource when the button is pressed. The constructor stores the inputs,
 * ignores background taps and disables the current Shell page. Build must run next to create the
 * visible content, since nothing is placed in Content before it. Pressing the button pops the
 * popup, completes the task with true, re-enables the Shell page and, if an entry was given,
 * focuses that entry.
 */
using SolviRix.HH.ANDROID.Source.Pages;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls.Shapes;
using Mopups.Interfaces;
using Mopups.Pages;

using static FmgLib.MauiMarkup.FmgLibMauiMarkup;

namespace SolviRix.HH.ANDROID.Source.Components;

public class MyDisplayAlert : PopupPage, IFmgLibHotReload, IPageModel
{
    IPopupNavigation popupService;
    TaskCompletionSource<bool> isComplete;
    string title;
    string message;
    string btnText;
    MyEntry focusEntry;

    public Button okBtn;

    /// <summary>
    /// focusEntry is cast to MyEntry, so null is accepted but any other IMyComponent type throws
    /// InvalidCastException here. The completion source is passed by ref, but only its reference is
    /// stored, so the caller awaits the same object that the button later completes.
    /// </summary>
    public MyDisplayAlert(string title, string message, string btnText, IPopupNavigation popupService, IMyComponent focusEntry, ref TaskCompletionSource<bool> isComplete)
    {
        this.popupService = popupService;
        this.title = title;
        this.message = message;
        this.btnText = btnText;
        this.isComplete = isComplete;
        this.focusEntry = (MyEntry)(focusEntry);

        this
            .InitializeHotReload()
            .DisableLayout(true)
            ;

        CloseWhenBackgroundIsClicked = false;
        this.BackgroundColor(AppColors.PopupBackground);
        // The page underneath stays disabled until the button handler re-enables it, so taps reach
        // the alert and not the page beneath it.
        Shell.Current.CurrentPage.IsEnabled(false);
    }
    public async void Build()
    {

        var basePage = new MyBasePage();
        // The width is 90 in basePage's GetWSize units. The height is fixed at 220.
        var border = new Border()
                    .HeightRequest(220)
                    .WidthRequest(basePage.GetWSize(90))
                    .StrokeShape(new RoundRectangle()
                    {
                        CornerRadius = new CornerRadius(6, 6, 6, 6),
                    })
                    .BackgroundColor(Colors.White);


        // Three equal star rows hold the title, the message and the button. They split the
        // border's 220-unit height, less the 10-unit margin on each side, into about 66.7 units
        // per row.
        var layout = new Grid()
                            .Margin(10)
                            .RowDefinitions(e =>
                            {
                                e.Star(1, 1);
                                e.Star(1, 1);
                                e.Star(1, 1);
                            })
                            .ColumnDefinitions(e =>
                            {
                                e.Star(1, 1);
                            })
                            .ColumnSpacing(10)
                            .Children(

                                new MyLabel("Header")
                                    .Row(0)
                                    .Column(0)
                                    .FontSize(20)
                                    .Text(title)
                                    .TextColor(Colors.Blue)
                                    .HorizontalOptions(LayoutOptions.Center),

                                new MyLabel("Message")
                                    .Row(1)
                                    .Column(0)
                                    .FontSize(16)
                                    .HorizontalOptions(LayoutOptions.Center)
                                    .Text(message),

                                this.okBtn = new Button()
                                    .Row(2)
                                    .Column(0)
                                    .BorderWidth(0)
                                    .HeightRequest(40)
                                    .WidthRequest(60)
                                    .Text(btnText)
                                    .HorizontalOptions(LayoutOptions.End)
                                    .OnClicked(async (e, args) => {
                                        // Disabling the popup first ignores a second tap before it
                                        // has closed. The popup is removed next, so the awaiting
                                        // caller resumes with it already gone.
                                        IsEnabled = false;
                                        await popupService.PopAsync();
                                        // SetResult throws if the task has already completed, so
                                        // each MyDisplayAlert instance needs a fresh
                                        // TaskCompletionSource.
                                        isComplete.SetResult(true);
                                        Shell.Current.CurrentPage.IsEnabled(true);
                                        if (focusEntry is not null)
                                            focusEntry.Focus();
                                    })
                            );


        border.Content = layout;
        Content = border;

        // The page is focused first and the button second, which leaves the OK button as the
        // focused control when the alert appears.
        Focus();
        okBtn.Focus();



    }


}
