/*
 * Tests the card designer without a database: printing shapes to a bitmap, exporting and importing
 * a .ctxf file, clipboard cut and paste, resizing through RectTracker grips, and reading a font
 * size written with a decimal comma. Canvas and SetField reach private members of DesignerControl
 * by reflection. PrintToBitmap gives every print the same 300 x 200 white page, so pixel checks
 * can tell drawn areas from empty ones. PngOf supplies a small single-colour image, and the import
 * test looks for that colour after the round trip through the file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using SelriVex.CardDesigner;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.CardDesigner
{
    public class CardDesignerTests
    {
        /// <summary>
        /// Colours are compared as ARGB integers, because a Color read by GetPixel and a named
        /// Color are not equal as structs even when the channels match.
        /// </summary>
        private static readonly int White = Color.White.ToArgb();

        // The window's DesignerControl edits the card on its inner canvas.
        private static DesignerCanvas Canvas(DesignerControl control) =>
            (DesignerCanvas)typeof(DesignerControl).GetField("designerCanvas", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);

        /// <summary>
        /// If the field name is wrong, GetField returns null and the call throws.
        /// </summary>
        private static void SetField(DesignerControl control, string name, object value) =>
            typeof(DesignerControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, value);

        /// <summary>
        /// The page is cleared to white first, so any pixel the canvas leaves untouched reads as
        /// White; topLeft shifts the whole card, e.g. Point(5, 5) moves a shape at x 10 to x 15.
        /// </summary>
        private static Bitmap PrintToBitmap(DesignerCanvas canvas, Point topLeft)
        {
            Bitmap bitmap = new Bitmap(300, 200);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                canvas.Print(g, topLeft);
            }
            return bitmap;
        }

        [Fact]
        public void CardBuiltFromShapesPrintsToABitmapAtActualSize()
        {
            using (DesignerControl control = new DesignerControl())
            {
                DesignerCanvas canvas = Canvas(control);
                // The inside pixel is expected to be red, so the second colour is the one that
                // fills the box.
                canvas.AddObject(new ColorRectangle(new Rectangle(10, 10, 50, 50), Color.Blue, Color.Red));
                canvas.AddObject(new ColorCircle(new Rectangle(100, 10, 60, 60), Color.Green, Color.Green));
                canvas.AddObject(new TextArea(new Rectangle(10, 100, 100, 20), "Card"));
                canvas.AddObject(new DesignerBitmap(new Rectangle(200, 100, 40, 40)));
                // The screen zoom does not reach the print.
                canvas.ZoomScale = 2.0f;

                // With the shift of 5, the rectangle covers 15..65, the circle's box covers
                // 105..165 by 15..75, and the picture covers 205..245 by 105..145.
                using (Bitmap printed = PrintToBitmap(canvas, new Point(5, 5)))
                {
                    // (40, 40) lies inside the shifted rectangle.
                    Assert.Equal(Color.Red.ToArgb(), printed.GetPixel(40, 40).ToArgb());
                    // (12, 12) lies above and to the left of the rectangle's shifted corner at 15.
                    Assert.Equal(White, printed.GetPixel(12, 12).ToArgb());
                    // At zoom 2 the rectangle would cover 25..125, so a white (90, 90) shows the
                    // print ignores ZoomScale.
                    Assert.Equal(White, printed.GetPixel(90, 90).ToArgb());
                    // (135, 45) is the centre of the circle after the shift.
                    Assert.Equal(Color.Green.ToArgb(), printed.GetPixel(135, 45).ToArgb());
                    // A circle leaves its bounding box's corners empty.
                    Assert.Equal(White, printed.GetPixel(107, 17).ToArgb());
                    // A picture without an image prints as a crossed placeholder.
                    Assert.NotEqual(White, printed.GetPixel(225, 125).ToArgb());
                }
            }
        }

        [Fact]
        public void ExportedCtxfFileImportsToTheSameCard()
        {
            // A Guid name keeps runs from colliding; the finally block deletes the file even when
            // an assert fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ctxf");
            try
            {
                using (DesignerControl exporting = new DesignerControl())
                using (DesignerControl importing = new DesignerControl())
                using (Bitmap photo = new Bitmap(new MemoryStream(PngOf(Color.Orange))))
                {
                    DesignerCanvas canvas = Canvas(exporting);
                    canvas.AddObject(new ColorRectangle(new Rectangle(10, 10, 50, 50), Color.Blue, Color.Red));
                    canvas.AddObject(new ColorCircle(new Rectangle(100, 10, 60, 60)));
                    canvas.AddObject(new TextArea(new Rectangle(10, 100, 100, 20), "Jméno"));
                    canvas.AddObject(new DesignerBitmap(new Rectangle(200, 100, 40, 40), photo));
                    // Locking belongs to the card, and the import check expects it back.
                    canvas.Locked = true;

                    // Export as the toolbar does once a file name is chosen.
                    SetField(exporting, "_exportFileName", file);
                    // SaveToFile writes to the path in _exportFileName, which the test sets in
                    // place of the file dialog.
                    exporting.SaveToFile();

                    // Import reads the file into a designer logged in to a database.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(file);
                    // The importing control gets an IDDatabase that is built but never opened, so
                    // reading the file does not touch a server.
                    SetField(importing, "_database", new IDDatabase(string.Empty, false));
                    importing.ReadXmlDocument(doc);

                    // Both controls writing the same XML means every object and attribute,
                    // including the embedded picture, came through the file.
                    Assert.Equal(exporting.WriteXmlDocument().OuterXml, importing.WriteXmlDocument().OuterXml);
                    Assert.True(Canvas(importing).Locked);
                    using (Bitmap printed = PrintToBitmap(Canvas(importing), Point.Empty))
                    {
                        // (220, 120) is inside the picture's frame at 200..240 by 100..140, so the
                        // imported image is drawn there and not a placeholder.
                        Assert.Equal(Color.Orange.ToArgb(), printed.GetPixel(220, 120).ToArgb());
                        // (30, 30) is inside the rectangle at 10..60, printed with no offset.
                        Assert.Equal(Color.Red.ToArgb(), printed.GetPixel(30, 30).ToArgb());
                    }
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CutObjectPastesBackThroughTheClipboard()
        {
            using (DesignerControl control = new DesignerControl())
            {
                DesignerCanvas canvas = Canvas(control);
                // A loaded template always brings its data source.
                canvas.DataSource = new CardDesignerDataSource(string.Empty, string.Empty, string.Empty);
                // AddObject returns the object it added; selecting it makes the copy act on it.
                canvas.SelectedObject = canvas.AddObject(new TextArea(new Rectangle(10, 100, 100, 20), "Card"));

                // The copy must come before the removal: after RemoveSelectedObject the canvas no
                // longer has the object, so the paste can only restore what the clipboard holds.
                canvas.CopySelectedObjectToClipboard();
                canvas.RemoveSelectedObject();
                // Removing the object also clears the selection.
                Assert.Null(canvas.SelectedObject);

                canvas.PasteObjectFromClipoard();
                TextArea pasted = Assert.IsType<TextArea>(canvas.SelectedObject);
                Assert.Equal("Card", pasted.Text);
                // The pasted copy has the same text and the same bounds, so it keeps its position
                // instead of being offset.
                Assert.Equal(new Rectangle(10, 100, 100, 20), pasted.GetBounds());
            }
        }

        [Fact]
        public void ResizingAtZoomTwoMovesOnlyTheDraggedEdge()
        {
            TextArea text = new TextArea(new Rectangle(10, 10, 50, 50), "Card");
            // At zoom 2 the tracker works in screen pixels, which are twice the actual size.
            text.SetZoomScale(2.0f);
            RectTracker tracker = new RectTracker(text);
            using (Bitmap screen = new Bitmap(300, 300))
            using (Graphics g = Graphics.FromImage(screen))
                tracker.Paint(g);
            // The centre of the right-middle grip is used as the press point, so it hits that grip
            // only and not a corner.
            Rectangle grip = (Rectangle)typeof(RectTracker).GetField("_middleRight", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tracker);
            Point press = new Point(grip.X + grip.Width / 2, grip.Y + grip.Height / 2);

            // The right edge is dragged 20 screen pixels, 10 at actual size, to the right.
            tracker.StartResize(press);
            // 20 screen pixels at zoom 2 are 10 actual pixels.
            tracker.ResizeTo(new Point(press.X + 20, press.Y));
            tracker.StopResize(new Point(press.X + 20, press.Y));

            // Only the width changes, 50 + 10 = 60; X, Y and height stay the same, so the left,
            // top and bottom edges did not move.
            Assert.Equal(new Rectangle(10, 10, 60, 50), text.GetBounds());
        }

        [Fact]
        public void ClickOnAResizeGripLeavesTheObjectAsItWas()
        {
            ColorRectangle box = new ColorRectangle(new Rectangle(10, 10, 50, 50), Color.Blue, Color.Red);
            RectTracker tracker = new RectTracker(box);
            // Painting lays out the grips, which sit just outside the selection frame.
            using (Bitmap bitmap = new Bitmap(100, 100))
            using (Graphics g = Graphics.FromImage(bitmap))
                tracker.Paint(g);
            // Subtracting 3 from the selection bounds' corner lands on the top-left grip, just
            // outside the frame.
            Point grip = new Point(box.GetSelectionBounds().X - 3, box.GetSelectionBounds().Y - 3);
            // CanResize confirms the point hits a grip, so the start and stop that follow test a
            // real resize and not a miss.
            Assert.True(tracker.CanResize(grip));

            tracker.StartResize(grip);
            tracker.StopResize(grip);
            // With no movement between start and stop, the bounds must stay 10, 10, 50, 50; a zero
            // drag must not snap or shrink the box.
            Assert.Equal(new Rectangle(10, 10, 50, 50), box.GetBounds());
        }

        [Fact]
        public void FontSizeWrittenWithADecimalCommaLoadsUnderADecimalPoint()
        {
            // The thread culture is saved and restored in finally, because a changed culture would
            // leak into later tests on the same thread.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The invariant culture makes the expected output use a decimal point.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                using (DesignerControl saving = new DesignerControl())
                using (DesignerControl loading = new DesignerControl())
                {
                    // A text bound to a column, as the toolbar adds it.
                    Type bound = typeof(DesignerCanvas).Assembly.GetType("SelriVex.CardDesigner.BindingTextArea");
                    // BindingTextArea is looked up by its full name and created through Activator
                    // with its Rectangle constructor.
                    Canvas(saving).AddObject((IDesignerObject)Activator.CreateInstance(bound, new Rectangle(10, 10, 100, 20)));
                    // SaveToXml returns the card element, and its first child is the element of
                    // the single object.
                    XmlElement card = Canvas(saving).SaveToXml(new XmlDocument());
                    // As a culture with a decimal comma writes 10.5.
                    ((XmlElement)card.FirstChild).SetAttribute("Font-Size", "10,5");

                    // Under the invariant culture, a plain parse would read the comma as a group
                    // separator and give 105; loading must still produce 10.5, which saving writes
                    // back with a point.
                    Canvas(loading).LoadFromXml(card, string.Empty);
                    XmlElement loaded = (XmlElement)Canvas(loading).SaveToXml(new XmlDocument()).FirstChild;
                    Assert.Equal("10.5", loaded.GetAttribute("Font-Size"));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        private static byte[] PngOf(Color color)
        {
            using (Bitmap bitmap = new Bitmap(4, 4))
            using (MemoryStream stream = new MemoryStream())
            {
                // The Graphics is disposed before Save, so the fill is finished when the PNG is
                // written.
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                bitmap.Save(stream, ImageFormat.Png);
                // ToArray copies the encoded bytes out before the stream is disposed.
                return stream.ToArray();
            }
        }
    }
}
