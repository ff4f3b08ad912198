// Stands in for Aphalina's diagram library (Aphalina.Diagrams), which no registry serves.
using Aphalina.Drawing;

namespace Aphalina.Diagrams
{
    public class Document
    {
        public DocumentType DocumentType { get; set; }
        public List<Page> Pages { get; } = new List<Page>();
    }

    public class Page
    {
        public bool DynamicGrid { get; set; }
        public bool ShowGrid { get; set; }
        public bool SnapToGrid { get; set; }
        public double SnapAngle { get; set; }
        public PaperSize PaperSize { get; set; }
        public double GridSpacing { get; set; }
        public MeasureUnit DrawingMeasureUnit { get; set; }
        public Margins Margins { get; set; }
        public bool CanGrow { get; set; }
        public bool IsInfinite { get; set; }
        public bool LayoutAutoUpdate { get; set; }
        public List<Shape> Shapes { get; } = new List<Shape>();
    }

    // A shape drawn on a page: its kind is the SVG element that draws it, its point in default units.
    public class Shape
    {
        public string Kind { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class DocumentType { }
    public class GeneralDocumentType : DocumentType { }
    public class NetworkDiagramDocumentType : DocumentType { }
    public class UmlDocumentType : DocumentType { }
    public class MockupChartDocumentType : DocumentType { }
    public class SiteMapDocumentType : DocumentType { }
    public class MindMapDocumentType : DocumentType { }
    public class OrganizationalChartDocumentType : DocumentType { }
    public class CircuitDocumentType : DocumentType { }
}

namespace Aphalina.Diagrams.FlowCharts
{
    public class FlowChartDocumentType : Aphalina.Diagrams.DocumentType { }
}

namespace Aphalina.Diagrams.FloorPlans
{
    public class FloorPlanDocumentType : Aphalina.Diagrams.DocumentType { }
}
