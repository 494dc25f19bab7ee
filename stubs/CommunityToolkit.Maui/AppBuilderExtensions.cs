// Stand-in for CommunityToolkit.Maui and CommunityToolkit.Maui.Markup: the app-builder hooks and
// AddScopedWithShellRoute, which registers a page and its view model and a Shell route that builds
// the page from the app's services.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        // The app uses no toolkit control, behavior or converter, so there is nothing to register.
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }

    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddScopedWithShellRoute<TPage, TViewModel>(this IServiceCollection services, string route)
            where TPage : NavigableElement where TViewModel : class
        {
            services.AddScoped<TPage>();
            services.AddScoped<TViewModel>();
            Routing.RegisterRoute(route, new ServiceRouteFactory<TPage>());
            return services;
        }

        sealed class ServiceRouteFactory<TPage> : RouteFactory where TPage : NavigableElement
        {
            public override Element GetOrCreate()
                => GetOrCreate(Application.Current?.Handler?.MauiContext?.Services
                    ?? throw new InvalidOperationException($"No app services to build the page of route {typeof(TPage).Name}."));

            public override Element GetOrCreate(IServiceProvider services) => services.GetRequiredService<TPage>();
        }
    }
}

namespace CommunityToolkit.Maui.Markup
{
    public static class AppBuilderExtensions
    {
        // Markup is a set of extension methods only; nothing is registered.
        public static MauiAppBuilder UseMauiCommunityToolkitMarkup(this MauiAppBuilder builder) => builder;
    }
}
