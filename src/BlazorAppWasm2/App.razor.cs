/*
 * Renders the app's page as three child components in a fixed order: the toolbar, then the
 * designer canvas, then the gallery, with no parameters passed to any of them.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Aphalina.Drawing.Blazor;
using BlazorAppWasm2.Controls;

namespace BlazorAppWasm2
{
    public class App : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Each child keeps a fixed sequence number, so Blazor's diff matches the same
            // component across re-renders.
            builder.OpenComponent<Toolbar>(0);
            builder.CloseComponent();
            builder.OpenComponent<DesignerView>(1);
            builder.CloseComponent();
            builder.OpenComponent<GalleryView>(2);
            builder.CloseComponent();
        }
    }
}
