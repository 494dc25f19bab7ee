/*
 * Shows a popup form that cannot be dismissed by tapping outside it; its controls are built in
 * code and bound by property name to a GirisKontrol_VM. The constructor sets the view model as
 * binding context and starts hot reload. Build then awaits the view model's Init, creates the
 * entry and date controls and stores them on the view model, awaits FormShow, and only after that
 * builds and assigns the layout. Boolean view model properties decide which panels and rows are
 * visible. The close button awaits the view model's Back before Shell navigates to the menu page.
 */
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using FmgLib.MauiMarkup;
using System.Collections.Generic;
using System.Threading.Tasks;

using SolviRix.HH.ANDROID.Resources.Styles;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris;

public class GirisKontrol_Page : Mopups.Pages.PopupPage, IFmgLibHotReload, IPageModel
{
    /// <summary>
    /// Kept so Build and BackButton_Clicked can call Init, FormShow, Back and the search commands,
    /// and so Build can attach the created controls to the view model.
    /// </summary>
    private GirisKontrol_VM viewModel;

    public GirisKontrol_Page(GirisKontrol_VM viewModel, ref TaskCompletionSource<bool> isComplete)
    {
        this.viewModel = viewModel;
        // Every e.Path binding in Build resolves against this view model, so each path string must
        // match a property name on GirisKontrol_VM.
        this.BindingContext(viewModel);
        Shell.SetNavBarIsVisible(this, false);
        this.InitializeHotReload();

        // With this off, tapping outside the popup does nothing, so the close button is the only
        // way out that the page itself offers.
        base.CloseWhenBackgroundIsClicked = false;
    }

