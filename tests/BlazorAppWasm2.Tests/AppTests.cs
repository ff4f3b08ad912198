/*
 * Drives the whole app through bUnit, acting only on rendered markup. Toolbar buttons are found by
 * title, the designer canvas by its 480 height, and gallery items by their text. Each test renders
 * App with the app's own services and then checks one behaviour. The behaviours covered are the
 * gallery's groups and the blank flow chart it builds, toolbar states before and after a document
 * opens, undo and redo of a drawn shape, zooming in and back, and switching to a second document.
 */
using Bunit;
using Xunit;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Aphalina.Diagrams;
using Aphalina.Diagrams.FlowCharts;
using Aphalina.Drawing;
using Aphalina.Drawing.UI;

namespace BlazorAppWasm2.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own service container and
    /// thus its own singleton main model.
    /// </summary>
    public class AppTests : BunitContext
    {
        /// <summary>
        /// Every toolbar tool's title, used to check that all are enabled and that exactly one is
        /// checked.
        /// </summary>
        private static readonly string[] Tools = { "Select", "Draw and recognize", "Freehand draw", "Pan", "Zoom", "Rectangle", "Ellipse", "Line" };

        public AppTests()
        {
            Program.AddServices(Services);
        }

        private static void Click(IRenderedComponent<App> app, string title) => app.Find($"button[title='{title}']").Click();
        private static bool IsEnabled(IRenderedComponent<App> app, string title) => !app.Find($"button[title='{title}']").HasAttribute("disabled");
        /// <summary>
        /// A tool counts as checked when its button carries the text-yellow-500 class.
        /// </summary>
        private static bool IsChecked(IRenderedComponent<App> app, string title) => app.Find($"button[title='{title}']").ClassList.Contains("text-yellow-500");
        /// <summary>
        /// The zoom label is the span inside the first button directly under div.relative; clicking
        /// that same button opens the zoom menu.
        /// </summary>
        private static string ZoomText(IRenderedComponent<App> app) => app.Find("div.relative > button span").TextContent;
        /// <summary>
        /// Clicks the first gallery button whose text is FlowChart; First throws if there is none.
        /// </summary>
        private static void OpenFlowChart(IRenderedComponent<App> app) => app.FindAll("section button").First(b => b.TextContent == "FlowChart").Click();
        /// <summary>
        /// Offsets are canvas pixels, which the designer divides by the current scale, so at scale
        /// 1 a click at (100, 50) puts a shape at (100, 50).
        /// </summary>
        private static void ClickDesigner(IRenderedComponent<App> app, double x, double y) =>
            app.Find("svg[height='480']").Click(new MouseEventArgs { OffsetX = x, OffsetY = y });

        [Fact]
        public void GalleryListsItsGroupsAndCreatesABlankFlowChart()
        {
            var groups = Services.GetRequiredService<IGalleryService>().GetGroups();

            Assert.Equal(new[] { "CreateBlank", "Templates", "Samples" }, groups.Select(g => g.Title));
            // One item in CreateBlank, nine templates and thirteen samples, in that group order.
            Assert.Equal(new[] { 1, 9, 13 }, groups.Select(g => g.Items.Count));
            var document = ((CodeGalleryItem<Document>)groups[0].Items[0]).CreateDocument();
            Assert.IsType<FlowChartDocumentType>(document.DocumentType);
            var page = Assert.Single(document.Pages);
            Assert.Same(PaperSize.A4, page.PaperSize);
            Assert.Same(MeasureUnit.Centimeter, page.DrawingMeasureUnit);
            // Five millimetres in device-independent pixels, 5 * 96 / 25.4 ≈ 18.9, compared to
            // nine decimal places.
            Assert.Equal(5 * 96 / 25.4, page.GridSpacing, 9);
            Assert.True(page.DynamicGrid && page.ShowGrid && page.SnapToGrid && page.CanGrow);
            Assert.False(page.LayoutAutoUpdate);
            Assert.Equal(5, page.SnapAngle);
        }

        [Fact]
        public void WithNoDocumentEveryButtonIsDisabled()
        {
            var app = Render<App>();

            // Undo and Redo are added to the tool titles; before any document opens none may be
            // enabled, and the canvas is not rendered at all.
            Assert.All(Tools.Append("Undo").Append("Redo"), title => Assert.False(IsEnabled(app, title)));
            Assert.Equal("100.0%", ZoomText(app));
            Assert.Empty(app.FindAll("svg[height='480']"));
        }

        [Fact]
        public void OpeningAFlowChartEnablesTheToolsAndChoosingOneMovesTheCheck()
        {
            var app = Render<App>();
            OpenFlowChart(app);

            Assert.All(Tools, title => Assert.True(IsEnabled(app, title)));
            // After opening, only the default Select tool is checked; choosing Rectangle moves the
            // check rather than adding one.
            Assert.Equal(new[] { "Select" }, Tools.Where(title => IsChecked(app, title)));
            Click(app, "Rectangle");
            Assert.Equal(new[] { "Rectangle" }, Tools.Where(title => IsChecked(app, title)));
        }

        [Fact]
        public void ADrawnShapeIsUndoneAndRedone()
        {
            var app = Render<App>();
            OpenFlowChart(app);
            Click(app, "Rectangle");
            ClickDesigner(app, 100, 50);

            // At scale 1 the rectangle's x and y equal the click offsets, 100 and 50.
            var rectangle = app.Find("svg g rect");
            Assert.Equal("100", rectangle.GetAttribute("x"));
            Assert.Equal("50", rectangle.GetAttribute("y"));
            Assert.True(IsEnabled(app, "Undo"));
            Assert.False(IsEnabled(app, "Redo"));

            // Undo removes the rectangle and moves the command to the redo side, so the two
            // buttons swap states; Redo swaps them back.
            Click(app, "Undo");
            Assert.Empty(app.FindAll("svg g rect"));
            Assert.False(IsEnabled(app, "Undo"));
            Assert.True(IsEnabled(app, "Redo"));

            Click(app, "Redo");
            Assert.Single(app.FindAll("svg g rect"));
            Assert.False(IsEnabled(app, "Redo"));
        }

        [Fact]
        public void TheZoomToolZoomsInAndTheMenuZoomsBackTo100()
        {
            var app = Render<App>();
            OpenFlowChart(app);
            Click(app, "Rectangle");
            ClickDesigner(app, 100, 50);
            Click(app, "Zoom");
            // The zoom tool's click doubles the scale from 1 to 2 and adds no shape, so the
            // rectangle stored at x 100 now renders at x 200.
            ClickDesigner(app, 10, 10);

            Assert.Equal("200.0%", ZoomText(app));
            Assert.Equal("200", app.Find("svg g rect").GetAttribute("x"));
            Assert.Single(app.FindAll("svg g rect"));

            // Opening the zoom menu and choosing its first item must bring the label back to
            // 100.0% and close the menu.
            app.Find("div.relative > button").Click();
            app.Find("button[role=menuitem]").Click();
            Assert.Equal("100.0%", ZoomText(app));
            Assert.Empty(app.FindAll("button[role=menuitem]"));
        }

        [Fact]
        public void OpeningASecondDocumentMovesTheToolbarToIt()
        {
            var app = Render<App>();
            OpenFlowChart(app);
            Click(app, "Ellipse");
            ClickDesigner(app, 100, 50);

            // A second flow chart replaces the document, so undo history is empty, Select is
            // checked again and the canvas has no shapes.
            OpenFlowChart(app);
            Assert.False(IsEnabled(app, "Undo"));
            Assert.True(IsChecked(app, "Select"));
            Assert.Empty(app.FindAll("svg g *"));
            // Drawing a line afterwards enables Undo, showing the toolbar now acts on the new
            // document.
            Click(app, "Line");
            ClickDesigner(app, 10, 10);
            Assert.True(IsEnabled(app, "Undo"));
        }
    }
}
