/*
 * Helpers for colours, bitmaps and text layout in System.Drawing. ConvertToColor and ColorName
 * turn colours into text and back: ColorName gives either a known name or "R; G; B", and the
 * string parser accepts either form. The measuring methods use MeasureCharacterRanges on a large
 * single-line layout. Their width and height results can be passed as the fontSize to GetAlignPos
 * to place text inside a rectangle. Draw3D paints a raised panel, ChangeColor swaps one exact
 * pixel colour, and Average blends two colours.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Dravenex.Util
{

    public class Graphic
    {
        /// <summary>
        /// A Color is returned unchanged, null gives Color.Empty, and any other object is parsed
        /// through its ToString text by the string overload.
        /// </summary>
        public static Color ConvertToColor(object value)
        {
            if (value is Color)
                return (Color)value;
            else if (value != null)
            {
                return ConvertToColor(value.ToString());
            }
            else
            {
                return Color.Empty;
            }
        }

        /// <summary>
        /// Known colours give their name; other colours give "R; G; B", which
        /// ConvertToColor(string) reads back into the same RGB values, with alpha dropped.
        /// </summary>
        public static string ColorName(Color color)
        {
            if (color.IsKnownColor)
            {
                return color.Name;
            }
            else
            {
                return color.R.ToString() + "; " + color.G.ToString() + "; " + color.B.ToString();
            }
        }

        /// <summary>
        /// Reads the first three integers it can find in the text as R, G and B. If fewer than
        /// three are found, the whole text is treated as a colour name. An empty string returns
        /// Color.Empty.
        /// </summary>
        public static Color ConvertToColor(string text)
        {
            Color color = Color.Empty;

            if (text == "")
                return color;

            try
            {
                // Both ';' and ',' separate tokens, so "10; 20; 30" and "10,20,30" give the same
                // tokens.
                string[] texts = text.Split(new char[] { ';', ',' });
                

                int r = -1;
                int i = 0;
                // Tokens that fail to parse are skipped. For "10; x; 20, 30", r takes 10, the g
                // loop steps past "x" and takes 20, and b takes 30.
                while (r == -1 && i < texts.Length)
                {
                    try
                    {
                        r = int.Parse(texts[i].Trim());
                        // Advancing before break makes the next loop start at the token after the
                        // one just parsed.
                        i++;
                        break;
                    }
                    catch(Exception e)
                    {
                        string s = e.Message;
                    }

                    i++;
                }
                int g = -1;
                while (g == -1 && i < texts.Length)
                {
                    try
                    {
                        g = int.Parse(texts[i].Trim());
                        i++;
                        break;
                    }
                    catch (Exception e)
                    {
                        string s = e.Message;
                    }

                    i++;
                }
                int b = -1;
                while (b == -1 && i < texts.Length)
                {
                    try
                    {
                        b = int.Parse(texts[i].Trim());
                        i++;
                        break;
                    }
                    catch (Exception e)
                    {
                        string s = e.Message;
                    }

                    i++;
                }

                // Values outside 0..255, such as "300;0;0", make FromArgb throw; the outer catch
                // then falls back to reading the text as a name.
                if (r != -1 && g != -1 && b != -1)
                {
                    color = Color.FromArgb(r, g, b);
                }
                else
                {
                    try
                    {
                        color = Color.FromName(text);
                    }
                    catch(Exception e)
                    {
                        string s = e.Message;
                    }
                }
            }
            catch(Exception e)
            {
                // This fallback also covers exceptions from Split or FromArgb, so the method
                // returns the best colour it can instead of throwing.
                try
                {
                    string s = e.Message;
                    color = Color.FromName(text);
                }
                catch(Exception ex)
                {
                    string s = ex.Message;
                }
            }

            return color;
        }

        /// <summary>
        /// Works on a copy, so the caller's bitmap is left unchanged and the caller owns the
        /// returned one. Pixels are compared by full ARGB value, so a pixel whose alpha differs
        /// from source's is not replaced.
        /// </summary>
        public static Bitmap ChangeColor(Bitmap bitmap, Color source, Color destination)
        {
            Bitmap disabled = new Bitmap(bitmap);
            for (int h = 0; h < disabled.Height; h++)
            {
                for (int w = 0; w < disabled.Width; w++)
                {
                    {
                        // GetPixel and SetPixel are called once per pixel, so the cost grows with
                        // width times height.
                        if (disabled.GetPixel(w, h).ToArgb() == source.ToArgb())
                            disabled.SetPixel(w, h, destination);
                    }
                }
            }
            return disabled;
        }

        /// <summary>
        /// Fills the rectangle, then draws the top and left edges in the light system colour and
        /// the right and bottom edges in the dark one, giving a raised look.
        /// </summary>
        public static void Draw3D(Graphics gc, Rectangle rect, Color backGround)
        {
            using (SolidBrush brush = new SolidBrush(backGround))
                gc.FillRectangle(brush, rect);

            // DrawLines joins consecutive points, so the return to the top-left corner lets a
            // single call draw both the top edge and the left edge.
            gc.DrawLines(SystemPens.ControlLightLight, new Point[] 
            { new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Top), 
              new Point(rect.Left, rect.Top), new Point(rect.Left, rect.Bottom)});

            gc.DrawLines(SystemPens.ControlDark, new Point[] 
            { new Point(rect.Right, rect.Top), new Point(rect.Right, rect.Bottom), 
              new Point(rect.Right, rect.Bottom), new Point(rect.Left, rect.Bottom)});
        }

        /// <summary>
        /// Same panel as the other overload, except that the right and bottom edges use the given
        /// Border colour instead of the dark system pen.
        /// </summary>
        public static void Draw3D(Graphics gc, Rectangle rect, Color backGround, Color Border)
        {
            using (SolidBrush brush = new SolidBrush(backGround))
                gc.FillRectangle(brush, rect);

            gc.DrawLines(SystemPens.ControlLightLight, new Point[] 
            { new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Top), 
              new Point(rect.Left, rect.Top), new Point(rect.Left, rect.Bottom)});

            Pen pen = new Pen(Border);
            gc.DrawLines(pen, new Point[] 
            { new Point(rect.Right, rect.Top), new Point(rect.Right, rect.Bottom), 
              new Point(rect.Right, rect.Bottom), new Point(rect.Left, rect.Bottom)});
            pen.Dispose();
        }

        /// <summary>
        /// Measures a fixed sample string rather than any caller text. The result is a line height
        /// that does not depend on which characters the caller will draw.
        /// </summary>
        public static float GetFontHeight(Graphics gc, Font font)
        {
            string text = "azertyuiopqsdfghjklmwxcvbnAZERTYUIOPQSDFGHJKLMWXCVBN01345679&é\"'(-è_çà)=";
            CharacterRange[] characterRanges =
            {
				new CharacterRange(0,text.Length)
			};

            // The 2048 by 2048 layout area with NoWrap keeps the text on one line, so the height
            // of the bounds is a single line.
            RectangleF layoutRect = new Rectangle(0, 0, 2048, 2048);

            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.SetMeasurableCharacterRanges(characterRanges);
            Region[] stringRegions = gc.MeasureCharacterRanges(text, font, layoutRect, format);
            float height = stringRegions[0].GetBounds(gc).Height;
            format.Dispose();
            foreach (Region region in stringRegions)
                region.Dispose();
            return height;
        }

        /// <summary>
        /// Width of the text's bounding region on one line; the regions and format are disposed
        /// before returning.
        /// </summary>
        public static float GetTextWidth(Graphics gc, Font font, string text)
        {
            CharacterRange[] characterRanges =
            {
				new CharacterRange(0,text.Length)
			};

            RectangleF layoutRect = new Rectangle(0, 0, 2048, 2048);

            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.SetMeasurableCharacterRanges(characterRanges);
            Region[] stringRegions = gc.MeasureCharacterRanges(text, font, layoutRect, format);
            float width = stringRegions[0].GetBounds(gc).Width;
            format.Dispose();
            foreach (Region region in stringRegions)
                region.Dispose();
            return width;
        }

        /// <summary>
        /// Returns the width of the caller's text and the height of the fixed sample. The height
        /// stays the same whether the text is "aaa" or "Ég".
        /// </summary>
        public static SizeF GetTextSize(Graphics gc, Font font, string text)
        {
            string alltext = text +"azertyuiopqsdfghjklmwxcvbnAZERTYUIOPQSDFGHJKLMWXCVBN01345679&é\"'(-è_çà)=";
            CharacterRange[] characterRanges =
            {
				new CharacterRange(0,text.Length),
                new CharacterRange(text.Length,72)
			};

            RectangleF layoutRect = new Rectangle(0, 0, 2048, 2048);

            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.SetMeasurableCharacterRanges(characterRanges);
            Region[] stringRegions = gc.MeasureCharacterRanges(alltext, font, layoutRect, format);
            SizeF size = new SizeF(stringRegions[0].GetBounds(gc).Width, stringRegions[1].GetBounds(gc).Height);
            format.Dispose();
            foreach (Region region in stringRegions)
                region.Dispose();
            return size;
        }


        /// <summary>
        /// Returns the top-left point at which content of size fontSize should be drawn. offset is
        /// an inward margin from the aligned edge. For example, with rect.Left 0, width 100, w 30
        /// and TopRight, x is 70 minus offset.Width.
        /// </summary>
        public static Point GetAlignPos(Graphics gc, Rectangle rect, ContentAlignment align, Size offset, SizeF fontSize)
        {
            int x = rect.Left;
            int y = rect.Top;
            float w = fontSize.Width;
            float h = fontSize.Height;
            switch (align)
            {
                case ContentAlignment.TopCenter:
                    {
                        // Centring uses half the free space: (100 - 30) / 2 moves x by 35. No
                        // horizontal offset is applied here.
                        x += (int)((rect.Width - w) / 2);
                        y += offset.Height;
                        break;
                    }
                case ContentAlignment.TopLeft:
                    {
                        x += offset.Width;
                        y += offset.Height;
                        break;
                    }
                case ContentAlignment.TopRight:
                    {
                        x += (int)(rect.Width - w);
                        x -= offset.Width;
                        y += offset.Height;
                        break;
                    }
                case ContentAlignment.BottomCenter:
                    {
                        x += (int)((rect.Width - w) / 2);
                        y += (int)(rect.Height - h - offset.Height);
                        break;
                    }
                case ContentAlignment.BottomLeft:
                    {
                        x += offset.Width;
                        y += (int)(rect.Height - h - offset.Height);
                        break;
                    }
                case ContentAlignment.BottomRight:
                    {
                        x += (int)(rect.Width - w);
                        x -= offset.Width;
                        y += (int)(rect.Height - h - offset.Height);
                        break;
                    }
                // MiddleCenter ignores offset entirely.
                case ContentAlignment.MiddleCenter:
                    {
                        x += (int)((rect.Width - w) / 2);
                        y += (int)((rect.Height - h) / 2);
                        break;
                    }
                case ContentAlignment.MiddleLeft:
                    {
                        // The middle-left and middle-right cases add offset.Height after centring
                        // vertically, so a non-zero offset moves the content off centre.
                        y += (int)((rect.Height - h) / 2);
                        x += offset.Width;
                        y += offset.Height;
                        break;
                    }
                case ContentAlignment.MiddleRight:
                    {
                        x += (int)(rect.Width - w);
                        y += (int)((rect.Height - h) / 2);
                        x -= offset.Width;
                        y += offset.Height;
                        break;
                    }
            }
            return new Point(x, y);
        }

        /// <summary>
        /// Each channel is scaled by its rate and the results are added, with no clamping. For
        /// example, (200,0,0) and (100,50,0) at 0.5 each give (150,25,0). A channel sum above 255
        /// makes FromArgb throw, so the rates should normally sum to at most 1.
        /// </summary>
        public static Color Average(Color color1, double rate1, Color color2, double rate2)
        {
            return Color.FromArgb((int)(color1.R * rate1) + (int)(color2.R * rate2),
                (int)(color1.G * rate1) + (int)(color2.G * rate2),
                (int)(color1.B * rate1) + (int)(color2.B * rate2));
        }
    }
}
