/*
 * A bold, single-line, 20-point caption label in the app's caption colour, aligned to the start
 * horizontally and centred vertically, with a stored name.
 */
using static FmgLib.MauiMarkup.FmgLibMauiMarkup;

namespace SolviRix.HH.ANDROID.Source.Components
{
    public class MyLabel : Label
    {
        public string Name;
        public MyLabel(string Name)
        {
            this.Name = Name;
            FontSize = 20;
            FontAttributes = FontAttributes.Bold;
            TextColor = AppColors.LabelCaption;
            this.HorizontalOptions(LayoutOptions.Start);
            this.VerticalOptions(LayoutOptions.Center);
            this.MaxLines = 1;
        }
    }
}
