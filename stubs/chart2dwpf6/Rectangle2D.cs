// Stand-in for the charting library com.ixnerel.chart2dwpf6: a rectangle given by its corner (X, Y) and size.
using System;

namespace com.ixnerel.chart2dwpf6
{
    public class Rectangle2D
    {
        public Rectangle2D() { }

        public Rectangle2D(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double GetWidth() { return Width; }

        public double GetHeight() { return Height; }

        /// <summary>The right edge, X + Width.</summary>
        public double GetX2() { return X + Width; }

        /// <summary>True when (x, y) lies inside; the left and top edges count, the right and bottom do not.</summary>
        public bool Contains(double x, double y)
        {
            return x >= X && x < X + Width && y >= Y && y < Y + Height;
        }

        public bool Contains(Point2D p) { return Contains(p.X, p.Y); }

        /// <summary>True when r lies wholly inside this rectangle.</summary>
        public bool Contains(Rectangle2D r)
        {
            return r.X >= X && r.Y >= Y && r.X + r.Width <= X + Width && r.Y + r.Height <= Y + Height;
        }

        public Rectangle2D Clone() { return new Rectangle2D(X, Y, Width, Height); }
    }
}
