// Stands in for Aphalina's drawing library (Aphalina.Drawing), which no registry serves.

namespace Aphalina.Drawing
{
    public class MeasureUnit
    {
        public static readonly MeasureUnit DefaultUnit = new MeasureUnit(1);
        public static readonly MeasureUnit Inch = new MeasureUnit(96);
        public static readonly MeasureUnit Centimeter = new MeasureUnit(96 / 2.54);
        public static readonly MeasureUnit Millimeter = new MeasureUnit(96 / 25.4);

        // How many device-independent pixels (1/96 inch) one unit holds.
        private readonly double pixels;

        private MeasureUnit(double pixels)
        {
            this.pixels = pixels;
        }

        public double ConvertTo(MeasureUnit target, double value) => value * pixels / target.pixels;

        public static double ConvertTo(MeasureUnit from, MeasureUnit to, double value) => from.ConvertTo(to, value);
    }

    public class Margins
    {
        public Margins(double uniform)
        {
            Left = Top = Right = Bottom = uniform;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
    }

    public class PaperSize
    {
        public static readonly PaperSize A4 = new PaperSize(210, 297);

        public PaperSize(double widthMillimeters, double heightMillimeters)
        {
            WidthMillimeters = widthMillimeters;
            HeightMillimeters = heightMillimeters;
        }

        public double WidthMillimeters { get; }
        public double HeightMillimeters { get; }
    }
}
