/*
 * Builds a firm search popup in code: four filter fields above a list of matching firms, with OK
 * and Cancel buttons below. The constructor binds the page to the injected view model and gives it
 * the four entry controls before anything is laid out. Build then awaits the view model's Init and
 * LoadData, in that order, before it creates any content. Pressing the completion key in any
 * filter field runs the view model's RunSQL. Labels, list items and selection are bound to or
 * handled by that same view model, so the page and the view model share the entry controls and the
 * binding state.
 */
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.General;
using FmgLib.MauiMarkup;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Mopups.Pages;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.General;

/// <summary>
/// Displayed as a Mopups popup; IFmgLibHotReload makes the layout come from Build rather than from
/// XAML.
/// </summary>
public class FirmaSearch_Page : PopupPage, IFmgLibHotReload, IPageModel
{
    /// <summary>
    /// Held so Build can reach the entry controls, the commands and gridHeaders directly as well as
    /// through bindings.
    /// </summary>
    private FirmaSearch_VM viewModel;
    public FirmaSearch_Page(FirmaSearch_VM viewModel)
    {
        this.viewModel = viewModel;
        // Set before the controls exist, so every Path binding created in Build resolves against
        // this view model.
        BindingContext = viewModel;

        // The view model owns these entry references, so it can read or change the filter fields
        // itself. Build places these same instances in the grid, so they must be created first.
        viewModel.edtKod = new("edtKod");
        viewModel.edtAdi = new("edtAdi");
        viewModel.edtOzelKod = new("edtOzelKod");
        viewModel.edtIL = new("edtIL");
        // Called after the four entries are assigned, so nothing that runs from here onward finds
        // them null.
        this.InitializeHotReload();
    }

