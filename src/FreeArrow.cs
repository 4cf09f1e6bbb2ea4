using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AppUI
{
    /// <summary>
    /// One straight stream line of the flowsheet, from start to end, in the stream's colour: feed
    /// black, permeate blue, concentrate firebrick. It can end in an arrowhead, carry a direction
    /// head at its middle, and show the stream's name just above its left or upper end.
    /// </summary>
    public class FreeArrow
    {
        private const float HeadLength = 8f;
        private const float HeadHalfWidth = 4f;

        private PointF start;
        private PointF end;
        private Color color;
        private bool isLine;
        private bool isArrowHead;
        private string text;
        private bool isMidArrow;

        public FreeArrow(PointF start, PointF end, Color color, bool isLine, bool isArrowHead = true, string text = null, bool isMidArrow = false)
        {
            this.start = start;
            this.end = end;
            this.color = color;
            this.isLine = isLine;
            this.isArrowHead = isArrowHead;
            this.text = text;
            this.isMidArrow = isMidArrow;
        }

        public void PaintArrow(Graphics g)
        {
            if (!isLine)
                return;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(color, 2f))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.DrawLine(pen, start, end);

                if (isArrowHead)
                    PaintHead(g, brush, end);

                if (isMidArrow)
                    PaintHead(g, brush, new PointF((start.X + end.X) / 2 + Direction().X * HeadLength / 2,
                                                   (start.Y + end.Y) / 2 + Direction().Y * HeadLength / 2));

                if (!string.IsNullOrEmpty(text))
                {
                    using (Font font = new Font("Arial", 8f))
                    {
                        float x = Math.Min(start.X, end.X);
                        float y = Math.Min(start.Y, end.Y) - font.Height - 1;
                        g.DrawString(text, font, brush, x, y);
                    }
                }
            }
        }

        /// <summary>
        /// Unit vector from start to end; zero for a line of no length, which then gets no head.
        /// </summary>
        private PointF Direction()
        {
            float dx = end.X - start.X;
            float dy = end.Y - start.Y;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);
            if (length == 0)
                return PointF.Empty;
            return new PointF(dx / length, dy / length);
        }

        /// <summary>
        /// A filled triangle with its tip at the given point, pointing along the line.
        /// </summary>
        private void PaintHead(Graphics g, Brush brush, PointF tip)
        {
            PointF d = Direction();
            if (d.IsEmpty)
                return;
            PointF baseCentre = new PointF(tip.X - d.X * HeadLength, tip.Y - d.Y * HeadLength);
            g.FillPolygon(brush, new PointF[] {
                tip,
                new PointF(baseCentre.X - d.Y * HeadHalfWidth, baseCentre.Y + d.X * HeadHalfWidth),
                new PointF(baseCentre.X + d.Y * HeadHalfWidth, baseCentre.Y - d.X * HeadHalfWidth) });
        }
    }
}
