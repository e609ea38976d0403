/*
 * Paints gradient-filled rectangles and ellipses with GDI+, either straight onto a caller's
 * Graphics or into a fresh bitmap that replaces the Image of a Button, Label or
 * ToolStripStatusLabel. Every drawing path follows the same steps: Get_Color turns a color name
 * into a center/edge color pair, a Rectangle is built, and a PathGradientBrush fills it, fading
 * from the center color out to one edge color. The image overloads swap in the new bitmap and then
 * dispose the control's previous image. The Button and status-label overloads also write a bool
 * into Tag and set ForeColor for names they recognise. Pic_Button reads its color name from the
 * PictureBox Tag and draws centered text over the fill.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Control_Drawing
{
    /// <summary>
    /// 그리기 전용 객체
    /// </summary>
    class My_Draw
    {
        #region 버튼 그림 그리기
        /// <summary>
        /// PictureBox에 버튼형식의 그림을 그려주는 함수
        /// </summary>
        /// <param name="pbx">PictureBox 객체 (Tag에 색상 이름)</param>
        /// <param name="g">PictureBox를 그리기 위한 그래픽 객체</param>
        /// <param name="fnt">글꼴</param>
        /// <param name="str">표시할 문자열</param>
        public static void Pic_Button(PictureBox pbx, Graphics g, Font fnt, string str)
        {
            Size draw_size;
            Point center_point;
            string color;
            SizeF string_size;
            StringFormat string_format = new StringFormat();
            // Text wraps at 100 pixels. The same width is reused for the layout rectangle below,
            // so the text's left edge follows the measured width but its rectangle always extends
            // 100 pixels to the right.
            int string_line_width = 100;
            // The fill is 6 pixels narrower and 6 pixels shorter than the box, which leaves a gap
            // inside the single-line border.
            int margin = 6;

            // The border style is set again on every call, so any other style set on the
            // PictureBox is replaced as soon as it is painted.
            pbx.BorderStyle = BorderStyle.FixedSingle;

            // Tag must hold the color name as text. A null Tag throws here before anything is
            // drawn, and an unrecognised name falls back to the silver default in Get_Color.
            color = pbx.Tag.ToString();
            draw_size = pbx.Size;
            draw_size.Width -= margin;
            draw_size.Height -= margin;
            // The center ignores two border pixels. For a 100x40 box: draw_size is 94x34 and the
            // center is (49,19). Control then starts the fill at (49-47, 19-17) = (2,2), so it
            // spans (2,2) to (96,36).
            center_point = new Point((pbx.Width - 2) / 2, (pbx.Height - 2) / 2);
            Control(g, color, center_point, draw_size, DRAW_KIND.Rectangle);
            // The measurement uses the same 100-pixel width and format as the draw call, so the
            // measured height matches the height of the wrapped text that is drawn.
            string_size = g.MeasureString(str, fnt, string_line_width, string_format);
            // The text rectangle is centered on center_point using the measured size, then nudged
            // 2 pixels down. It is drawn after the fill so the text sits on top of it.
            g.DrawString(
                str,
                fnt,
                Brushes.Black,
                new RectangleF(
                    center_point.X - string_size.Width / 2f,
                    center_point.Y - string_size.Height / 2f + 2,
                    string_line_width,
                    string_size.Height),
                string_format
            );
            // StringFormat holds a GDI+ handle, so it is released once both the measure and draw
            // calls are done.
            string_format.Dispose();
        }
        #endregion

        #region Control 그리기(Image 저장용)
        /// <summary>
        /// 전달받은 좌표에 지정된 크기와 색상에 따른 Control을 그려주는 함수
        /// </summary>
        /// <param name="g">그래픽 객체</param>
        /// <param name="color">색상(Green, Red, Yellow, Blue, Enable, Disable, LightGray)</param>
        /// <param name="center_point">중심</param>
        /// <param name="draw_size">크기</param>
        /// <param name="kind">종류(Rectangle, Ellips)</param>
        public static void Control(System.Drawing.Graphics g, string color, System.Drawing.Point center_point, System.Drawing.Size draw_size, DRAW_KIND kind)
        {
            System.Drawing.Color start_color, end_color;
            // Integer division centers the shape on center_point. An odd size puts the extra pixel
            // on the right or bottom side: a width of 5 at X=10 starts at 8 and covers 8 to 12.
            System.Drawing.Point start_point = new System.Drawing.Point(center_point.X - draw_size.Width / 2, center_point.Y - draw_size.Height / 2);

            Get_Color(color, out start_color, out end_color);

            System.Drawing.Rectangle draw_rect = new System.Drawing.Rectangle(start_point, draw_size);

            // A kind that is neither Rectangle nor Ellips draws nothing, but the colors have
            // already been looked up.
            switch (kind)
            {
                case DRAW_KIND.Rectangle:
                    Graphic_Rectangle(g, start_color, end_color, draw_rect);
                    break;
                case DRAW_KIND.Ellips:
                    Graphic_Ellipse(g, start_color, end_color, draw_rect);
                    break;
            }
        }
        /// <summary>
        /// 전달받은 크기와 색상에 따른 Control을 그려주는 함수
        /// </summary>
        /// <param name="g">그래픽 객체</param>
        /// <param name="color">색상(Green, Red, Yellow, Blue, Enable, Disable, LightGray)</param>
        /// <param name="draw_size">크기</param>
        /// <param name="kind">종류(Rectangle, Ellips)</param>
        public static void Control(System.Drawing.Graphics g, string color, System.Drawing.Size draw_size, DRAW_KIND kind)
        {
            System.Drawing.Color start_color, end_color;
            // This overload always anchors the shape at the origin of g, for example to fill a
            // whole image of draw_size.
            System.Drawing.Point draw_location = new System.Drawing.Point(0, 0);

            System.Drawing.Rectangle draw_rect = new System.Drawing.Rectangle(draw_location, draw_size);

            Get_Color(color, out start_color, out end_color);
            switch (kind)
            {
                case DRAW_KIND.Rectangle:
                    Graphic_Rectangle(g, start_color, end_color, draw_rect);
                    break;
                case DRAW_KIND.Ellips:
                    Graphic_Ellipse(g, start_color, end_color, draw_rect);
                    break;
            }
        }
        #endregion

        #region Control 그리기(Imgage 저장 및 return)
        /// <summary>
        /// 전달받은 Control에 입력된 형태의 Image를 생성 및 저장하는 함수
        /// </summary>
        /// <param name="ctrl">전달받은 Control</param>
        /// <param name="color">색상(Red, Green, Yellow, Blue, Enable, Disable, LightGray)</param>
        public static void Control(System.Windows.Forms.Button ctrl, string color)
        {
            System.Drawing.Size draw_size = new System.Drawing.Size(ctrl.Width, ctrl.Height);
            System.Drawing.Point draw_location = new System.Drawing.Point(0, 0);

            // The bitmap matches the control's current size. A control with zero width or height
            // makes the Bitmap constructor throw, so the overload should only be called once the
            // control has been laid out.
            System.Drawing.Bitmap buffer_image = new System.Drawing.Bitmap(ctrl.Width, ctrl.Height);
            // The Graphics is used only to paint the bitmap and is disposed before the bitmap is
            // handed to the control.
            System.Drawing.Graphics buffer_graphic = System.Drawing.Graphics.FromImage(buffer_image);
            System.Drawing.Color start_color, end_color;

            Get_Color(color, out start_color, out end_color);
            // Tag becomes true for the colored names and Enable, and false for Disable. LightGray
            // and unknown names leave both Tag and ForeColor as they were, even though the fill is
            // still repainted.
            switch (color)
            {
                case "Green":
                case "Red":
                case "Yellow":
                case "Blue":
                case "LightGreen":
                case "LightRed":
                case "LightYellow":
                case "LightBlue":
                    ctrl.Tag = true;
                    ctrl.ForeColor = Color.Black;
                    break;
                case "Enable":
                    ctrl.Tag = true;
                    ctrl.ForeColor = Color.Black;
                    break;
                case "Disable":
                    ctrl.Tag = false;
                    ctrl.ForeColor = Color.Gray;
                    break;
            }
            System.Drawing.Rectangle draw_rect = new System.Drawing.Rectangle(draw_location, draw_size);
            // The rectangle covers the whole bitmap, so the gradient's edge color reaches the
            // control's borders.
            Graphic_Rectangle(buffer_graphic, start_color, end_color, draw_rect);
            buffer_graphic.Dispose();
            // The new image is assigned before the old one is disposed, so the control never holds
            // a disposed image. The old image is disposed here, so it must not be shared with
            // another control.
            System.Drawing.Image old_image = ctrl.Image;
            ctrl.Image = buffer_image;
            if (old_image != null)
            {
                old_image.Dispose();
            }
            // Refresh forces an immediate repaint so the new image and ForeColor show at once.
            ctrl.Refresh();
        }
        /// <summary>
        /// 전달받은 Control에 입력된 형태의 Image를 생성 및 저장하는 함수
        /// </summary>
        /// <param name="ctrl">전달받은 Control</param>
        /// <param name="color">색상(Red, Green, Yellow, Blue, Enable, Disable, LightGray)</param>
        public static void Control(System.Windows.Forms.ToolStripStatusLabel ctrl, string color)
        {
            System.Drawing.Size draw_size = new System.Drawing.Size(ctrl.Width, ctrl.Height);
            System.Drawing.Point draw_location = new System.Drawing.Point(0, 0);

            System.Drawing.Bitmap buffer_image = new System.Drawing.Bitmap(ctrl.Width, ctrl.Height);
            System.Drawing.Graphics buffer_graphic = System.Drawing.Graphics.FromImage(buffer_image);
            System.Drawing.Color start_color, end_color;

            Get_Color(color, out start_color, out end_color);
            switch (color)
            {
                case "Green":
                case "Red":
                case "Yellow":
                case "Blue":
                case "LightGreen":
                case "LightRed":
                case "LightYellow":
                case "LightBlue":
                    ctrl.Tag = true;
                    ctrl.ForeColor = Color.Black;
                    break;
                case "Enable":
                    ctrl.Tag = true;
                    ctrl.ForeColor = Color.Black;
                    break;
                case "Disable":
                    ctrl.Tag = false;
                    ctrl.ForeColor = Color.Gray;
                    break;
            }
            System.Drawing.Rectangle draw_rect = new System.Drawing.Rectangle(draw_location, draw_size);
            // The status label gets an ellipse inscribed in its bounds, unlike the rectangular
            // fill used for buttons and labels.
            Graphic_Ellipse(buffer_graphic, start_color, end_color, draw_rect);
            buffer_graphic.Dispose();
            System.Drawing.Image old_image = ctrl.Image;
            ctrl.Image = buffer_image;
            if (old_image != null)
            {
                old_image.Dispose();
            }
        }
        /// <summary>
        /// 전달받은 Control에 입력된 형태의 Image를 생성 및 저장하는 함수
        /// </summary>
        /// <param name="ctrl">전달받은 Control</param>
        /// <param name="color">색상(Red, Green, Yellow, Blue, Enable, Disable, LightGray)</param>
        public static void Control(System.Windows.Forms.Label ctrl, string color)
        {
            // The Label overload only repaints. It does not touch Tag or ForeColor, whatever the
            // color name.
            System.Drawing.Size draw_size = new System.Drawing.Size(ctrl.Width, ctrl.Height);
            System.Drawing.Point draw_location = new System.Drawing.Point(0, 0);

            System.Drawing.Bitmap buffer_image = new System.Drawing.Bitmap(ctrl.Width, ctrl.Height);
            System.Drawing.Graphics buffer_graphic = System.Drawing.Graphics.FromImage(buffer_image);
            System.Drawing.Color start_color, end_color;

            Get_Color(color, out start_color, out end_color);

            System.Drawing.Rectangle draw_rect = new System.Drawing.Rectangle(draw_location, draw_size);
            Graphic_Rectangle(buffer_graphic, start_color, end_color, draw_rect);
            buffer_graphic.Dispose();
            System.Drawing.Image old_image = ctrl.Image;
            ctrl.Image = buffer_image;
            if (old_image != null)
            {
                old_image.Dispose();
            }
            ctrl.Refresh();
        }
        #endregion

        #region 기타 함수
        /// <summary>
        /// 전달받은 영역에 지정된 색상과 종류에 따른 Control을 그려주는 함수
        /// </summary>
        /// <param name="g">그래픽 객체</param>
        /// <param name="clr1">중앙 색</param>
        /// <param name="clr2">경계 색</param>
        /// <param name="rect">Control의 영역</param>
        /// <param name="kind">종류(Rectangle, Ellips)</param>
        private static void Graphic_Draw(System.Drawing.Graphics g, System.Drawing.Color clr1, System.Drawing.Color clr2, System.Drawing.Rectangle rect, DRAW_KIND kind)
        {
            // The path outline sets the gradient's shape. A kind outside the two cases leaves the
            // path empty and nothing is filled below.
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            switch (kind)
            {
                case DRAW_KIND.Ellips:
                    p.AddEllipse(rect);
                    break;
                case DRAW_KIND.Rectangle:
                    p.AddRectangle(rect);
                    break;
            }

            // A PathGradientBrush takes its center point from the path, so the lightest point sits
            // in the middle of rect.
            System.Drawing.Drawing2D.PathGradientBrush b = new System.Drawing.Drawing2D.PathGradientBrush(p);

            b.CenterColor = clr1;
            // All four surround colors are the same, so the fill fades evenly from the center
            // color to clr2 in every direction.
            b.SurroundColors = new Color[] { clr2, clr2, clr2, clr2 };
            // The fill shape must match the path. Filling a rectangle with an ellipse-based brush
            // would leave the corners outside the gradient.
            switch (kind)
            {
                case DRAW_KIND.Ellips:
                    g.FillEllipse(b, rect);
                    break;
                case DRAW_KIND.Rectangle:
                    g.FillRectangle(b, rect);
                    break;
            }
            // The brush and path both wrap GDI+ resources. They are released on every call because
            // these methods run once per repaint.
            b.Dispose();
            p.Dispose();
        }
        /// <summary>
        /// 전달받은 영역에 지정된 색상에 따른 원형 Control을 그려주는 함수
        /// </summary>
        /// <param name="g">그래픽 객체</param>
        /// <param name="clr1">중앙 색</param>
        /// <param name="clr2">경계 색</param>
        /// <param name="rect">Control의 영역</param>
        private static void Graphic_Ellipse(System.Drawing.Graphics g, System.Drawing.Color clr1, System.Drawing.Color clr2, System.Drawing.Rectangle rect)
        {
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            // The ellipse is inscribed in rect: a 20x10 rect gives an ellipse 20 wide and 10 tall
            // touching all four sides.
            p.AddEllipse(rect);
            System.Drawing.Drawing2D.PathGradientBrush b = new PathGradientBrush(p);
            b.CenterColor = clr1;
            b.SurroundColors = new Color[] { clr2, clr2, clr2, clr2 };

            // Pixels of rect outside the ellipse are left untouched, so the bitmap corners stay
            // transparent.
            g.FillEllipse(b, rect);
            b.Dispose();
            p.Dispose();
        }
        /// <summary>
        /// 전달받은 영역에 지정된 색상에 따른 사각형 Control을 그려주는 함수
        /// </summary>
        /// <param name="g">그래픽 객체</param>
        /// <param name="clr1">중앙 색</param>
        /// <param name="clr2">경계 색</param>
        /// <param name="rect">Control의 영역</param>
        private static void Graphic_Rectangle(System.Drawing.Graphics g, System.Drawing.Color clr1, System.Drawing.Color clr2, System.Drawing.Rectangle rect)
        {
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            // This is the same gradient as Graphic_Ellipse, but the outline is the rectangle
            // itself, so the edge color lands on the rectangle's four sides and corners.
            p.AddRectangle(rect);
            System.Drawing.Drawing2D.PathGradientBrush b = new PathGradientBrush(p);
            b.CenterColor = clr1;
            b.SurroundColors = new Color[] { clr2, clr2, clr2, clr2 };

            // The fill covers all of rect. Toward the corners, which lie farthest from the center,
            // the color is closest to clr2.
            g.FillRectangle(b, rect);
            b.Dispose();
            p.Dispose();
        }
        /// <summary>
        /// Color 값을 불러오는 함수
        /// </summary>
        /// <param name="color">색상(Green, Red, Yellow, Blue, Enable, Disable, LightGray)</param>
        /// <param name="start_color">중앙 색</param>
        /// <param name="end_color">경계 색</param>
        private static void Get_Color(string color, out Color start_color, out Color end_color)
        {
            // The match is exact and case-sensitive: "red" or "Red " fall to the default branch. A
            // null name also reaches the default, because switch on a null string matches no case
            // label.
            switch (color)
            {
                case "Red":
                    start_color = Color.White;
                    end_color = Color.DarkRed;
                    break;
                case "LightRed":
                    start_color = Color.White;
                    end_color = Color.Red;
                    break;
                case "Blue":
                    start_color = Color.White;
                    end_color = Color.Blue;
                    break;
                case "LightBlue":
                    start_color = Color.White;
                    end_color = Color.DeepSkyBlue;
                    break;
                case "Green":
                    // The green names use a yellow-green center instead of white, so their middles
                    // look tinted rather than highlighted.
                    start_color = Color.GreenYellow;
                    end_color = Color.Green;
                    break;
                case "LightGreen":
                    start_color = Color.GreenYellow;
                    end_color = Color.MediumSeaGreen;
                    break;
                case "Yellow":
                    start_color = Color.LightYellow;
                    end_color = Color.Goldenrod;
                    break;
                // Enable and Disable are state names, not hues. They map to an IndianRed or
                // SandyBrown edge on their own.
                case "Enable":
                    start_color = Color.LightYellow;
                    end_color = Color.IndianRed;
                    break;
                case "Disable":
                    start_color = Color.White;
                    end_color = Color.SandyBrown;
                    break;
                case "LightGray":
                    start_color = Color.White;
                    end_color = Color.LightGray;
                    break;
                // Any name not listed, including LightGray's neighbours not shown in the cases,
                // gets a white-to-silver fill, so drawing never fails on an unknown color.
                default:
                    start_color = Color.White;
                    end_color = Color.Silver;
                    break;
            }
        }
        #endregion
    }
}
