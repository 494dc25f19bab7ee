/*
 * Shows a modal popup that asks for a pallet label scan and hands the result to whoever awaits
 * isComplete. Each Build call replaces the completion source. The entry's Completed event or the
 * cancel button then disables the popup, closes it through the injected popup service and
 * completes the source with either the entry text or the cancel caption.
 */
using SolviRix.HH.ANDROID.Resources.Styles;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using FmgLib.MauiMarkup;
using Mopups.Interfaces;
using Mopups.Pages;

namespace SolviRix.HH.ANDROID.Source.Pages.Views;

public class PaletEtiketiOkut_Page : PopupPage, IFmgLibHotReload, IPageModel
{
    public bool bKontrol { get; set; }
    public bool bGirisKontrol { get; set; }
    public string sTip { get; set; }
    private IPopupNavigation popupService;

    /// <summary>
    /// Public and replaced on every Build, so a caller must read it after Build has started.
    /// </summary>
    public TaskCompletionSource<string> isComplete;

    public PaletEtiketiOkut_Page(IPopupNavigation popupService)
    {
        this.popupService = popupService;
        this.InitializeHotReload();
        // Background taps neither close the popup nor complete isComplete.
        this.CloseWhenBackgroundIsClicked = false;
        this.BackgroundColor(AppColors.PopupBackground);
    }
    public async void Build()
    {
        isComplete = new TaskCompletionSource<string>();
        MyEntry barcodeEntry = new MyEntry("Barcode");

        // A fixed 700 by 400 frame, with the prompt across the top row and the entry and the
        // cancel button sharing the bottom row equally.
        Content = new Frame
        {                
            BackgroundColor = Colors.White,
            WidthRequest = 700,
            HeightRequest = 400
        }.Content(new Grid()
            {
                ColumnSpacing = 10,
            }.RowDefinitions(e => e.Star(1).Star(1)).ColumnDefinitions(e => e.Star(1).Star(1)).Children(
                new MyLabel("")
                {
                    FontSize = 16,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                }.Row(0).Column(0).ColumnSpan(2).Text("Palet etiketi okutun"),
                barcodeEntry.Row(1).Column(0).OnCompleted(async (object e, EventArgs args) =>
                {
                    // Disabling the popup ignores a second scan or a cancel before it has closed,
                    // and TrySetResult keeps only the first result.
                    IsEnabled = false;
                    // The popup is removed before the result is set, so code resuming on
                    // isComplete finds it closed.
                    await popupService.PopAsync(true);
                    isComplete.TrySetResult(barcodeEntry.Text);
                }),
                new Button
                {
                    HeightRequest = 50,
                    ImageSource = new FontImageSource()
                    {
                        FontFamily = "FAS",
                        Glyph = AppIcons.btnCancel
                    }
                }.Row(1).Column(1).Text("Vazgeç").FontSize(16).BackgroundColor(AppColors.BtnCancel).OnClicked(async (object e, EventArgs args) =>
                {
                    IsEnabled = false;
                    await popupService.PopAsync(true);
                    // Cancel completes with the same text as the button caption, not with null or
                    // an empty string.
                    isComplete.TrySetResult("Vazgeç");
                })));

        // Build is async void, so callers await isComplete itself.
        await isComplete.Task;
    }
}
