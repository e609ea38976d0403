/*
 * Declares DRAW_KIND, whose two values, Ellips and Rectangle, name the kinds of shape to draw.
 */
using System.Drawing;

namespace Control_Drawing
{
    public enum DRAW_KIND { Ellips, Rectangle };
}