    /// <summary>
    /// Declared async void, so callers cannot await it. An exception from Init or LoadData is not
    /// returned to them, and the page has no Content until both calls finish.
    /// </summary>
    public async void Build()
    {
        // Init runs before LoadData, and both run before the layout is built, because the item
        // template reads gridHeaders when it creates each row.
        await viewModel.Init();

        await viewModel.LoadData();

        // There are six rows. Four equal filter rows of weight 1 and the list row of weight 8
        // share the height left after the fixed 60 unit button row. The list therefore gets 8 of
        // 12 shares, which is two thirds of that space. Labels take 30 and entries 70 of every 100
        // width units.
        Content = new Grid
        {
            Padding = 10,
            Children =
                {
                    new MyLabel("LKod")
                        .Row(0)
                        .Column(0)
                        .Text(m => m.Path("LKod")),
                    viewModel.edtKod
                        .Row(0)
                        .Column(1)
                        .Text(m => m.Path("EdtKod_Text"))
                        .OnCompleted(async (s,e)=> await viewModel.RunSQL()),

                    new MyLabel("LTanim")
                        .Row(1)
                        .Column(0)
                        .Text(m => m.Path("LTanim")),
                    viewModel.edtAdi
                        .Row(1)
                        .Column(1)
                        .OnCompleted(async (s,e)=> await viewModel.RunSQL()),

                    new MyLabel("LOzelKod")
                        .Row(2)
                        .Column(0)
                        .Text(m => m.Path("LOzelKod")),
                    viewModel.edtOzelKod
                        .Row(2)
                        .Column(1)
                        .OnCompleted(async (s,e)=> await viewModel.RunSQL()),

                    new MyLabel("LIl")
                        .Row(3)
                        .Column(0)
                        .Text(m => m.Path("LIl")),
                    viewModel.edtIL
                        .Row(3)
                        .Column(1)
                        .OnCompleted(async (s,e)=> await viewModel.RunSQL()),

                    new Border()
                    {
                        StrokeShape=new RoundRectangle
                        {
                            CornerRadius = new CornerRadius(6, 6, 6, 6)
                        }
                    }
                        .Stroke(Colors.Black)
                        .StrokeThickness(1)
                        .Row(4)
                        .ColumnSpan(2)
                        .Content(
                            new ListView()
                                .RowHeight(80)
                                .Row(4)
                                .Column(0)
                                .ColumnSpan(2)
                                .VerticalScrollBarVisibility(ScrollBarVisibility.Never)
                                .ItemsSource(m => m.Path("FirmList"))
                                .OnItemSelected(viewModel.OnItem_Selected)
                                .ItemTemplate(new DataTemplate(() => new ViewCell
                                {
                                    View = new Grid
                                    {
                                        HeightRequest=100,
                                        Margin=new Thickness(4),
                                        Children =
                                        {
                                            new Label
                                            {
                                                 // Header texts are copied once, when each cell is
                                                 // created, and are not bound. gridHeaders must
                                                 // therefore hold at least four items by then. If any
                                                 // entry changes later, rows that already exist keep
                                                 // the old text.
                                                 Text = viewModel.gridHeaders[0].MSGDES,
                                                 VerticalTextAlignment= TextAlignment.Center,
                                                 FontSize = 10,
                                                 TextColor = Colors.Black ,
                                            }.Row(0)
                                              .Column(0),

                                            new Label
                                            {
                                                 FontAttributes=FontAttributes.Bold,
                                                 VerticalOptions=LayoutOptions.Center,
                                                 HorizontalTextAlignment = TextAlignment.Start,
                                                 VerticalTextAlignment= TextAlignment.Center,
                                                 FontSize = 14,
                                                 TextColor = Colors.Black ,
                                                 MaxLines = 1,
                                            }.Row(0)
                                              .Column(1)
                                              .ColumnSpan(3)
                                              .Text(e => e.Path("CMMKOD")),

                                            new Label
                                            {
                                                 Text = viewModel.gridHeaders[1].MSGDES,
                                                 VerticalTextAlignment= TextAlignment.Center,
                                                 FontSize = 10,
                                                 TextColor = Colors.Black ,
                                            }.Row(1)
                                              .Column(0),

                                            new Label
                                            {
                                                 FontAttributes=FontAttributes.Bold,
                                                 VerticalOptions=LayoutOptions.Center,
                                                 VerticalTextAlignment= TextAlignment.Center,
                                                 FontSize = 14,
                                                 TextColor = Colors.Black ,
                                                 MaxLines = 1,
                                            }.Row(1)
                                              .Column(1)
                                              .ColumnSpan(3)
                                              .Text(e => e.Path("CMMUNV")),

                                            new Label
                                            {
                                                 Text = viewModel.gridHeaders[2].MSGDES,
                                                 VerticalTextAlignment= TextAlignment.Center,
                                                 FontSize = 10,
                                                 TextColor = Colors.Black ,
                                            }.Row(2)
                                              .Column(0),

                                            new Label
                                            {
                                                 FontAttributes=FontAttributes.Bold,
                                                 VerticalOptions=LayoutOptions.Center,
                                                 VerticalTextAlignment= TextAlignment.Center,
                                                 FontSize = 14,
                                                 TextColor = Colors.Black ,
                                                 MaxLines = 1,
                                            }.Row(2)
                                              .Column(1)
                                              .Text(e => e.Path("CMOKOD")),

                                             new Label
                                            {
                                                 Text = viewModel.gridHeaders[3].MSGDES,
                                                 VerticalTextAlignment= TextAlignment.Center,
                                                 FontSize = 10,
                                                 TextColor = Colors.Black ,
                                            }.Row(2)
                                              .Column(2),

                                            new Label
                                            {
                                                 FontAttributes=FontAttributes.Bold,
                                                 VerticalOptions=LayoutOptions.Center,
                                                 VerticalTextAlignment= TextAlignment.Center,
                                                 FontSize = 14,
                                                 TextColor = Colors.Black ,
                                                 MaxLines = 1,
                                            }.Row(2)
                                              .Column(3)
                                              .Text(e => e.Path("CIUTNT")),

                                        }
                                    }
                                    .RowDefinitions(e => e.Star().Star().Star())
                                    .ColumnDefinitions(e => e.Star().Star().Star().Star())
                                }))
                                ),

                    new MyOkCancelPanel(
                         viewModel.BtnOk,
                         viewModel.BtnCancel,
                         viewModel.OkButton_ClickedCommand,
                         viewModel.CancelButton_ClickedCommand)
                    .Row(5)
                    .Column(0)
                    .ColumnSpan(2)
                    .Margin(6),
                }
        }
        .RowDefinitions(e => e.Star().Star().Star().Star().Star(8).Absolute(60))
        .ColumnDefinitions(e => e.Star(30).Star(70));

        // Set after Content is assigned, because it is applied to the new grid and not to the page
        // itself.
        Content.BackgroundColor = AppColors.FormBackground;

        // Called last, once the grid and its entries are part of the page, so the code field gets
        // focus after the layout exists.
        viewModel.edtKod.Focus();
    }
}
