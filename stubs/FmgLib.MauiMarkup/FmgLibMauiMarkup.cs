// Stand-in for FmgLib.MauiMarkup's fluent extensions: each sets the property or event it names on
// the element and returns the element; the lambda overloads bind the property to a path of the
// BindingContext. A property that several MAUI types declare apart is found by its name on the
// element's type.
using System.Reflection;
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace FmgLib.MauiMarkup;

public static class FmgLibMauiMarkup
{
    static T Set<T>(T self, BindableProperty property, object value) where T : BindableObject
    {
        self.SetValue(property, value);
        return self;
    }

    static T Set<T>(T self, string name, object value) where T : BindableObject => Set(self, Property(self, name), value);

    static T Bind<T>(T self, BindableProperty property, Func<BindingBuilder, BindingBuilder> binding) where T : BindableObject
    {
        self.SetBinding(property, binding(new BindingBuilder()).ToBinding());
        return self;
    }

    /// <summary>
    /// This stub finds the property by name when the page is built, so an element type with no
    /// public static field named name + "Property" throws ArgumentException at run time;
    /// FmgLib.MauiMarkup's own extensions are typed per control, so it has no such runtime lookup
    /// or failure.
    /// </summary>
    static BindableProperty Property(BindableObject self, string name)
        => self.GetType().GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) as BindableProperty
           ?? throw new ArgumentException($"{self.GetType().Name} has no bindable property {name}.");

    #region Any element
    public static T Row<T>(this T self, int row) where T : BindableObject => Set(self, Grid.RowProperty, row);
    public static T Column<T>(this T self, int column) where T : BindableObject => Set(self, Grid.ColumnProperty, column);
    public static T Column<T>(this T self, int column, int span) where T : BindableObject => self.Column(column).ColumnSpan(span);
    public static T ColumnSpan<T>(this T self, int span) where T : BindableObject => Set(self, Grid.ColumnSpanProperty, span);
    public static T BindingContext<T>(this T self, object context) where T : BindableObject => Set(self, BindableObject.BindingContextProperty, context);

    public static T Assign<T>(this T self, out T variable)
    {
        variable = self;
        return self;
    }
    #endregion

    #region VisualElement, View
    public static T BackgroundColor<T>(this T self, Color color) where T : VisualElement => Set(self, VisualElement.BackgroundColorProperty, color);
    public static T IsVisible<T>(this T self, bool visible) where T : VisualElement => Set(self, VisualElement.IsVisibleProperty, visible);
    public static T IsVisible<T>(this T self, Func<BindingBuilder, BindingBuilder> binding) where T : VisualElement => Bind(self, VisualElement.IsVisibleProperty, binding);
    public static T IsEnabled<T>(this T self, bool enabled) where T : VisualElement => Set(self, VisualElement.IsEnabledProperty, enabled);
    public static T IsEnabled<T>(this T self, Func<BindingBuilder, BindingBuilder> binding) where T : VisualElement => Bind(self, VisualElement.IsEnabledProperty, binding);
    public static T WidthRequest<T>(this T self, double width) where T : VisualElement => Set(self, VisualElement.WidthRequestProperty, width);
    public static T HeightRequest<T>(this T self, double height) where T : VisualElement => Set(self, VisualElement.HeightRequestProperty, height);
    public static T SizeRequest<T>(this T self, double size) where T : VisualElement => self.WidthRequest(size).HeightRequest(size);

    public static T OnLoaded<T>(this T self, EventHandler handler) where T : VisualElement
    {
        self.Loaded += handler;
        return self;
    }

    public static T Margin<T>(this T self, Thickness margin) where T : View => Set(self, Microsoft.Maui.Controls.View.MarginProperty, margin);
    public static T Margin<T>(this T self, double left, double top, double right, double bottom) where T : View => self.Margin(new Thickness(left, top, right, bottom));
    public static T HorizontalOptions<T>(this T self, LayoutOptions options) where T : View => Set(self, Microsoft.Maui.Controls.View.HorizontalOptionsProperty, options);
    public static T VerticalOptions<T>(this T self, LayoutOptions options) where T : View => Set(self, Microsoft.Maui.Controls.View.VerticalOptionsProperty, options);
    public static T FillHorizontal<T>(this T self) where T : View => self.HorizontalOptions(LayoutOptions.Fill);
    public static T FillVertical<T>(this T self) where T : View => self.VerticalOptions(LayoutOptions.Fill);
    public static T FillBothDirections<T>(this T self) where T : View => self.FillHorizontal().FillVertical();
    public static T Center<T>(this T self) where T : View => self.HorizontalOptions(LayoutOptions.Center).VerticalOptions(LayoutOptions.Center);
    public static T AlignLeft<T>(this T self) where T : View => self.HorizontalOptions(LayoutOptions.Start);
    public static T AlignRight<T>(this T self) where T : View => self.HorizontalOptions(LayoutOptions.End);

    public static T GestureRecognizers<T>(this T self, params IGestureRecognizer[] recognizers) where T : View
    {
        foreach (var recognizer in recognizers)
            self.GestureRecognizers.Add(recognizer);
        return self;
    }
    #endregion

    #region Text (Label, Button, Entry, DatePicker, Picker)
    public static T Text<T>(this T self, string text) where T : BindableObject, IText => Set(self, "Text", text);
    public static T Text<T>(this T self, Func<BindingBuilder, BindingBuilder> binding) where T : BindableObject, IText => Bind(self, Property(self, "Text"), binding);
    public static T TextColor<T>(this T self, Color color) where T : BindableObject, ITextStyle => Set(self, "TextColor", color);

    public static T TextColor<T>(this T self, Func<AppThemeBuilder<Color>, AppThemeBuilder<Color>> theme) where T : BindableObject, ITextStyle
    {
        var colors = theme(new AppThemeBuilder<Color>());
        self.SetAppThemeColor(Property(self, "TextColor"), colors.Light, colors.Dark);
        return self;
    }

    public static T FontSize<T>(this T self, double size) where T : BindableObject, ITextStyle => Set(self, "FontSize", size);
    public static T FontAttributes<T>(this T self, FontAttributes attributes) where T : BindableObject, ITextStyle => Set(self, "FontAttributes", attributes);
    public static T HorizontalTextAlignment<T>(this T self, TextAlignment alignment) where T : BindableObject, ITextAlignment => Set(self, "HorizontalTextAlignment", alignment);
    public static T VerticalTextAlignment<T>(this T self, TextAlignment alignment) where T : BindableObject, ITextAlignment => Set(self, "VerticalTextAlignment", alignment);
    public static T TextCenter<T>(this T self) where T : BindableObject, ITextAlignment => self.HorizontalTextAlignment(TextAlignment.Center).VerticalTextAlignment(TextAlignment.Center);
    public static T MaxLines<T>(this T self, int lines) where T : Label => Set(self, Label.MaxLinesProperty, lines);
    #endregion

    #region Padding, Content, layouts
    public static T Padding<T>(this T self, Thickness padding) where T : BindableObject, IPadding => Set(self, "Padding", padding);
    public static T Padding<T>(this T self, double left, double top, double right, double bottom) where T : BindableObject, IPadding => self.Padding(new Thickness(left, top, right, bottom));

    public static T Content<T>(this T self, View content) where T : IContentView
    {
        switch (self)
        {
            case ContentPage page: page.Content = content; break;
            case ContentView view: view.Content = content; break;
            case Border border: border.Content = content; break;
            case ScrollView scroll: scroll.Content = content; break;
            default: throw new NotSupportedException($"Content of {self.GetType().Name}");
        }
        return self;
    }

    public static T Children<T>(this T self, params IView[] children) where T : Layout
    {
        foreach (var child in children)
            self.Children.Add(child);
        return self;
    }

    public static T RowDefinitions<T>(this T self, Action<DefinitionBuilder> rows) where T : Grid
    {
        var builder = new DefinitionBuilder();
        rows(builder);
        self.RowDefinitions = new RowDefinitionCollection(builder.Lengths.Select(l => new RowDefinition(l)).ToArray());
        return self;
    }

    public static T ColumnDefinitions<T>(this T self, Action<DefinitionBuilder> columns) where T : Grid
    {
        var builder = new DefinitionBuilder();
        columns(builder);
        self.ColumnDefinitions = new ColumnDefinitionCollection(builder.Lengths.Select(l => new ColumnDefinition(l)).ToArray());
        return self;
    }

    public static T Spacing<T>(this T self, double spacing) where T : Grid => Set(self, Grid.RowSpacingProperty, spacing).ColumnSpacing(spacing);
    public static T ColumnSpacing<T>(this T self, double spacing) where T : Grid => Set(self, Grid.ColumnSpacingProperty, spacing);
    public static T Direction<T>(this T self, FlexDirection direction) where T : FlexLayout => Set(self, FlexLayout.DirectionProperty, direction);
    #endregion

    #region Controls
    public static T ImageSource<T>(this T self, ImageSource source) where T : Button => Set(self, Button.ImageSourceProperty, source);
    public static T Command<T>(this T self, ICommand command) where T : Button => Set(self, Button.CommandProperty, command);
    public static T CommandParameter<T>(this T self, Func<BindingBuilder, BindingBuilder> binding) where T : Button => Bind(self, Button.CommandParameterProperty, binding);
    public static T BorderWidth<T>(this T self, double width) where T : Button => Set(self, Button.BorderWidthProperty, width);

    public static T OnClicked<T>(this T self, EventHandler handler) where T : Button
    {
        self.Clicked += handler;
        return self;
    }

    public static T IsPassword<T>(this T self, bool password) where T : Entry => Set(self, Entry.IsPasswordProperty, password);
    public static T IsReadOnly<T>(this T self, bool readOnly) where T : InputView => Set(self, InputView.IsReadOnlyProperty, readOnly);
    public static T SelectionLength<T>(this T self, int length) where T : InputView => Set(self, InputView.SelectionLengthProperty, length);
    public static T TextTransform<T>(this T self, TextTransform transform) where T : InputView => Set(self, InputView.TextTransformProperty, transform);

    public static T OnCompleted<T>(this T self, EventHandler handler) where T : Entry
    {
        self.Completed += handler;
        return self;
    }

    public static T OnTextChanged<T>(this T self, EventHandler<TextChangedEventArgs> handler) where T : InputView
    {
        self.TextChanged += handler;
        return self;
    }

    public static T Format<T>(this T self, string format) where T : DatePicker => Set(self, DatePicker.FormatProperty, format);
    public static T IsRunning<T>(this T self, bool running) where T : ActivityIndicator => Set(self, ActivityIndicator.IsRunningProperty, running);
    public static T Source<T>(this T self, ImageSource source) where T : Image => Set(self, Image.SourceProperty, source);
    public static T Stroke<T>(this T self, Brush stroke) where T : Border => Set(self, Border.StrokeProperty, stroke);
    public static T StrokeThickness<T>(this T self, double thickness) where T : Border => Set(self, Border.StrokeThicknessProperty, thickness);
    public static T StrokeShape<T>(this T self, IShape shape) where T : Border => Set(self, Border.StrokeShapeProperty, shape);
    public static TapGestureRecognizer NumberOfTapsRequired(this TapGestureRecognizer self, int taps) => Set(self, TapGestureRecognizer.NumberOfTapsRequiredProperty, taps);
    public static TapGestureRecognizer Command(this TapGestureRecognizer self, ICommand command) => Set(self, TapGestureRecognizer.CommandProperty, command);
    #endregion

    #region ListView, ViewCell
    public static T ItemsSource<T>(this T self, Func<BindingBuilder, BindingBuilder> binding) where T : ListView => Bind(self, ListView.ItemsSourceProperty, binding);
    public static T ItemTemplate<T>(this T self, DataTemplate template) where T : ListView => Set(self, ListView.ItemTemplateProperty, template);
    public static T RowHeight<T>(this T self, int height) where T : ListView => Set(self, ListView.RowHeightProperty, height);
    public static T VerticalScrollBarVisibility<T>(this T self, ScrollBarVisibility visibility) where T : ListView => Set(self, ListView.VerticalScrollBarVisibilityProperty, visibility);

    public static T OnItemSelected<T>(this T self, EventHandler<SelectedItemChangedEventArgs> handler) where T : ListView
    {
        self.ItemSelected += handler;
        return self;
    }

    public static T View<T>(this T self, View view) where T : ViewCell
    {
        self.View = view;
        return self;
    }
    #endregion

    #region Pages, Shell, Application
    public static T InitializeHotReload<T>(this T self) where T : IFmgLibHotReload
    {
        self.Build();
        return self;
    }

    public static T Title<T>(this T self, string title) where T : Page => Set(self, Page.TitleProperty, title);

    public static T ShellNavBarIsVisible<T>(this T self, bool visible) where T : Page
    {
        Shell.SetNavBarIsVisible(self, visible);
        return self;
    }

    // A popup laid over the whole screen: its content is not kept inside the safe area.
    public static T DisableLayout<T>(this T self, bool disable) where T : Page
    {
        self.IgnoresContainerArea = disable;
        return self;
    }

    public static T FlyoutBehavior<T>(this T self, FlyoutBehavior behavior) where T : Shell => Set(self, Shell.FlyoutBehaviorProperty, behavior);

    public static T Items<T>(this T self, params ShellItem[] items) where T : Shell
    {
        foreach (var item in items)
            self.Items.Add(item);
        return self;
    }

    public static T Resources<T>(this T self, ResourceDictionary resources) where T : Application
    {
        self.Resources = resources;
        return self;
    }

    public static T MainPage<T>(this T self, Page page) where T : Application
    {
        self.MainPage = page;
        return self;
    }

    public static T UserAppTheme<T>(this T self, AppTheme theme) where T : Application
    {
        self.UserAppTheme = theme;
        return self;
    }
    #endregion
}

