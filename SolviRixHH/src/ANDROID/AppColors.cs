/*
 * Holds the app's palette as static fields. Hex strings become colors through the FmgLib ToColor
 * extension, and a few colors come from the built-in Colors set. The brush fields wrap some of
 * these colors in SolidColorBrush instances for properties that take a brush rather than a color.
 */
using FmgLib.MauiMarkup.Core;

namespace SolviRix.HH.ANDROID;

public class AppColors
{
    public static readonly Color Primary = "#512BD4".ToColor();
    public static readonly Color Secondary = "#DFD8F7".ToColor();
    public static readonly Color Tertiary = "#2B0B98".ToColor();
    public static readonly Color Gray100 = "#E1E1E1".ToColor();
    public static readonly Color Gray200 = "#C8C8C8".ToColor();
    public static readonly Color Gray300 = "#ACACAC".ToColor();
    public static readonly Color Gray400 = "#919191".ToColor();
    public static readonly Color Gray500 = "#6E6E6E".ToColor();
    public static readonly Color Gray600 = "#404040".ToColor();
    public static readonly Color Gray900 = "#212121".ToColor();
    public static readonly Color Gray950 = "#141414".ToColor();
    public static readonly Color BtnOk = "#00a600".ToColor();
    public static readonly Color BtnCancel = "#f80000".ToColor();
    public static readonly Color txtHeader = "#000080".ToColor();

    public static readonly Color FormBackground = Colors.WhiteSmoke;
    public static readonly Color LabelCaption = Colors.Black;
    public static readonly Color PopupBackground = "#90000000".ToColor();
    public static readonly Color HeaderBackground = "#0009f4".ToColor();

    /// <summary>
    /// Static field initializers run in the order written, so each brush must stay below the color
    /// it wraps; moved above it, the brush would capture a color field that is still null. Each
    /// brush is also one shared instance: readonly stops the field from being reassigned but not
    /// the brush from being changed, so setting a brush's Color would recolor every view that uses
    /// it.
    /// </summary>
    public static readonly SolidColorBrush PrimaryBrush = new SolidColorBrush(Primary);
    public static readonly SolidColorBrush SecondaryBrush = new SolidColorBrush(Secondary);
    public static readonly SolidColorBrush TertiaryBrush = new SolidColorBrush(Tertiary);
    public static readonly SolidColorBrush WhiteBrush = new SolidColorBrush(Colors.White);
    public static readonly SolidColorBrush BlackBrush = new SolidColorBrush(Colors.Black);
    public static readonly SolidColorBrush Gray100Brush = new SolidColorBrush(Gray100);
    public static readonly SolidColorBrush Gray200Brush = new SolidColorBrush(Gray200);
    public static readonly SolidColorBrush Gray300Brush = new SolidColorBrush(Gray300);
    public static readonly SolidColorBrush Gray400Brush = new SolidColorBrush(Gray400);
    public static readonly SolidColorBrush Gray500Brush = new SolidColorBrush(Gray500);
    public static readonly SolidColorBrush Gray600Brush = new SolidColorBrush(Gray600);
    public static readonly SolidColorBrush Gray900Brush = new SolidColorBrush(Gray900);
    public static readonly SolidColorBrush Gray950Brush = new SolidColorBrush(Gray950);

}
