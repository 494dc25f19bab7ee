/*
 * Builds a login screen in code with fluent markup: a grid of labels bound to view-model text, a
 * username entry and a password entry both owned by the view model, and a back button. The
 * constructor sets the binding context before anything is built. OnAppearing runs the view model's
 * Init each time the page shows. Build assembles the grid, attaches it only if the page has no
 * content yet, then awaits LoadData and focuses the username entry.
 */
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using SolviRix.HH.ANDROID.Resources.Styles;

using FmgLib.MauiMarkup;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

using Color = Microsoft.Maui.Graphics.Color;
using Colors = Microsoft.Maui.Graphics.Colors;

namespace SolviRix.HH.ANDROID.Source.Pages.Views;

public class Login_Page : MyBasePage, IFmgLibHotReload, IPageModel
{
    private readonly Login_Page_VM viewModel;

    /// <summary>
    /// The view model is injected and also held in a field, because handlers and Build call its
    /// methods directly rather than through bindings.
    /// </summary>
    public Login_Page(Login_Page_VM viewModel)
    {
        this.viewModel = viewModel;
        // Set before Build runs, so every Text(e => e.Path(...)) binding resolves against this
        // view model.
        this.BindingContext(viewModel);

        this.InitializeHotReload();
    }

    protected override void OnAppearing()
    {
        // Init runs before base.OnAppearing, so view-model state is prepared before any appearing
        // handlers see the page.
        this.viewModel.Init();

        base.OnAppearing();
    }

    /// <summary>
    /// Being async void, callers cannot await it. The entries come from the view model, so every
    /// call places the same Entry instances into a fresh grid.
    /// </summary>
    public async void Build()
    {
        // Seven rows: six star rows weighted 10, 20, 10, 10, 10, 40 share the height left after
        // the 50-unit button row. Columns split 40/60, so a 500-unit content width gives 200 and
        // 300. Row 5 holds nothing and absorbs spare height.
        var grid = new Grid
        {
            #region Header
            new Label()
                .Row(0)
                .Column(0)
                .ColumnSpan(2)
                .Center()
                .Text(e => e.Path(nameof(viewModel.LblSirket)))
                .TextColor(AppColors.txtHeader)
                .FontSize(26)
                .FontAttributes(FontAttributes.Bold),

            new Label()
                .Row(1)
                .Column(0)
                .ColumnSpan(2)
                .Center()
                .Text(e => e.Path(nameof(viewModel.LblDepo)))
                .TextColor(AppColors.txtHeader)
                .FontSize(26)
                .FontAttributes(FontAttributes.Bold),

            new Label()
                .Row(2)
                .Column(0)
                .Center()
                .Text(e => e.Path(nameof(viewModel.LblPersonel)))
                .TextColor(AppColors.txtHeader)
                .FontSize(18),
            #endregion

            #region Center
            this.getEntryBorder(45, 2, 1)
            .Content(viewModel.ent_Username
                .Row(2)
                .Column(1)
                .HorizontalOptions(LayoutOptions.Start)
                .WidthRequest(240)
                .OnCompleted(async (e, args) => await this.viewModel.OnUsernameComplated(viewModel.ent_Username.Text))),

            new Label()
                .Assign(out Label txtPersonel)
                .Row(3)
                .ColumnSpan(2)
                .Text(e => e.Path(nameof(viewModel.TxtPersonel)))
                .FontSize(24)
                .FontAttributes(FontAttributes.Bold)
                .TextColor(Colors.Black)
                .HorizontalTextAlignment(TextAlignment.Center)
                .VerticalTextAlignment(TextAlignment.Center),

            new Label()
                .Row(4)
                .Column(0)
                .Center()
                .Text(e => e.Path(nameof(viewModel.LblSifre)))
                .TextColor(AppColors.txtHeader)
                .FontSize(18),
            this.getEntryBorder(45, 4, 1)
            .Content(viewModel.ent_Password
                .Row(4)
                .Column(1)
                .HorizontalOptions(LayoutOptions.Start)
                .WidthRequest(240)
                .IsPassword(true)
                .OnCompleted(async (e, args) => {
                    // The loading popup is shown for the whole awaited password step and removed
                    // only after it finishes.
                    MyLoadingPopup pop = new MyLoadingPopup();
                    await this.viewModel.popupNav.PushAsync(pop);

                    await this.viewModel.OnPasswordComplated(viewModel.ent_Password.Text);

                    await this.viewModel.popupNav.RemovePageAsync(pop);
                    // Focus returns to the password entry after the popup closes.
                    viewModel.ent_Password.Focus();
                })),
            #endregion

            #region Buttons
            new Button()
                .Row(6)
                .ColumnSpan(2)
                .Text(e => e.Path(nameof(viewModel.ActBack)))
                .FontSize(16)
                .HeightRequest(50)
                .FillBothDirections()
                .ImageSource(new FontImageSource
                {
                    FontFamily = "FAS",
                    Glyph = AppIcons.btnBack,
                })
                .OnClicked((e, args) => this.viewModel.Back()),
            #endregion
        }
        .Padding(10)
        .RowDefinitions(e => e.Star(10).Star(20).Star(10).Star(10).Star(10).Star(40).Absolute(50))
        .ColumnDefinitions(e => e.Star(40).Star(60));

        // Content is set only once, so a later Build call builds a grid but leaves the existing
        // content in place.
        if (this.Content == null)
        {
            this.Title("Login_Page").ShellNavBarIsVisible(false).BackgroundColor(AppColors.FormBackground).Content(grid);
        }

        // Data loads after the content is attached, so the page can render before LoadData
        // completes.
        await this.viewModel.LoadData();

        this.viewModel.ent_Username.Focus();

    }
}
