/*
 * Renders one square icon toolbar button, taking its icon from a CSS class built from IconName and
 * its tooltip from the title attribute, and forwarding clicks to the parent's OnClick callback.
 * IsChecked and IsEnabled only change the styling and the disabled attribute, and the button keeps
 * no state of its own.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;
using Aphalina.Drawing.Blazor;

namespace BlazorAppWasm2.Controls
{
    public class ToolbarButton : ComponentBase
    {
        [Parameter]
        public string IconName { get; set; } = "";
        [Parameter]
        public EventCallback<MouseEventArgs> OnClick { get; set; }
        [Parameter]
        public string Tooltip { get; set; } = "";
        [Parameter]
        public bool IsEnabled { get; set; } = true;
        [Parameter]
        public bool IsChecked { get; set; }

        /// <summary>
        /// Class list assembled through MarkupHelpers.Then from IsChecked (text colour) and
        /// IsEnabled (hover and active effects); disabled:text-gray-500 takes effect while the
        /// disabled attribute is present.
        /// </summary>
        string Css => $"focus:outline-none {MarkupHelpers.Then(IsChecked, "text-yellow-500", "text-gray-50")} disabled:text-gray-500 {MarkupHelpers.Then(IsEnabled, "hover:bg-gray-700 active:bg-black active:text-blue-500")} transition";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "button");
            // Blazor omits a boolean attribute whose value is false, so an enabled button carries
            // no disabled attribute.
            builder.AddAttribute(1, "disabled", !IsEnabled);
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));
            builder.AddAttribute(3, "class", Css);
            builder.AddAttribute(4, "style", "width: 40px; height: 40px; margin: 0px;");
            // tabindex -1 keeps the button out of the keyboard tab order.
            builder.AddAttribute(5, "tabindex", "-1");
            builder.AddAttribute(6, "title", Tooltip);
            builder.OpenElement(7, "i");
            builder.AddAttribute(8, "class", "icon icon-" + IconName);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
