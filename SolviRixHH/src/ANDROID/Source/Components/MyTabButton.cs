/*
 * A grey-bordered button with a given title, width and height that keeps the content view passed
 * in on its public View field.
 */
using Microsoft.Maui.Graphics;

namespace SolviRix.HH.ANDROID.Source.Components
{
    public class MyTabButton : Button
    {
        public ContentView View;
        public MyTabButton(string title, double width, double height, ContentView view)
        {
            this.Text = title;
            this.WidthRequest = width;
            this.HeightRequest = height;
            this.Margin = new Thickness(1, 2, 0, 0);
            this.BackgroundColor = Colors.WhiteSmoke;
            this.TextColor = Colors.Gray;
            this.BorderColor = Colors.Gray;
            this.BorderWidth = 1;
            this.View = view;
            this.FontSize = 14;
        }
    }
}
