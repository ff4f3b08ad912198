/*
 * Renders the editor's dark toolbar, which has undo and redo buttons, one toggle button per
 * drawing tool, and a zoom dropdown. All of them act on the DocumentModel held by the injected
 * DemoEnvironment's MainModel. OnInitialized binds that model and follows MainModel's
 * "DocumentModel" property changes. The DocumentModel setter moves the event subscriptions to the
 * new model and seeds the cached zoom value. Those handlers call StateHasChanged, so undo/redo
 * enablement, the checked tool and the zoom label stay current after changes made elsewhere.
 * BuildRenderTree and the click handlers read the model from Env at the moment they run, and do
 * nothing model-related when there is none.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Aphalina.Diagrams.UI;
using System.ComponentModel;
using Aphalina.Drawing.UI;
using Aphalina.Drawing.Blazor;

namespace BlazorAppWasm2.Controls
{
    public class Toolbar : ComponentBase
    {
        /// <summary>
        /// Supplies MainModel, which this component casts to DesignerModelBase&lt;DocumentModel&gt;
        /// wherever it needs the document; a MainModel of another type makes those casts throw
        /// InvalidCastException.
        /// </summary>
        [Inject]
        DemoEnvironment Env { get; set; }

        /// <summary>
        /// Model whose events are currently subscribed; it is assigned only through the
        /// DocumentModel property so the subscriptions stay paired with it.
        /// </summary>
        private DocumentModel documentModel;

        /// <summary>
        /// Each render takes the model straight from Env rather than from the field, and the
        /// null-conditionals below let the toolbar render with every model-dependent button
        /// disabled and unchecked when no document is loaded.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            DocumentModel dm = ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel;
            // Markup for the thin vertical divider placed after Redo and after the Line button;
            // the newline-and-space text around it, like the plain "\r\n    " content between
            // buttons, is only whitespace between elements.
            const string separator = "\r\n    <span class=\"bg-gray-600\" style=\"width: 1px; height: 32px; margin: 4px;\"></span>\r\n    ";

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "flex flex-row bg-gray-800 rounded shadow px-2 ");

            // Sequence numbers are fixed literals, unique within this builder, so Blazor's diff
            // pairs each button with its previous render and updates only the attributes that
            // changed.
            builder.OpenComponent<ToolbarButton>(2);
            builder.AddAttribute(3, "IconName", "undo2");
            // Creating the callback with this as receiver makes Blazor re-render the toolbar after
            // the click, so the Undo/Redo enabled states are recomputed once Undo has run.
            builder.AddAttribute(4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => dm?.Undo()));
            // Disabled when no document is loaded; otherwise the model decides.
            builder.AddAttribute(5, "IsEnabled", dm?.UndoIsEnabled() ?? false);
            builder.AddAttribute(6, "Tooltip", "Undo");
            builder.CloseComponent();
            builder.AddMarkupContent(7, "\r\n    ");

            builder.OpenComponent<ToolbarButton>(8);
            builder.AddAttribute(9, "IconName", "redo2");
            builder.AddAttribute(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => dm?.Redo()));
            builder.AddAttribute(11, "IsEnabled", dm?.RedoIsEnabled() ?? false);
            builder.AddAttribute(12, "Tooltip", "Redo");
            builder.CloseComponent();
            builder.AddMarkupContent(13, separator);

            builder.OpenComponent<ToolbarButton>(14);
            builder.AddAttribute(15, "IconName", "select");
            builder.AddAttribute(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SwitchToSelect));
            // IsChecked mirrors each tool's IsActive; a "Tool" property change handled in
            // documentModel_PropertyChanged re-renders the toolbar so these highlights follow tool
            // switches made elsewhere.
            builder.AddAttribute(17, "IsChecked", dm?.DefaultTool.IsActive ?? false);
            // Tool buttons need only a loaded document to be enabled, unlike Undo and Redo, which
            // also ask the model.
            builder.AddAttribute(18, "IsEnabled", dm != null);
            builder.AddAttribute(19, "Tooltip", "Select");
            builder.CloseComponent();
            builder.AddMarkupContent(20, "\r\n    ");

            builder.OpenComponent<ToolbarButton>(21);
            builder.AddAttribute(22, "IconName", "draw");
            builder.AddAttribute(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SwitchToRecognize));
            builder.AddAttribute(24, "IsChecked", dm?.RecognizeTool.IsActive ?? false);
            builder.AddAttribute(25, "IsEnabled", dm != null);
            builder.AddAttribute(26, "Tooltip", "Draw and recognize");
            builder.CloseComponent();
            builder.AddMarkupContent(27, "\r\n    ");

            builder.OpenComponent<ToolbarButton>(28);
            builder.AddAttribute(29, "IconName", "freehand");
            builder.AddAttribute(30, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SwitchToFreeHand));
            builder.AddAttribute(31, "IsChecked", dm?.FreeHandTool.IsActive ?? false);
            builder.AddAttribute(32, "IsEnabled", dm != null);
            builder.AddAttribute(33, "Tooltip", "Freehand draw");
            builder.CloseComponent();
            builder.AddMarkupContent(34, "\r\n    ");

            builder.OpenComponent<ToolbarButton>(35);
            builder.AddAttribute(36, "IconName", "pan");
            builder.AddAttribute(37, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SwitchToPan));
            builder.AddAttribute(38, "IsChecked", dm?.PanTool.IsActive ?? false);
            builder.AddAttribute(39, "IsEnabled", dm != null);
            builder.AddAttribute(40, "Tooltip", "Pan");
            builder.CloseComponent();
            builder.AddMarkupContent(41, "\r\n    ");

            builder.OpenComponent<ToolbarButton>(42);
            builder.AddAttribute(43, "IconName", "zoomregion");
            builder.AddAttribute(44, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SwitchToZoom));
            builder.AddAttribute(45, "IsChecked", dm?.ZoomTool.IsActive ?? false);
            builder.AddAttribute(46, "IsEnabled", dm != null);
            builder.AddAttribute(47, "Tooltip", "Zoom");
            builder.CloseComponent();
            builder.AddMarkupContent(48, "\r\n    ");

            builder.OpenComponent<ToolbarButton>(49);
            builder.AddAttribute(50, "IconName", "rectangle");
            builder.AddAttribute(51, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SwitchToRectangle));
            builder.AddAttribute(52, "IsChecked", dm?.RectangleTool.IsActive ?? false);
            builder.AddAttribute(53, "IsEnabled", dm != null);
            builder.AddAttribute(54, "Tooltip", "Rectangle");
            builder.CloseComponent();
            builder.AddMarkupContent(55, "\r\n    ");

            builder.OpenComponent<ToolbarButton>(56);
            builder.AddAttribute(57, "IconName", "ellipse");
            builder.AddAttribute(58, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SwitchToEllipse));
            builder.AddAttribute(59, "IsChecked", dm?.EllipseTool.IsActive ?? false);
            builder.AddAttribute(60, "IsEnabled", dm != null);
            builder.AddAttribute(61, "Tooltip", "Ellipse");
            builder.CloseComponent();
            builder.AddMarkupContent(62, "\r\n    ");

            builder.OpenComponent<ToolbarButton>(63);
            builder.AddAttribute(64, "IconName", "line");
            builder.AddAttribute(65, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SwitchToLine));
            builder.AddAttribute(66, "IsChecked", dm?.LineTool.IsActive ?? false);
            builder.AddAttribute(67, "IsEnabled", dm != null);
            builder.AddAttribute(68, "Tooltip", "Line");
            builder.CloseComponent();
            builder.AddMarkupContent(69, separator);

            // Zoom dropdown labelled by ZoomText, which comes from the cached zoom field rather
            // than from reading the model during render.
            builder.OpenComponent<ToolbarDropdownButton>(70);
            builder.AddAttribute(71, "Text", ZoomText);
            // The menu items are a RenderFragment that ToolbarDropdownButton renders only while
            // its menu is open.
            builder.AddAttribute(72, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<ToolbarDropdownItem>(73);
                content.AddAttribute(74, "IconName", "actualzoom");
                content.AddAttribute(75, "Text", "Zoom to 100%");
                // ToolbarDropdownItem awaits this callback and then closes the dropdown.
                content.AddAttribute(76, "OnClickButton", EventCallback.Factory.Create(this, ActualZoomClick));
                content.CloseComponent();
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Assigning a different model moves the three event subscriptions from the old model to
        /// the new one; assigning the same instance does nothing, so repeated assignment never
        /// attaches the handlers twice.
        /// </summary>
        public DocumentModel DocumentModel
        {
            get => documentModel;
            set
            {
                if (value != documentModel)
                {
                    if (documentModel != null)
                    {
                        // Detaching from the old model first means events from a replaced document
                        // no longer re-render the toolbar.
                        documentModel.CommandsUpdated -= documentModel_CommandsUpdated;
                        documentModel.PropertyChanged -= documentModel_PropertyChanged;
                        documentModel.ViewModel.UpdateScrollBars -= documentModel_UpdateScroll;
                    }
                    documentModel = value;
                    if (documentModel != null)
                    {
                        documentModel.CommandsUpdated += documentModel_CommandsUpdated;
                        documentModel.PropertyChanged += documentModel_PropertyChanged;
                        documentModel.ViewModel.UpdateScrollBars += documentModel_UpdateScroll;
                        // Seeds the cached zoom so the label is right before any UpdateScrollBars
                        // event arrives; when the new value is null the previous zoom is kept.
                        zoom = documentModel.ViewModel.Zoom.Scale;
                    }
                    // Re-render for the new model; the setter also runs from the MainModel event
                    // handler, outside any event callback of this component, so no automatic
                    // re-render would follow.
                    StateHasChanged();
                }
            }
        }

        /// <summary>
        /// Re-rendering re-queries UndoIsEnabled and RedoIsEnabled for the Undo and Redo buttons.
        /// </summary>
        private void documentModel_CommandsUpdated(object sender, System.EventArgs args) => StateHasChanged();
        private void documentModel_UpdateScroll(object sender, System.EventArgs args)
        {
            // Comparing with the cached value skips a re-render when the event fires without a
            // scale change; for example, cached 1 and a new Scale of 1.5 updates the label to
            // "150.0%".
            if (zoom != documentModel.ViewModel.Zoom.Scale)
            {
                zoom = documentModel.ViewModel.Zoom.Scale;
                StateHasChanged();
            }
        }
        private void documentModel_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only "Tool" and "CanRedo" lead to a render here; args?. tolerates a null argument,
            // which then causes no render.
            if (args?.PropertyName == "Tool" || args?.PropertyName == "CanRedo")
                StateHasChanged();
        }

        /// <summary>
        /// Last known zoom scale, with 1 meaning 100%; only the DocumentModel setter and
        /// documentModel_UpdateScroll change it.
        /// </summary>
        private double zoom = 1;
        /// <summary>
        /// The format "#.0" keeps one decimal and drops a leading zero: 1 gives "100.0%", 1.5 gives
        /// "150.0%", and 0.005 gives ".5%".
        /// </summary>
        public string ZoomText => (zoom * 100).ToString("#.0") + "%";
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Rebinds whenever MainModel reports a new DocumentModel, going through the setter so
            // the subscriptions move with it.
            Env.MainModel.PropertyChanged += (object o, PropertyChangedEventArgs args) =>
            {
                if (args.PropertyName == "DocumentModel")
                {
                    DocumentModel = ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel;
                }
            };
            // Binds the model present at startup; the handler above only covers later changes.
            DocumentModel = ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel;
        }
        /// <summary>
        /// Each Switch method looks up the document at click time and activates one tool by setting
        /// its IsActive, doing nothing when there is no document; the toolbar then re-renders
        /// because the callback was created with this as receiver.
        /// </summary>
        private void SwitchToSelect()
        {
            if (((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel != null)
                ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel.DefaultTool.IsActive = true;
        }

        private void SwitchToPan()
        {
            if (((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel != null)
                ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel.PanTool.IsActive = true;
        }
        private void SwitchToZoom()
        {
            if (((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel != null)
                ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel.ZoomTool.IsActive = true;
        }
        private void SwitchToRecognize()
        {
            if (((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel != null)
                ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel.RecognizeTool.IsActive = true;
        }
        private void SwitchToFreeHand()
        {
            if (((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel != null)
                ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel.FreeHandTool.IsActive = true;
        }
        private void SwitchToRectangle()
        {
            if (((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel != null)
                ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel.RectangleTool.IsActive = true;
        }
        private void SwitchToEllipse() {
            if (((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel != null)
                ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel.EllipseTool.IsActive = true;
        }
        private void SwitchToLine()
        {
            if (((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel != null)
                ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel.LineTool.IsActive = true;
        }
        /// <summary>
        /// With no document the null-conditional makes this a no-op; the zoom label refreshes only
        /// when documentModel_UpdateScroll sees a new scale.
        /// </summary>
        private void ActualZoomClick() => ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel?.ZoomToActual();
    }
}
