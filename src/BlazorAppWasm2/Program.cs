/*
 * Starts the WebAssembly host with App mounted on the element whose id is app, after registering
 * the services its components inject.
 */
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Aphalina.Drawing.Blazor;
using Aphalina.Drawing.UI;
using BlazorAppWasm2.Pages;

namespace BlazorAppWasm2
{
    public class Program
    {
        public static async Task Main(string[] args)
        {
            var builder = WebAssemblyHostBuilder.CreateDefault(args);
            builder.RootComponents.Add<App>("#app");
            AddServices(builder.Services);
            await builder.Build().RunAsync();
        }

        /// <summary>
        /// Called by Main and also by the test class constructor, so tests build the same
        /// registrations as the running app.
        /// </summary>
        public static void AddServices(IServiceCollection services)
        {
            // A singleton, so every component that injects DemoEnvironment shares one main model,
            // and a document opened from the gallery is the one the designer follows.
            services.AddSingleton<DemoEnvironment>();
            services.AddSingleton<IGalleryService, GrapholiteGalleryService>();
        }
    }
}
