/*
 * Shows a start screen whose list is bound to a DepoList property on the injected view model,
 * which also serves as the binding context. Each time the page appears, it sets up hot reload,
 * runs the base handler, and then awaits the view model's Init before LoadData, so LoadData starts
 * only after Init completes. Build lays out a scrolling seven-row grid: a logo, four heading
 * labels, a bordered list of DepoList entries, and a bottom row with two buttons. The logo, the
 * list and both buttons hand control back to view-model commands or handlers.
 */
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using FmgLib.MauiMarkup;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Resources.Styles;

namespace SolviRix.HH.ANDROID.Source.Pages.Views;

/// <summary>
/// Implements IPageModel and the hot-reload interface, and keeps no state of its own beyond the
/// view model reference.
/// </summary>
public class Start_Page : MyBasePage, FmgLib.MauiMarkup.IFmgLibHotReload, IPageModel
{
    /// <summary>
    /// Held so that Build can wire commands and the selection handler directly, alongside the
    /// bindings that go through BindingContext.
    /// </summary>
    private readonly Start_Page_VM viewModel;
    /// <summary>
    /// Hides the Shell navigation bar for this page only. The view model is kept both as a field
    /// for the commands and as BindingContext for path bindings such as DepoList and selected.
    /// </summary>
    public Start_Page(Start_Page_VM viewModel)
    {
        this.viewModel = viewModel;
        BindingContext = viewModel;  
        Shell.SetNavBarIsVisible(this, false);
    }

    /// <summary>
    /// Runs on every appearance, so hot-reload setup, Init and LoadData repeat whenever the user
    /// comes back to this page, not just the first time.
    /// </summary>
    protected async override void OnAppearing()
    {
        this.InitializeHotReload();
        base.OnAppearing();
        await viewModel.Init();
        await viewModel.LoadData();
    }

    /// <summary>
    /// Replaces Content with a freshly built tree on each call. The logo reacts only to a double
    /// tap, and item selection goes to the view model's OnItem_Selected handler. Giriş sends the
    /// view model's selected value as its command parameter, while Vazgeç sends none. Both buttons
    /// sit in row 6, pushed apart by AlignLeft and AlignRight with 10-unit outer margins.
    /// </summary>
    public async void Build()
    {
        // Rows 0 to 5 are weighted 15, 10, 8, 6, 4 and 60, a total of 103. Whenever star sizing
        // splits a height among them, the list row takes 60/103 of it, about 58%, and the logo row
        // takes 15/103, about 15%. Row 6 is a fixed 80 units for the two buttons.
        Content = new ScrollView()
            .Content(new Grid()
                .Padding(10)
                .RowDefinitions(e => e
                    .Star(15)
                    .Star(10)
                    .Star(8)
                    .Star(6)
                    .Star(4)
                    .Star(60)
                    .Absolute(80))
                .Children(
                      new Image()
                           .Row(0)
                           .Source("ellevel_logo.png")
                           .WidthRequest(GetWSize(30))
                           .GestureRecognizers(
                                new TapGestureRecognizer()
                                    .NumberOfTapsRequired(2)
                                    .Command(viewModel.ImageTwo_TappedCommand)),
                      new Label()
                           .Row(1)
                           .Text("solviRix HH")
                           .FontSize(GetHSize(8))
                           .FontAttributes(FontAttributes.Bold)
                           .TextColor(Microsoft.Maui.Graphics.Color.FromArgb("#191987"))
                           .HorizontalOptions(LayoutOptions.Center),
                      new Label()
                           .Row(2)
                           .Text("ANDROID Sürümü")
                           .FontSize(GetHSize(4))
                           .FontAttributes(FontAttributes.Bold)
                           .TextColor(Microsoft.Maui.Graphics.Color.FromArgb("#191987"))
                           .HorizontalOptions(LayoutOptions.Center),
                      new Label()
                           .Row(3)
                           .Text("ellevel Bilişim Sistemleri")
                           .FontSize(GetHSize(3))
                           .FontAttributes(FontAttributes.Bold)
                           .TextColor(Microsoft.Maui.Graphics.Color.FromArgb("#191987"))
                           .HorizontalOptions(LayoutOptions.Center),
                      new Label()
                           .Row(4)
                           .Text("versiyon Beta 1.0.2")
                           .FontSize(GetHSize(2))
                           .FontAttributes(FontAttributes.Bold)
                           .TextColor(Microsoft.Maui.Graphics.Color.FromArgb("#191987"))
                           .HorizontalOptions(LayoutOptions.Center),
                      new Border()
                           .Row(5)
                           .Margin(10)
                           .Stroke(Colors.Black)
                           .StrokeThickness(1)
                           .StrokeShape(new Microsoft.Maui.Controls.Shapes.RoundRectangle
                            {
                                  CornerRadius = new CornerRadius(6,6,6,6)
                            })
                           .Content(new ListView()
                                .Margin(2)
                                .BackgroundColor(Colors.White)
                                .VerticalScrollBarVisibility(ScrollBarVisibility.Never)
                                .OnItemSelected(viewModel.OnItem_Selected)
                                .ItemsSource(e => e.Path("DepoList"))
                                .ItemTemplate(new DataTemplate(() =>
                                {
                                    // Each list row shows CADTN1 in the wider 70-star column. The
                                    // CADKOD label in the 30-star column is bound but hidden, so
                                    // it never displays. These paths resolve against each DepoList
                                    // item, not against the view model.
                                    return new ViewCell()
                                        .View(new Grid()
                                             .Spacing(0)
                                             .Padding(4,0,0,0)
                                             .ColumnDefinitions(e => e
                                                 .Star(70)
                                                 .Star(30))
                                             .Children(
                                                   new Label()
                                                        .Column(0)
                                                        .Margin(0)
                                                        .Text(e => e.Path("CADTN1"))
                                                        .FontSize(GetHSize(4))
                                                        .VerticalTextAlignment(TextAlignment.Center)
                                                        .VerticalOptions(LayoutOptions.Center)
                                                        .FontAttributes(FontAttributes.Bold),
                                                   new Label()
                                                        .Column(1)
                                                        .Margin(0)
                                                        .Text(e => e.Path("CADKOD"))
                                                        .FontSize(GetHSize(4))
                                                        .IsVisible(false)
                                                        .VerticalTextAlignment(TextAlignment.Center)
                                                        .VerticalOptions(LayoutOptions.Center)
                                                        .FontAttributes(FontAttributes.Bold)
                                             ));
                                }))),
                      new Button()
                            .Row(6)
                            .WidthRequest(GetWSize(40))
                            .HeightRequest(50)
                            .AlignLeft()
                            .Margin(10, 0, 0, 0)
                            .Text("Giriş")
                            .TextColor(Colors.White)
                            .FontSize(18)
                            .ImageSource(new FontImageSource{ FontFamily = "FAS",  Glyph = AppIcons.btnOk})
                            .BackgroundColor(AppColors.BtnOk)
                            .Command(viewModel.EnterButton_ClickedCommand)
                            .CommandParameter(e => e.Path("selected")),
                      new Button()
                            .Row(6)
                            .AlignRight()
                            .WidthRequest(GetWSize(40))
                            .HeightRequest(50)
                            .Margin(0, 0, 10, 0)
                            .Text("Vazgeç")
                            .TextColor(Colors.White)
                            .FontSize(18)
                            .ImageSource(new FontImageSource{ FontFamily = "FAS",  Glyph = AppIcons.btnCancel})
                            .BackgroundColor(AppColors.BtnCancel)
                            .Command(viewModel.CloseButton_ClickedCommand)
                ));
    }
}