// Members whose names FmgLibMauiMarkup already uses for another owner type.
public static class ShellContentExtension
{
    public static T Title<T>(this T self, string title) where T : BaseShellItem
    {
        self.Title = title;
        return self;
    }

    public static T ContentTemplate<T>(this T self, Func<object> content) where T : ShellContent
    {
        self.ContentTemplate = new DataTemplate(content);
        return self;
    }
}

public static class PickerExtension
{
    public static T ItemsSource<T>(this T self, System.Collections.IList items) where T : Picker
    {
        self.ItemsSource = items;
        return self;
    }

    public static T ItemsSource<T>(this T self, Func<BindingBuilder, BindingBuilder> binding) where T : Picker
    {
        self.SetBinding(Picker.ItemsSourceProperty, binding(new BindingBuilder()).ToBinding());
        return self;
    }

    public static T SelectedItem<T>(this T self, Func<BindingBuilder, BindingBuilder> binding) where T : Picker
    {
        self.SetBinding(Picker.SelectedItemProperty, binding(new BindingBuilder()).ToBinding());
        return self;
    }

    public static T SelectedIndex<T>(this T self, int index) where T : Picker
    {
        self.SelectedIndex = index;
        return self;
    }

    public static T ItemDisplayBinding<T>(this T self, BindingBase binding) where T : Picker
    {
        self.ItemDisplayBinding = binding;
        return self;
    }
}
