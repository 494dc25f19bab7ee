/*
 * Shows a bordered, scrolling list of menu entries bound to the view model's MenuList, with a
 * header row above it that holds a title button and a back button. The constructor makes the view
 * model the binding context, and Build awaits its Init before laying out the page. Selecting an
 * entry, the back button and the hardware back key all pass control to the view model, except that
 * the back key goes to the login route when no folder is open.
 */
using EllevelIntegrationLibrary.WMModels;
using SolviRix.HH.ANDROID.Resources.Styles;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using FmgLib.MauiMarkup;


namespace SolviRix.HH.ANDROID.Source.Pages.Views;

public class Menu_Page : ContentPage, IFmgLibHotReload, IPageModel
{      
    #region  Oluştur   
    private readonly Menu_Page_VM viewModel;

    public Menu_Page(Menu_Page_VM viewModel)
    {
        this.viewModel = viewModel;
        // Child views inherit this context, so every path binding in Build, such as Menu, LblBack
        // and MenuList, resolves against the view model.
        this.BindingContext(viewModel);
    }

    protected override void OnAppearing()
    {
        this.InitializeHotReload();

        // listView is only assigned in Build, so before Build has run it is null and nothing is
        // cleared.
        if (viewModel.listView != null)
        {
            viewModel.listView.SelectedItem = null!;
        }
        base.OnAppearing();
    }

    protected override bool OnBackButtonPressed()
    {
        // A positive menuFolder goes to the view model's Back; zero or a negative value navigates
        // to the Login_Page route instead.
        if (viewModel.menuFolder > 0)
        {
            viewModel.Back();
        }
        else
        {
            // This navigation is not awaited.
            Shell.Current.GoToAsync(nameof(Login_Page));
        }

        // Back is handled above, so the default back navigation does not run as well.
        return true;
    }

    /// <summary>
    /// Because this is async void, callers cannot await it, and an exception from Init does not
    /// reach them; the page has no content until Init completes.
    /// </summary>
    public async void Build()
    {
        await viewModel.Init();
        // This instance is kept on the view model for OnAppearing, while the list placed in the
        // layout below is a separate new ListView.
        viewModel.listView = new ListView();

        // Row 0 is a fixed 50-unit header split into two equal columns, and row 1 takes the
        // remaining height; the title button has only bound text and no click handler.
        this.ShellNavBarIsVisible(false).BackgroundColor(AppColors.FormBackground).Content(
                new Grid
                {
                    Padding = 10
                }.RowDefinitions(e => e.Absolute(50).Star(1)).Spacing(4).Children(
                    new Grid
                    {
                        HeightRequest = 50,
                        ColumnSpacing = 20
                    }.Row(0).ColumnDefinitions(e => e.Star(1).Star(1)).Children(
                    new Button
                    {

                    }.Row(0).Column(0).Text(e => e.Path("Menu")),
                    new Button
                    {
                        ImageSource = new FontImageSource()
                        {
                            FontFamily = "FAS",
                            Glyph = AppIcons.btnBack
                        },
                    }.Row(0).Column(1).Text(e => e.Path("LblBack")).OnClicked((e, args) => viewModel.Back())
                ),
                new Border
                {
                    Stroke = Colors.Black,
                    StrokeThickness = 1
                }.Row(1).Content(
                    new ListView
                    {
                        VerticalScrollBarVisibility = ScrollBarVisibility.Never
                    }.OnItemSelected((object e, SelectedItemChangedEventArgs args) =>
                    {
                        // as yields null when the selection is null or not a CTHNDMENUS, and that
                        // null is passed on to OnItem_Selected unchanged.
                        CTHNDMENUS MP = args.SelectedItem as CTHNDMENUS;                      

                        viewModel.OnItem_Selected(MP);
                    }).ItemsSource(e => e.Path("MenuList"))
                    .ItemTemplate(new DataTemplate(() =>
                        new ViewCell
                        {
                            View = new Grid
                            {
                            }.ColumnDefinitions(e => e.Star(70).Star(30)).Children(
                                new Label
                                {
                                    FontSize = 18,
                                    TextColor = Colors.Black,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    Padding = new Thickness(4, 0, 0, 0),
                                    MaxLines = 1
                                }.Column(0).Text(e => e.Path("CAPTION")),
                                new Label
                                {
                                    FontSize = 20,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    IsVisible = false,
                                    MaxLines = 1
                                }.Column(1).Text(e => e.Path("KOD"))
                            )
                        })
                    )
                )
            )
        );

    }
    #endregion   
}
