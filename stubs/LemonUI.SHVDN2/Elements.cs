// Small working replacement of LemonUI's rectangle and instructional buttons.
using System.Drawing;

namespace LemonUI.Elements
{
    /// <summary>
    /// Only holds values here; LemonUI's draws the rectangle.
    /// </summary>
    public class ScaledRectangle
    {
        public ScaledRectangle(PointF position, SizeF size)
        {
            Position = position;
            Size = size;
        }

        public PointF Position { get; set; }

        public SizeF Size { get; set; }

        public Color Color { get; set; }
    }
}

namespace LemonUI.Scaleform
{
    public class InstructionalButtons
    {
        public bool Visible { get; set; } = true;
    }
}
