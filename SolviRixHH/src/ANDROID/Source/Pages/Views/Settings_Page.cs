/*
 * Builds a MAUI settings screen in C# markup around an injected view model. Entries and the
 * language picker bind to view-model properties by string path, and the buttons run the view
 * model's commands. The activity indicator copies the view model's actIndActive flag instead of
 * binding to it. Each time the page appears, LoadData is called on the view model.
 */
using FmgLib.MauiMarkup;
using Microsoft.Maui.Layouts;
using SolviRix.HH.ANDROID.Resources.Styles;
using Microsoft.Maui.Graphics;
using System.Windows.Input;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;

namespace SolviRix.HH.ANDROID.Source.Pages.Views;

public class Settings_Page : ContentPage, IFmgLibHotReload, IPageModel
{
    /// <summary>
    /// The injected view model. It is the binding context for every path binding, and it supplies
    /// the button commands and the actIndActive flag.
    /// </summary>
    private readonly Settings_Page_VM viewModel;

    public Settings_Page(Settings_Page_VM viewModel)
    {
        // This is assigned before InitializeHotReload because Build reads viewModel for the
        // commands and the binding context, so it must not be null by then.
        this.viewModel = viewModel;
        this.InitializeHotReload();
    }

    private async void ActivityIndicator_Loaded(object sender, EventArgs e)
    {
        (sender as ActivityIndicator)!.IsRunning = viewModel.actIndActive;
    }

    protected override void OnAppearing()
    {
        // LoadData runs on every appearance, not only once at construction, and it runs before the
        // base OnAppearing handler.
        viewModel.LoadData();
        base.OnAppearing();
    }

    public void Build()
    {
        // The bindings use string paths such as "ApiUrl", "LicenceUser" and "DefaultLang".
        // Renaming those view-model properties breaks the bindings without a compile error.
        BindingContext = viewModel;
        BackgroundColor = Colors.WhiteSmoke;
        // DefaultLang must equal one of the three listed culture strings exactly to show as the
        // picker's selection. The two star columns give Save and Cancel equal halves of the row.
        // The spinner's IsRunning is read from actIndActive at build time and again when the
        // spinner loads.
        Content = new ScrollView
        {
            Content = new VerticalStackLayout
            {
                Spacing = 20,
                Children =
            {
                new Label { Text = "Settings", FontSize = 30, FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center, HorizontalOptions= LayoutOptions.Center },
                new Border { StrokeThickness = 1, Content = new Entry { Placeholder = "HH API Url", FontSize = 16 , FontAutoScalingEnabled = true, Keyboard = Keyboard.Url}.Text(e => e.Path("ApiUrl"))},
                new Button { Text = "Test API Url", FontSize = 16, WidthRequest = 200 , Command = viewModel.TestButton_ClickedCommand },
                new Border { StrokeThickness = 1, WidthRequest = 160, HorizontalOptions = LayoutOptions.Start, Content = new Entry { Placeholder="Licence User", FontSize = 16, WidthRequest = 160, HorizontalOptions = LayoutOptions.Start, Keyboard = Keyboard.Plain, TextTransform = TextTransform.Uppercase }.Text(e => e.Path("LicenceUser"))},
                new Picker { Title = "Language", WidthRequest = 100 , HorizontalOptions = LayoutOptions.Start }.SelectedItem(e => e.Path("DefaultLang")).ItemsSource(new List<string> { "tr-TR", "en-US", "fr-FR" }),
                new Grid{
                    Padding = new Thickness(20, 0, 20, 0),
                    ColumnSpacing = 20,
                    Children =
                    {
                        new Button { Text = "Save", FontSize = 16, ImageSource = new FontImageSource { FontFamily="FAS" , Glyph = AppIcons.btnSave}, Command = viewModel.SaveButton_ClickedCommand, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = AppColors.BtnOk }.Column(0),
                        new Button { Text = "Cancel", FontSize = 16, ImageSource = new FontImageSource {FontFamily = "FAS", Glyph = AppIcons.btnCancel}, Command = viewModel.CancelButton_ClickedCommand, HorizontalOptions = LayoutOptions.FillAndExpand ,BackgroundColor = AppColors.BtnCancel}.Column(1),
                    }
                }.Row(2)
                .RowDefinitions(e => e.Auto(1))
                .ColumnDefinitions(e => e.Star(1, 1).Star(1, 1)),
                new ActivityIndicator{IsRunning = viewModel.actIndActive, Color = Colors.Green, VerticalOptions = LayoutOptions.Center}.SizeRequest(100).OnLoaded(async (sender, e) => {
                                                                                                                                                                (sender as ActivityIndicator)!.IsRunning = viewModel.actIndActive;
                                                                                                                                                               }),
            }
            }
        }.Padding(10);
    }
}
