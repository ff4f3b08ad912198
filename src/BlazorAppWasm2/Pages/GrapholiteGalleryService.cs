/*
 * Builds the diagram gallery shown to the user, split into three groups: a blank flow chart,
 * templates and samples. The blank entry carries a factory delegate that builds a new Document
 * when invoked. Every template and sample entry instead names a file through a URL key. Each
 * factory method creates a Document of one diagram type with a single Page. The pages take paper
 * size, units, margins and grid spacing from the shared private helpers, so changing a helper
 * changes every page that uses it.
 */
using Aphalina.Diagrams.FlowCharts;
using Aphalina.Diagrams;
using Aphalina.Drawing.UI;
using Aphalina.Drawing;
using Aphalina.Diagrams.UI;
using Aphalina.Diagrams.FloorPlans;

namespace BlazorAppWasm2.Pages;

/// <summary>
/// Provides the gallery content through IGalleryService; it keeps no state, so every result comes
/// from constants and the helpers below.
/// </summary>
public class GrapholiteGalleryService:IGalleryService
{
    /// <summary>
    /// Returns a new list on each call, so callers may change it freely; groups appear in the order
    /// blank, templates, samples.
    /// </summary>
    public List<GalleryGroup> GetGroups()
    {
        var list = new List<GalleryGroup>();
        // The blank entry stores the CreateFlowChart method group as CreateDocument, so a new
        // document is built each time the delegate is invoked rather than once here.
        list.Add(new GalleryGroup() {Title = GetTitle("CreateBlank"), Items = {
            new CodeGalleryItem<Document>()
            {
                Title = GetTitle("FlowChart"),
                PreviewUrl = "NewFlowChart",CreateDocument = CreateFlowChart,Rows = 3,Columns =3,
                Color = "#FF5500"
            }}});
        // Template entries use the same key for PreviewUrl and FileUrl; Rows and Columns differ
        // per item, such as 2 by 3 for the sketch and 1 by 1 for the cycle and Venn charts.
        list.Add(new GalleryGroup() { Title = GetTitle("Templates"), Items = { new FileGalleryItem(){ Title =GetTitle("FlowChartSketch"), PreviewUrl ="TemplateFlowChartSketch",FileUrl = "TemplateFlowChartSketch",Rows =2,Columns=3,Color = "#bf0000"},
            new FileGalleryItem() { Title = GetTitle("Swimlanes"), PreviewUrl = "TemplateSwimlanes" ,FileUrl = "TemplateSwimlanes",Rows =1,Columns=2,Color = "#ff86fc"},
            new FileGalleryItem() { Title = GetTitle("Cycle"), PreviewUrl = "TemplateCycle",FileUrl = "TemplateCycle",Rows =1,Columns=1,Color = "#ff8686"},
            new FileGalleryItem() { Title = GetTitle("BasicFlowChart"), PreviewUrl = "TemplateFlowChart",FileUrl = "TemplateFlowChart",Rows =2,Columns=2,Color = "#b286ff"},
            new FileGalleryItem() { Title = GetTitle("FaultTree"), PreviewUrl = "TemplateFaultTree",FileUrl = "TemplateFaultTree",Rows =1,Columns=2,Color = "#86c3ff"},
            new FileGalleryItem() { Title = GetTitle("RoomFloorPlan"), PreviewUrl = "TemplateRoom",FileUrl = "TemplateRoom",Rows =1,Columns=2,Color = "#3eddb0"},

            new FileGalleryItem() { Title = GetTitle("DialogMockup"), PreviewUrl = "TemplateMockUp",FileUrl = "TemplateMockUp",Rows =1,Columns=2,Color = "#aee44b"},
            new FileGalleryItem() { Title = GetTitle("VennChart"), PreviewUrl = "TemplateVenn",FileUrl = "TemplateVenn",Rows =1,Columns=1,Color = "#efc36b"},
            new FileGalleryItem() { Title = GetTitle("VennChart4"), PreviewUrl = "TemplateVenn4",FileUrl = "TemplateVenn4",Rows =1,Columns=1,Color = "#ff8f86"}}});
        list.Add(new GalleryGroup() {Title = GetTitle("Samples"), Items = {
            new FileGalleryItem()
            {
                // Every sample shares the colour #808080. The three Circuit entries share one
                // title and differ only by URL key, so titles are not unique here. The circuit
                // items set no Rows or Columns and keep the item type's defaults.
                Title = GetTitle("MindMapSample"), PreviewUrl = "SampleMindMap",FileUrl = "SampleMindMap",Rows =3,Columns=4,
                Color = "#808080"
            },
            new FileGalleryItem()
            {
                Title = GetTitle("OrderProcessing"),PreviewUrl = "SampleOrderProcessing", FileUrl = "SampleOrderProcessing", Rows =2,Columns=4,
                Color = "#808080"
            },

            new FileGalleryItem() { Title = GetTitle("LivingRoom"),PreviewUrl = "SampleLivingRoom", FileUrl = "SampleLivingRoom", Rows =1,Columns=2,
                Color = "#808080" },
            new FileGalleryItem(){ Title = GetTitle("OfficePlan"),PreviewUrl = "SampleOfficePlan", FileUrl = "SampleOfficePlan", Rows =1,Columns=2,
                Color = "#808080" },

            new FileGalleryItem() { Title =GetTitle("Circuit"),PreviewUrl = "SampleCircuit1", FileUrl = "SampleCircuit1"
              ,Color = "#808080"},
            new FileGalleryItem() { Title =GetTitle("Circuit"), PreviewUrl = "SampleCircuit2", FileUrl = "SampleCircuit2"
                ,Color = "#808080"},
            new FileGalleryItem() { Title =GetTitle("Circuit"),PreviewUrl = "SampleCircuit3", FileUrl = "SampleCircuit3"
                ,Color = "#808080"},

            new FileGalleryItem() { Title = GetTitle("Bpmn"), PreviewUrl = "SampleBpmn", FileUrl = "SampleBpmn", Rows =2,Columns=4,
                Color = "#808080"
            },

            new FileGalleryItem() { Title =GetTitle("Graph"), PreviewUrl = "SampleGraph", FileUrl = "SampleGraph", Rows =1,Columns=2,
                Color = "#808080" },
            new FileGalleryItem() { Title =GetTitle("SDL"),PreviewUrl = "SampleSDL", FileUrl = "SampleSDL", Rows =2,Columns=3,
                Color = "#808080" },
            new FileGalleryItem() { Title = GetTitle("ShopCycle"),PreviewUrl = "SampleShopCycle", FileUrl = "SampleShopCycle", Rows =1,Columns=2,
                Color = "#808080" },
            new FileGalleryItem() { Title = GetTitle("Cycle"),PreviewUrl = "SampleCycle", FileUrl = "SampleCycle", Rows =1,Columns=1,
                Color = "#808080" },
            new FileGalleryItem() { Title =GetTitle("SketchMindMap"), PreviewUrl ="SampleMindMapSketch", FileUrl ="SampleMindMapSketch",Rows =2,Columns=2,
                Color = "#808080"}}});
        return list;
    }
    /// <summary>
    /// Returns the identifier unchanged, so each key passed in, such as "FlowChart", is also the
    /// title shown.
    /// </summary>
    private string GetTitle(string ident)
    {
        return ident;
    }

