// Stands in for Aphalina's drawing canvas (Aphalina.Drawing.Blazor), which no registry serves:
// a click acts with the active tool, and the first page's shapes are drawn as SVG at the zoom's scale.
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Aphalina.Diagrams;
using Aphalina.Diagrams.UI;
using Aphalina.Drawing.UI;

namespace Aphalina.Drawing.Blazor
{
    public class DesignerView : ComponentBase
    {
        [Inject]
        DemoEnvironment Env { get; set; }

        private DocumentModel documentModel;

        protected override void OnInitialized()
        {
            Env.MainModel.PropertyChanged += (o, args) =>
            {
                if (args.PropertyName == "DocumentModel")
                    Follow();
            };
            Follow();
        }

        private void Follow()
        {
            if (documentModel != null)
            {
                documentModel.CommandsUpdated -= Update;
                documentModel.ViewModel.UpdateScrollBars -= Update;
            }
            documentModel = ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel;
            if (documentModel != null)
            {
                documentModel.CommandsUpdated += Update;
                documentModel.ViewModel.UpdateScrollBars += Update;
            }
            StateHasChanged();
        }

        private void Update(object sender, EventArgs args) => StateHasChanged();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (documentModel == null)
                return;
            double scale = documentModel.ViewModel.Zoom.Scale;
            builder.OpenElement(0, "svg");
            builder.AddAttribute(1, "width", "100%");
            builder.AddAttribute(2, "height", "480");
            builder.AddAttribute(3, "style", "border: 1px solid #999; background: white;");
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Click));
            builder.OpenElement(5, "g");
            builder.AddAttribute(6, "pointer-events", "none");
            builder.AddAttribute(7, "fill", "none");
            builder.AddAttribute(8, "stroke", "black");
            foreach (var shape in documentModel.Document.Pages[0].Shapes)
            {
                builder.OpenElement(9, shape.Kind);
                builder.AddMultipleAttributes(10, Attributes(shape.Kind, shape.X * scale, shape.Y * scale, 80 * scale, 50 * scale));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        // The attributes that draw a shape of the kind in the box at (x, y), w wide and h high.
        private static Dictionary<string, object> Attributes(string kind, double x, double y, double w, double h)
        {
            static string N(double value) => value.ToString(CultureInfo.InvariantCulture);
            return kind switch
            {
                "rect" => new() { ["x"] = N(x), ["y"] = N(y), ["width"] = N(w), ["height"] = N(h) },
                "ellipse" => new() { ["cx"] = N(x + w / 2), ["cy"] = N(y + h / 2), ["rx"] = N(w / 2), ["ry"] = N(h / 2) },
                "circle" => new() { ["cx"] = N(x + h / 2), ["cy"] = N(y + h / 2), ["r"] = N(h / 2) },
                "line" => new() { ["x1"] = N(x), ["y1"] = N(y), ["x2"] = N(x + w), ["y2"] = N(y + h) },
                _ => new() { ["points"] = $"{N(x)},{N(y + h)} {N(x + w / 3)},{N(y)} {N(x + 2 * w / 3)},{N(y + h)} {N(x + w)},{N(y)}" }
            };
        }

        private void Click(MouseEventArgs args)
        {
            var zoom = documentModel.ViewModel.Zoom;
            if (documentModel.ZoomTool.IsActive)
                zoom.Scale *= 2;
            else if (documentModel.Tool.ShapeKind != null)
            {
                var shape = new Shape { Kind = documentModel.Tool.ShapeKind, X = args.OffsetX / zoom.Scale, Y = args.OffsetY / zoom.Scale };
                var shapes = documentModel.Document.Pages[0].Shapes;
                documentModel.Execute(() => shapes.Add(shape), () => shapes.Remove(shape));
            }
        }
    }
}
