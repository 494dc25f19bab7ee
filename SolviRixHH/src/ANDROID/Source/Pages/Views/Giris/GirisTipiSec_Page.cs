/*
 * Shows a popup that lists the view model's HareketList entries by their Value, with each row's
 * Kod kept in a hidden label. Shell passes a ViewParameterModel under the "Parameter" key, and its
 * nTip selects the data to load. Build awaits Init and then lays out a header, the list and a
 * close button. Selecting an item lets the view model record the selection, completes the caller's
 * task with SelectedCode on the first selection only, and then goes back. The close button goes
 * back and then navigates to Menu_Page without completing that task.
 */
namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris;

using Microsoft.Maui.Controls;
using Mopups.Interfaces;
using Mopups.Pages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FmgLib.MauiMarkup;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using Microsoft.Maui.Graphics;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Resources.Styles;
using SolviRix.HH.Core.Models.Helpers;
using Microsoft.Maui.Layouts;

[QueryProperty(nameof(ViewParameterModel), "param")]
public class GirisTipiSec_Page : PopupPage, IFmgLibHotReload, IQueryAttributable
{
    GirisTipiSec_VM viewModel;
    /// <summary>
    /// Copied from the incoming parameter's nTip and passed to LoadData.
    /// </summary>
    int tip;
    decimal menuFolder;
    /// <summary>
    /// Completed with SelectedCode only by the first item selection. The close button path leaves
    /// it unset.
    /// </summary>
    TaskCompletionSource<string> isComplete;
    IPopupNavigation popupService;

    /// <summary>
    /// The ref parameter is only read, so the stored task is the caller's instance.
    /// </summary>
    public GirisTipiSec_Page(GirisTipiSec_VM viewModel, ref TaskCompletionSource<string> isComplete)
    {
        this.viewModel = viewModel;

        //Page yeniden açıldığında(yeniden model oluşturulmadan)
        //sayfaları eski modelde bununing etmediği problemini çözmek için eklendi
        this.BindingContext(viewModel);

        this.isComplete = isComplete;
        this.InitializeHotReload();

        // Tapping outside does not dismiss the popup, so it closes only through an item selection
        // or the close button.
        CloseWhenBackgroundIsClicked = false;
    }

    protected override void OnAppearing()
    {
        // Hides the Shell navigation bar for this page before the base appearing logic runs.
        Shell.SetNavBarIsVisible(this, false);
        base.OnAppearing();
    }

    /// <summary>
    /// Being async void, the caller cannot await it, and the page has no content until Init
    /// completes.
    /// </summary>
    public async void Build()
    {
        await this.viewModel.Init();

        // The rows are 6 star, 94 star and a fixed 60. With 660 units of height, for example, 600
        // remain for the star rows, giving the header 36 and the list 564.
        var pageContent =
            new Grid
            {
                Children =
                {
                    new Label()
                        .Column(0)
                        .Row(0) 
                        .Text(path => path.Path(nameof(viewModel.Col1_Caption)))
                        .TextColor(Colors.White)
                        .TextCenter()
                        .FillBothDirections()
                        .FontSize(20)
                        .FontAttributes(FontAttributes.Bold)
                        .BackgroundColor(AppColors.HeaderBackground),
                    new ListView()
                    .ItemTemplate(new DataTemplate(() =>
                            new ViewCell()
                            {
                                View = new Grid
                                {
                                    Children =
                                    {                                                          
                                        new Label()
                                            .Text(p => p.Path(nameof(KodValueModel.Value)))
                                            .TextColor(Colors.Black)
                                            .FontSize(20)
                                            .FontAttributes(FontAttributes.Bold)
                                            .VerticalTextAlignment(TextAlignment.Center) //Dikeyde yukarıda kalıyordu
                                            .VerticalOptions(LayoutOptions.Center)
                                            .Margin(6, 0, 0, 0),
                                        new Label()                                            
                                            .Text(p => p.Path(nameof(KodValueModel.Kod)))
                                            .IsVisible(false)
                                    }
                                }
                            }))
                    .ItemsSource(p => p.Path(nameof(viewModel.HareketList)))
                    .Margin(2)
                    .BackgroundColor(Colors.White)
                    .FillVertical()             
                    .VerticalScrollBarVisibility(ScrollBarVisibility.Never)
                    .OnItemSelected(async (sender, args) =>
                    {
                        // Runs before TrySetResult so that SelectedCode reflects the tapped item
                        // when it is read.
                        viewModel.OnItem_Selected(sender, args);

                        // A second selection before the popup closes finds the task completed and
                        // is ignored.
                        if (!isComplete.TrySetResult(viewModel.SelectedCode))
                            return;

                        // Reached only by the selection that completed the task, so Back runs once
                        // per result.
                        await viewModel.Back();
                    })
                    .Column(0)
                    .Row(1),

                    new Button()
                    .Margin(4)
                    .FillBothDirections()
                    .Column(0)
                    .Row(2)
                    .Text(p => p.Path(nameof(viewModel.BtnClose_Caption)))
                    .FontSize(18)
                    .OnClicked((e, args) => BackButton_Clicked())
                    .HeightRequest(50)
                    .ImageSource(
                            new FontImageSource
                            {
                                FontFamily = "FAS",
                                Glyph = AppIcons.btnBack
                            }
                    )
                }
            }.RowDefinitions(e => e.Star(6).Star(94).Absolute(60));

        Content = pageContent;
        // Set after Content is assigned, so the background colour is applied only once Init has
        // finished.
        this.BackgroundColor = AppColors.FormBackground;
    }

    /// <summary>
    /// The indexer throws if "Parameter" is missing. If the value is not a ViewParameterModel, data
    /// is null and reading nTip throws. Because the method is async void, neither exception reaches
    /// Shell's caller.
    /// </summary>
    public async void ApplyQueryAttributes(IDictionary<string, Object> query)
    {
        ViewParameterModel data = query["Parameter"] as ViewParameterModel;

        tip = data.nTip;
        menuFolder = data.menuFolder;

        await viewModel.LoadData(tip);
    }

    /// <summary>
    /// Awaits Back before navigating, so the popup is dismissed first. The result task is not set
    /// on this path.
    /// </summary>
    public async void BackButton_Clicked()
    {
        await viewModel.Back();

        // menuFolder 1 is the only value passed onward. It is sent under the same "Parameter" key
        // that this page reads in ApplyQueryAttributes.
        ViewParameterModel parameter = new ViewParameterModel { menuFolder = 1 };

        var data = new Dictionary<string, object>
                {
                    { "Parameter", parameter }
                };

        await Shell.Current.GoToAsync("Menu_Page", data);
    }    
}
