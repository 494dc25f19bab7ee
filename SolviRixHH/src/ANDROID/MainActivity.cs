/*
 * Declares the Android launcher activity that hosts the MAUI app. The listed configuration changes
 * are handled in place instead of recreating the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace SolviRix.HH.ANDROID;

[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
public class MainActivity : MauiAppCompatActivity
{
}