    /// <summary>
    /// Always true, so GetGridStep always takes its millimetre branch.
    /// </summary>
    private bool IsMetric()
    {
        return true;
    }
    /// <summary>
    /// Sets the drawing unit for the pages of every factory that assigns DrawingMeasureUnit.
    /// </summary>
    private MeasureUnit GetUnits()
    {
        return MeasureUnit.Centimeter;
    }

    /// <summary>
    /// Returns a new Margins on each call, so pages never share one margins instance; the circuit
    /// page sets no margins.
    /// </summary>
    private Margins GetMargins()
    {
        return new Margins(0.2);
    }
    private PaperSize GetPaperSize()
    {
        return PaperSize.A4;
    }

    /// <summary>
    /// Gives the grid step in MeasureUnit.DefaultUnit. Because IsMetric is true, the result is 5
    /// millimetres converted to that unit. The imperial branch would give a quarter inch instead.
    /// </summary>
    private double GetGridStep()
    {
        return IsMetric() ? MeasureUnit.Millimeter.ConvertTo(MeasureUnit.DefaultUnit, 5) :
            MeasureUnit.Inch.ConvertTo(MeasureUnit.DefaultUnit, 0.25);
    }
    /// <summary>
    /// Flow chart pages have a dynamic grid with snapping, snap to 5-degree angles, and may grow.
    /// LayoutAutoUpdate is false, so layout is not refreshed automatically.
    /// </summary>
    private Document CreateFlowChart()
    {
        Document document = new Document { DocumentType = new FlowChartDocumentType() };
        document.Pages.Add(new Page
        {
            DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 5, PaperSize = GetPaperSize(),
            GridSpacing = GetGridStep(), DrawingMeasureUnit = GetUnits(), Margins = GetMargins(), CanGrow = true,
            LayoutAutoUpdate = false
        });
        return document;
    }