    /// <summary>
    /// Because Build returns void, its caller carries on while Init and FormShow are still pending.
    /// The page has no Content until both have finished and the layout below is assigned.
    /// </summary>
    public async void Build()
    {
        await viewModel.Init();

        // These controls are created after Init and before FormShow, so FormShow already sees them
        // on the view model. The same instances are placed in the layout below, so the view model
        // and the screen share one set of controls.
        this.viewModel.edtAdres = new MyEntry("edtAdres");
        this.viewModel.edtKat = new MyEntry("edtKat");

        this.viewModel.edtBelgeNo = new MyEntry("edtBelgeNo");
        this.viewModel.edtPlaka = new MyEntry("edtPlaka");
        this.viewModel.edtFirmaKod = new MyEntry("edtFirmaKod");
        this.viewModel.edtBeltar = new MyDatePicker("edtBeltar");

        // The layout is built only after this completes, so the visibility and caption values it
        // sets are in place when the bindings first read them.
        await viewModel.FormShow();

        // Caption strip whose text comes from PnlCaption; the 40 height matches the Absolute(40)
        // first row of the outer grid.
        StackLayout pnlCaption = new StackLayout().Children
        (
            new Label()
                .Text(e => e.Path("PnlCaption"))
                .BackgroundColor(AppColors.HeaderBackground)
                .TextColor(Colors.White)
                .HeightRequest(40)
                .FontSize(18)
                .HorizontalTextAlignment(TextAlignment.Center)
                .VerticalTextAlignment(TextAlignment.Center)
        );

        // Star columns split the width 30:50:20. On a 300-unit row that is 90 for the label, 150
        // for the address entry and 60 for the floor entry.
        Grid pnlAdres = new Grid() 
            .RowDefinitions(rows => rows.Star(1)) 
            .ColumnDefinitions(cols => cols.Star(30).Star(50).Star(20)) 
            .Children 
            ( 
                new MyLabel("LAdres") 
                    .Text(e => e.Path("LAdres_Caption")) 
                    .Row(0).Column(0), 
                
                viewModel.edtAdres 
                    .Row(0).Column(1), 
                
                viewModel.edtKat 
                    .Row(0).Column(2) 
            );
            
        // The whole cargo panel is hidden or shown through PnlKargoNo_Visible.
        Grid pnlKargoNo = new Grid() 
            .IsVisible(e => e.Path("PnlKargoNo_Visible"))
            .RowDefinitions(rows => rows.Star(1).Star(1)) 
            .ColumnDefinitions(cols => cols.Star(30).Star(70)) 
            .Children
            (
                new MyLabel("LKargo") 
                    .Text(e => e.Path("LKargo_Caption")) 
                    .Row(0).Column(0), 
                
                new MyEntry("EdtKargo") 
                    .ColumnSpan(2) 
                    .Row(0).Column(1) 
            );
            
        // The columns split 30:60:10, which leaves a narrow column for the "..." button.
        Grid pnlSiparis = new Grid() 
            .IsVisible(e => e.Path("PnlSiparis_Visible"))
            .RowDefinitions(rows => rows.Star(1)) 
            .ColumnDefinitions(cols => cols.Star(30).Star(60).Star(10)) 
            .Children 
            ( 
                new MyLabel("LSiparisNo") 
                    .Text(e => e.Path("LSiparisNo_Caption")) 
                    .Row(0).Column(0), 
                
                new MyEntry("EdtSipNo") 
                    .Row(0).Column(1), 
                
                new Button() 
                    .Text("...") 
                    .Row(0).Column(2) 
                    .HeightRequest(40) 
            );
            
        // This panel starts hidden and no binding in this page changes that, so the list stays off
        // screen.
        StackLayout pnlListe = new StackLayout() 
            .IsVisible(false) 
            .Children
            (
                new ListView() 
                    .BackgroundColor(Colors.White) 
                    .VerticalScrollBarVisibility(ScrollBarVisibility.Never) 
                    .OnItemSelected(async (e, args) => { }) 
                    .ItemsSource(e => e.Path("XXXX")) 
                    .ItemTemplate(new DataTemplate(() => 
                    { 
                        // Each row has four equal star columns with fixed label widths.
                        // MaxLines(1) keeps every record on a single line.
                        return new ViewCell().View(new Grid() 
                            .RowDefinitions(rows => rows.Star(1)) 
                            .ColumnDefinitions(cols => cols.Star(1).Star(1).Star(1).Star(1)) 
                            .ColumnSpacing(4) 
                            .Children 
                            ( 
                                new Label().Row(0).Column(0).Text(e => e.Path("GNIRSN")).FontSize(20).TextColor(Colors.Black).VerticalTextAlignment(TextAlignment.Center).VerticalOptions(LayoutOptions.Center).WidthRequest(64).MaxLines(1), 
                                new Label().Row(0).Column(1).Text(e => e.Path("TMPLKA")).FontSize(20).TextColor(Colors.Black).VerticalTextAlignment(TextAlignment.Center).VerticalOptions(LayoutOptions.Center).WidthRequest(100).MaxLines(1), 
                                new Label().Row(0).Column(2).Text(e => e.Path("CMMUNV")).FontSize(20).TextColor(Colors.Black).VerticalTextAlignment(TextAlignment.Center).VerticalOptions(LayoutOptions.Center).WidthRequest(64).MaxLines(1), 
                                new Label().Row(0).Column(3).Text(e => e.Path("GNIRST")).FontSize(20).TextColor(Colors.Black).VerticalTextAlignment(TextAlignment.Center).VerticalOptions(LayoutOptions.Center).WidthRequest(64).MaxLines(1) 
                            )); 
                    }))
            );
        
        // Each label, entry and button carries its own IsVisible binding to the same panel
        // property, so a logical row appears or disappears together. Hidden controls still take
        // their star row, so the row heights do not change.
        Grid grid2 = new Grid() 
            .RowDefinitions(rows => rows.Star(1).Star(1).Star(1).Star(1).Star(1).Star(1).Star(1)) 
            .ColumnDefinitions(cols => cols.Star(30).Star(60).Star(10)) 
            .ColumnSpacing(4) 
            .Children 
            ( 
                new MyLabel("LFirma2") 
                    .IsVisible(e => e.Path("PnlFirmaGonderen_Visible")).Text(e => e.Path("LFirma2_Caption"))
                    .Row(0).Column(0), 
                new MyEntry("EdtFirma2")
                    .IsVisible(e => e.Path("PnlFirmaGonderen_Visible"))
                    .Row(0).Column(1), 
                new Button()
                    .IsVisible(e => e.Path("PnlFirmaGonderen_Visible"))
                    .Text("...").Row(0).Column(2)
                    .OnClicked(async (e, args) => {}), 

                new MyLabel("LFirma")
                    .IsVisible(e => e.Path("PnlFirma_Visible")).Text(e => e.Path("LFirma_Caption"))
                    .Row(2).Column(0), 
                viewModel.edtFirmaKod
                    .IsVisible(e => e.Path("PnlFirma_Visible"))
                    .Row(2).Column(1), 
                new Button()
                    .IsVisible(e => e.Path("PnlFirma_Visible"))
                    .Text("...").Row(2).Column(3)
                    .OnClicked(async (e, args) => await viewModel.Open_FirmaSearch()), 

                new MyLabel("lblFirmaGonderenAdi")
                    .IsVisible(e => e.Path("PnlIrsaliye_Visible"))
                    .Text(e => e.Path("LblFirmaGonderenAdi_Text"))
                    .TextColor(Colors.Purple)
                    .Row(3).Column(0).ColumnSpan(2)
                    .Margin(10), 
            
                new MyLabel("LIrsaliyeNo")
                    .IsVisible(e => e.Path("PnlIrsaliye_Visible"))
                    .Text(e => e.Path("LIrsaliyeNo_Caption"))
                    .Row(4).Column(0), 
                
                viewModel.edtBelgeNo
                    .IsVisible(e => e.Path("PnlIrsaliye_Visible"))
                    .Row(4).Column(1).ColumnSpan(2),

                new MyLabel("LPlaka")
                    .IsVisible(e => e.Path("PnlPlaka_Visible"))
                    .Text(e => e.Path("LPlaka_Caption"))
                    .Row(5).Column(0), 
                viewModel.edtPlaka
                    .IsVisible(e => e.Path("PnlPlaka_Visible"))
                    .Text(e => e.Path("EdtPlaka_Text"))
                    .Row(5).Column(1), 
                new Button()
                    .IsVisible(e => e.Path("PnlPlaka_Visible"))
                    .Text("...").Row(5).Column(2)
                    .OnClicked(async (e, args) => await viewModel.Open_PlakaSec()), 

                new MyLabel("LBelTar")
                    .IsVisible(e => e.Path("PnlBeltar_Visible"))
                    .Text(e => e.Path("LBeltar_Caption"))
                    .Row(6).Column(0), 
                
                viewModel.edtBeltar
                    .IsVisible(e => e.Path("PnlBeltar_Visible"))
                    .Row(6).Column(1).ColumnSpan(2)
            );
        
        
        // FillVertical lets the loading list take the full height of its star row in mainGrid2.
        StackLayout pnlPlakaYukleme = new StackLayout()
            .FillVertical()
            .Children(
                new ListView() 
                    .ItemsSource(e => e.Path("YuklemeList")) 
                    .ItemTemplate(new DataTemplate(() => 
                    {
                        // Only Value is shown, in bold. The Kod label is bound but set invisible,
                        // so the code never appears on screen.
                        return new ViewCell().View(new Grid() 
                            .Children 
                            ( 
                                new Label()
                                    .Text(e => e.Path("Value")) 
                                    .FontSize(20)
                                    .TextColor(Colors.Black) 
                                    .VerticalTextAlignment(TextAlignment.Center) 
                                    .VerticalOptions(LayoutOptions.Center)
                                    .FontAttributes(FontAttributes.Bold)
                                    .Margin(6,0,0,0), 
                                new Label()
                                    .Text(e => e.Path("Kod")) 
                                    .IsVisible(false) 
                            ));
                    }))
            );
        
        // The button icon uses a font registered under the alias FAS. If that alias is missing,
        // the glyph cannot render.
        StackLayout pnlCloseButton = new StackLayout()
            .Children
            (
                new Button() 
                    .Text(e => e.Path("BtnClose_Caption")) 
                    .FontSize(16) 
                    .HeightRequest(50) 
                    .FillBothDirections() 
                    .OnClicked(async (e, args) => await BackButton_Clicked()) 
                    .ImageSource(new FontImageSource() { FontFamily = "FAS", Glyph = AppIcons.btnBack })
            );
        
        // PnlMain_Visible hides the address, list, cargo, form and order panels at once. Each
        // panel gets one of five equal rows.
        Grid mainGrid = new Grid() 
            .IsVisible(e => e.Path("PnlMain_Visible")) 
            .RowDefinitions(rows => { rows.Star(1).Star(1).Star(1).Star(1).Star(1); }) 
            .ColumnDefinitions(cols => cols.Star(1)) 
            .Children 
            ( 
                pnlAdres.Row(0).Column(0), 
                pnlListe.Row(1).Column(0), 
                pnlKargoNo.Row(2).Column(0), 
                grid2.Row(3).Column(0), 
                pnlSiparis.Row(4).Column(0) 
            );
        
        // Two equal star rows share the space, and the close button is kept at a fixed 50 units at
        // the bottom. For example, with 450 units of height, each star row gets 200.
        Grid mainGrid2 = new Grid() 
            .Margin(10) 
            .RowDefinitions(rows => {rows.Star(1).Star(1).Absolute(50);}) 
            .ColumnDefinitions(cols => cols.Star(1)) 
            .Children 
            ( 
                mainGrid.Row(0).Column(0), 
                pnlPlakaYukleme.Row(1).Column(0), 
                pnlCloseButton.Row(2).Column(0) 
            );

        // The ScrollView lets the form scroll when its content is taller than the popup. The inner
        // grid keeps the caption at 40 and gives the rest to mainGrid2.
        this.Content = new ScrollView() 
            .Content 
            ( 
                new Grid() 
                    .BackgroundColor(AppColors.FormBackground) 
                    .RowDefinitions(rows => {rows.Absolute(40).Star(1);}) 
                    .ColumnDefinitions(cols => cols.Star(1)) 
                    .Children 
                    ( 
                        pnlCaption.Row(0).Column(0).BackgroundColor(Colors.Gray).HeightRequest(40), 
                        mainGrid2.Row(1).Column(0) 
                    )
            );
        
        // Focus is requested only after Content is assigned, so the address entry is already on
        // the page when it is focused.
        viewModel.edtAdres.Focus();
    }

    /// <summary>
    /// Handles the close button. The view model gets to finish its own back handling before the
    /// page navigates away.
    /// </summary>
    public async Task BackButton_Clicked()
    {
        // Awaited first, so the navigation below starts only after Back completes.
        await viewModel.Back();

        // menuFolder 1 is sent to the menu page under the key "Parameter", and the receiving page
        // reads it by that key.
        ViewParameterModel Parameter = new ViewParameterModel()
        {
            menuFolder = 1
        };
        Dictionary<string, object> data = new Dictionary<string, object>
        {["Parameter"] = Parameter};

        // nameof yields the string "Menu_Page", so a Shell route must be registered under exactly
        // that name for the navigation to resolve.
        await Shell.Current.GoToAsync(nameof(Menu_Page), data);
    }
}
