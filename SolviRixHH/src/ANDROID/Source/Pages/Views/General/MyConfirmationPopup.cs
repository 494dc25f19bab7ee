/*
 * Asks a yes/no question in a popup and reports the answer through a TaskCompletionSource<bool>
 * that the caller supplies and awaits. Tamam closes the popup and sets true, and Vazgeç closes it
 * and sets false. Each button sets the result only after the pop has finished. A background tap
 * does not close it.
 */
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.General;
using Mopups.Interfaces;
using SolviRix.HH.ANDROID.Resources.Styles;
using FmgLib.MauiMarkup;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using Microsoft.Maui.Layouts;
using System;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.General;

public class MyConfirmationPopup : Mopups.Pages.PopupPage, IFmgLibHotReload, IPageModel
{
	private MyConfirmationPopup_VM viewModel;
	private IPopupNavigation popupService;
    /// <summary>
    /// Shared with the caller, and completed by whichever button is pressed first.
    /// </summary>
    private TaskCompletionSource<bool> isComplete;
    public MyConfirmationPopup(MyConfirmationPopup_VM viewModel, IPopupNavigation popupService, TaskCompletionSource<bool> isComplete)
    {
        this.viewModel = viewModel;
        this.BindingContext(viewModel);
        this.popupService = popupService;
        this.isComplete = isComplete;
        this.InitializeHotReload();
        this.CloseWhenBackgroundIsClicked = false;
        this.BackgroundColor(AppColors.PopupBackground);
    }

    public async void Build()
    {
        // A two-by-two grid: the message spans both columns of the top row, and the two buttons
        // share the bottom row.
        this.Content = new Frame()
            .HeightRequest(250)
            .WidthRequest(400)
            .BackgroundColor(Colors.White)
            .Content(
            new Grid()
                .ColumnSpacing(10)
                .RowDefinitions((e) => e.Star(1).Star(1))
                .ColumnDefinitions((e) => e.Star(1).Star(1))
                .Children(
                new MyLabel("Message")
                .Row(0)
                .Column(0, 2)
                .Text(e => e.Path(nameof(MyConfirmationPopup_VM.Message)))
				.FontSize(16)
				.HorizontalOptions(LayoutOptions.Center)
				.VerticalOptions(LayoutOptions.Center)
                ,
				new Button().Column(0)
					.Row(1)
				.Text("Tamam").FontSize(16).HeightRequest(50).BackgroundColor(AppColors.BtnOk)
				.ImageSource(new FontImageSource() { FontFamily = "FAS", Glyph = AppIcons.btnOk }).OnClicked(async (e, args) =>
				{
					// Disabling the popup ignores a second tap on either button before it closes.
					IsEnabled = false;
					await popupService.PopAsync();
					isComplete.SetResult(true);
				}),
				new Button().Column(1)
					.Row(1)
				.Text("Vazgeç").FontSize(16).HeightRequest(50).BackgroundColor(AppColors.BtnCancel)
				.ImageSource(new FontImageSource() { FontFamily = "FAS", Glyph = AppIcons.btnCancel }).OnClicked(async (e, args) =>
				{
					IsEnabled = false;
					await popupService.PopAsync();
					isComplete.SetResult(false);
				})
				));

        // Build returns nothing to wait on, so this await only keeps the method pending until a
        // button completes the task. No code follows it.
        await this.isComplete.Task;
    }
}