    /// <summary>
    /// Same page settings as the flow chart; only the document type differs.
    /// </summary>
    private Document CreateNetwork()
    {
        Document document = new Document { DocumentType = new NetworkDiagramDocumentType() };
        document.Pages.Add(new Page
        {
            DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 5, PaperSize = GetPaperSize(),
            GridSpacing = GetGridStep(), DrawingMeasureUnit = GetUnits(), Margins = GetMargins(), CanGrow = true,LayoutAutoUpdate = false
        });
        return document;
    }
    /// <summary>
    /// Uses a 1-degree snap angle instead of 5, allowing finer rotation for floor plan shapes.
    /// </summary>
    private Document CreateFloorPlan()
    {
        Document document = new Document { DocumentType = new FloorPlanDocumentType() };
        document.Pages.Add(new Page
        {
            DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 1, PaperSize = GetPaperSize(),
            GridSpacing = GetGridStep(), DrawingMeasureUnit = GetUnits(), Margins = GetMargins(), CanGrow = true, LayoutAutoUpdate = false
        });
        return document;
    }
    /// <summary>
    /// Same page settings as the flow chart, with a UML document type.
    /// </summary>
    private Document CreateUml()
    {
        Document document = new Document { DocumentType = new UmlDocumentType() };
        document.Pages.Add(new Page
        {
            DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 5, PaperSize = GetPaperSize(),
            GridSpacing = GetGridStep(), DrawingMeasureUnit = GetUnits(), Margins = GetMargins(), CanGrow = true,
            LayoutAutoUpdate = false
        });
        return document;
    }
    /// <summary>
    /// The only factory that sets both CanGrow and IsInfinite to false, which keeps the mockup page
    /// at its fixed paper size.
    /// </summary>
    private Document CreateMockUp()
    {
        Document document = new Document { DocumentType = new MockupChartDocumentType() };
        document.Pages.Add(new Page
        {
            DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 5, PaperSize = GetPaperSize(),
            GridSpacing = GetGridStep(), DrawingMeasureUnit = GetUnits(), Margins = GetMargins(), CanGrow = false,IsInfinite = false,
            LayoutAutoUpdate = false
        });
        return document;
    }
    /// <summary>
    /// Same page settings as the flow chart, with a site map document type.
    /// </summary>
    private Document CreateSiteMap()
    { 
        Document document = new Document { DocumentType = new SiteMapDocumentType() };
        document.Pages.Add(new Page
        {
            DynamicGrid = true, ShowGrid = true, SnapToGrid = true, SnapAngle = 5, PaperSize = GetPaperSize(),
            GridSpacing = GetGridStep(), DrawingMeasureUnit = GetUnits(), Margins = GetMargins(), CanGrow = true,
            LayoutAutoUpdate = false
        });
        return document;
    }
    /// <summary>
    /// General drawing page with a 1-degree snap angle, like the floor plan.
    /// </summary>
    private Document CreateCustomDrawing()
    {
        Document document = new Document { DocumentType = new GeneralDocumentType() };
        document.Pages.Add(new Page
        {
            DynamicGrid = true,ShowGrid = true,SnapToGrid = true,SnapAngle = 1,PaperSize = GetPaperSize(),
            GridSpacing = GetGridStep(),DrawingMeasureUnit = GetUnits(),Margins = GetMargins(),CanGrow = true, LayoutAutoUpdate = false
        });
        return document;
    }

    /// <summary>
    /// The grid, dynamic grid and snapping are all off, and no GridSpacing is set. IsInfinite and
    /// LayoutAutoUpdate are true, so this mind map page uses automatic layout rather than grid
    /// placement.
    /// </summary>
    private Document CreateNewMindMap()
    {
        Document document = new Document() { DocumentType = new MindMapDocumentType() };
        document.Pages.Add(new Page()
        {
            DynamicGrid = false, ShowGrid = false, SnapToGrid = false, SnapAngle = 5,PaperSize = GetPaperSize(),DrawingMeasureUnit = GetUnits(),Margins = GetMargins(),CanGrow = true,IsInfinite = true,LayoutAutoUpdate = true
        });
        return document;
    }
    /// <summary>
    /// Like the mind map page but with IsInfinite false; LayoutAutoUpdate stays true for automatic
    /// layout.
    /// </summary>
    private Document CreateNewOrgChart()
    {
        Document document = new Document() { DocumentType = new OrganizationalChartDocumentType() };
        document.Pages.Add(new Page()
        {
            DynamicGrid = false, ShowGrid = false, SnapToGrid = false, SnapAngle = 5,PaperSize = GetPaperSize(),DrawingMeasureUnit = GetUnits(),Margins = GetMargins(),CanGrow = true,IsInfinite = false, LayoutAutoUpdate = true
        });
        return document;
    }
    /// <summary>
    /// Circuit pages use a fixed 2 mm grid from the static ConvertTo overload, not GetGridStep, and
    /// a 45-degree snap angle. Margins and CanGrow are left at the Page defaults.
    /// </summary>
    private Document CreateCircuit()
    {
        Document document = new Document { DocumentType = new CircuitDocumentType() };
        document.Pages.Add(new Page()
        {
            DynamicGrid = false, ShowGrid = true, SnapToGrid = true, SnapAngle = 45,
            PaperSize = GetPaperSize(), DrawingMeasureUnit = GetUnits(),LayoutAutoUpdate = false,
            GridSpacing = MeasureUnit.ConvertTo(MeasureUnit.Millimeter,MeasureUnit.DefaultUnit,2)
        });
        return document;
    }
}
