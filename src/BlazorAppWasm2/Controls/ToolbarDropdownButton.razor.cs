/*
 * Renders a text button with a down-arrow that toggles a menu panel, filled with the ChildContent
 * the parent passes. The open state lives in isOpen: clicking the button flips it, and the
 * component re-renders because the click callback targets this. While open, the component cascades
 * itself to the menu content so ToolbarDropdownItem children can call Close after running their
 * action.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;

namespace BlazorAppWasm2.Controls
{
    public class ToolbarDropdownButton : ComponentBase
    {
        [Parameter]
        public string Text { get; set; } = "";

        [Parameter]
        public RenderFragment ChildContent { get; set; }


        /// <summary>
        /// The menu starts closed; only Click and Close change this flag.
        /// </summary>
        bool isOpen = false;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "relative");

            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "type", "button");
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Click));
            builder.AddAttribute(5, "style", "height: 40px;");
            builder.AddAttribute(6, "class", "inline-flex flex-row p-2 justify-center items-center focus:outline-none text-gray-50 hover:bg-gray-700 active:bg-black active:text-blue-500 transition");
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "text-sm");
            builder.AddContent(9, Text);
            builder.CloseElement();
            builder.AddMarkupContent(10, "\r\n        ");
            builder.AddMarkupContent(11, "<svg class=\"-mr-1 ml-2 h-3 w-3\" viewBox=\"0 0 20 20\" fill=\"currentColor\" aria-hidden=\"true\"><path fill-rule=\"evenodd\" d=\"M5.293 7.293a1 1 0 011.414 0L10 10.586l3.293-3.293a1 1 0 111.414 1.414l-4 4a1 1 0 01-1.414 0l-4-4a1 1 0 010-1.414z\" clip-rule=\"evenodd\"></path></svg>");
            builder.CloseElement();

            // The menu markup exists only while open, so closing removes it from the DOM rather
            // than hiding it.
            if (isOpen)
            {
                builder.OpenComponent<CascadingValue<ToolbarDropdownButton>>(12);
                // IsFixed tells Blazor the cascaded value never changes, so descendants are not
                // tracked for updates to it.
                builder.AddAttribute(13, "IsFixed", true);
                builder.AddAttribute(14, "Value", this);
                builder.AddAttribute(15, "ChildContent", (RenderFragment)(menu =>
                {
                    menu.OpenElement(16, "div");
                    // Absolutely positioned against the relative outer div and aligned to its
                    // right edge.
                    menu.AddAttribute(17, "class", "origin-top-right absolute right-0 mt-2 w-56 rounded-md shadow-lg bg-gray-800 ring-1 ring-black ring-opacity-5 focus:outline-none");
                    menu.AddAttribute(18, "role", "menu");
                    menu.AddAttribute(19, "aria-orientation", "vertical");
                    menu.AddAttribute(20, "aria-labelledby", "menu-button");
                    menu.AddAttribute(21, "tabindex", "-1");
                    menu.OpenElement(22, "div");
                    menu.AddAttribute(23, "class", "py-1 flex flex-col items-stretch");
                    menu.AddAttribute(24, "role", "none");
                    menu.AddContent(25, ChildContent);
                    menu.CloseElement();
                    menu.CloseElement();
                }));
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// No StateHasChanged is needed here, because the callback created with this as receiver
        /// re-renders the component after this runs.
        /// </summary>
        void Click()
        {
            isOpen = !isOpen;
        }

        /// <summary>
        /// Called from a child item's click handler, which re-renders the item rather than this
        /// component, so the explicit StateHasChanged is what removes the menu.
        /// </summary>
        public void Close()
        {
            isOpen = false;
            StateHasChanged();
        }

    }
}
