// Stand-in for Mopups' popup navigation (IPopupNavigation, MopupService) and its app-builder hook.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;
using Mopups.Interfaces;
using Mopups.Pages;

namespace Mopups.Interfaces
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Mopups.Services
{
    // One stack for the whole app; the top page is the one on screen. A pushed page is shown in the
    // app's window (MAUI raises Appearing only for a page in a window of the app) and raises
    // Appearing; popping or removing raises its Disappearing and takes it out of the window.
    // Popping with nothing shown does nothing.
    public class MopupService : IPopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new MopupService();

        readonly List<PopupPage> stack = new();

        public IReadOnlyList<PopupPage> PopupStack => stack.AsReadOnly();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            ArgumentNullException.ThrowIfNull(page);
            stack.Add(page);
            page.Parent ??= Application.Current?.Windows.LastOrDefault();
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
            => stack.Count == 0 ? Task.CompletedTask : RemovePageAsync(stack[^1], animate);

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (stack.Remove(page))
            {
                page.SendDisappearing();
                if (page.Parent is Window)
                    page.Parent = null;
            }
            return Task.CompletedTask;
        }
    }
}

namespace Mopups.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder ConfigureMopups(this MauiAppBuilder builder)
        {
            builder.Services.AddSingleton<IPopupNavigation>(Services.MopupService.Instance);
            return builder;
        }
    }
}
