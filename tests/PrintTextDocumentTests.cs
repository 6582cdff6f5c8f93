/*
 * Prints PrintTextDocument into a PreviewPrintController and counts the preview pages to check
 * pagination under each PrintTextMode, and from a file as well as from a string. It also calls the
 * private MakeHeaderFooterString and DrawTextLine through reflection to check header template
 * expansion, alignment and line wrapping. It scans page pixels to check that a footer is inked
 * only when PrintFooter is set. Every print goes through the default printer's page settings.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ProAction;
using Xunit;

/// <summary>
/// PrintTextDocument printed to a preview, with CUPS's PDF printer as the default printer.
/// </summary>
public class PrintTextDocumentTests
{
    static string Lines(int count, int length)
    {
        StringBuilder text = new StringBuilder();
        for (int i = 1; i <= count; i++) text.Append(("Line " + i + " ").PadRight(length, 'x')).Append("\r\n");
        return text.ToString();
    }

    static PreviewPageInfo[] Preview(PrintTextDocument document)
    {
        // The preview controller renders each page to an image instead of sending it to the
        // printer, so the returned array's length is the page count.
        PreviewPrintController preview = new PreviewPrintController();
        document.PrintController = preview;
        document.Print();
        return preview.GetPreviewPageInfo();
    }

    static int Pages(string text, PrintTextMode mode)
    {
        using (PrintTextDocument document = new PrintTextDocument(text, 0, text.Length))
        {
            document.PrintMode = mode;
            return Preview(document).Length;
        }
    }

    [Fact]
    public void ALongTextGivesThePagesItNeedsFromAFileAndFromAString()
    {
        string text = Lines(150, 10);
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);

        int fromString = Pages(text, PrintTextMode.WrapText);
        using (PrintTextDocument document = new PrintTextDocument(path))
            Assert.Equal(fromString, Preview(document).Length);
        Assert.Equal(1, Pages(Lines(20, 10), PrintTextMode.WrapText));
        // The exact count depends on paper size and font, so only a range is checked for 150
        // lines.
        Assert.InRange(fromString, 2, 4);
        File.Delete(path);

        // A page takes as many lines as its height holds, and the line after them starts the next.
        float lineHeight = 0;
        PageSettings settings;
        using (PrintTextDocument document = new PrintTextDocument("x", 0, 1))
        {
            // The line height is read from the font on the graphics the page is actually printed
            // with.
            document.PrintPage += (s, e) => lineHeight = document.PrintFont.GetHeight(e.Graphics);
            Preview(document);
            settings = document.DefaultPageSettings;
        }
        // The height left inside the margins, divided by the line height and truncated, gives the
        // lines per page; for example 1100 minus margins of 100 and 100 at a line height of 18
        // gives 50, so 50 lines fill one page and 51 spill onto a second.
        int fits = (int)((settings.PaperSize.Height - settings.Margins.Top - settings.Margins.Bottom) / lineHeight);
        Assert.Equal(1, Pages(Lines(fits, 10), PrintTextMode.WrapText));
        Assert.Equal(2, Pages(Lines(fits + 1, 10), PrintTextMode.WrapText));
    }

    [Fact]
    public void LongLinesWrapAreCutOrGoOnAsABanner()
    {
        // Forty 600-character lines fit on one page only when each is cut to a single printed
        // line; wrapping them needs more than two pages, and Continuous is expected to need the
        // same count as WrapText.
        string text = Lines(40, 600);

        int truncated = Pages(text, PrintTextMode.Truncate);
        Assert.Equal(1, truncated);
        Assert.True(Pages(text, PrintTextMode.WrapText) > 2);
        Assert.Equal(Pages(text, PrintTextMode.WrapText), Pages(text, PrintTextMode.Continuous));
        Assert.True(Pages(text, PrintTextMode.BannerLike) > 2);
    }

    static string Expand(PrintTextDocument document, string template, out StringAlignment alignment)
    {
        // MakeHeaderFooterString sets the alignment on the StringFormat it is given, so that
        // object is kept in args and read after Invoke.
        object[] args = { template, new StringFormat() };
        string text = (string)typeof(PrintTextDocument).GetMethod("MakeHeaderFooterString", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(document, args);
        alignment = ((StringFormat)args[1]).Alignment;
        return text;
    }

    [Fact]
    public void AWrappedLineKeepsEveryLetterAndTheDefaultHeaderNamesTheFile()
    {
        // Sixty words joined by single spaces, with no line breaks, force DrawTextLine to wrap
        // repeatedly.
        string text = string.Join(" ", Enumerable.Range(1, 60).Select(i => "word" + i));
        string path = Path.Combine(Path.GetTempPath(), "wrapped.txt");
        File.WriteAllText(path, text);
        using (PrintTextDocument document = new PrintTextDocument(path))
        using (Bitmap page = new Bitmap(400, 100))
        using (Graphics gfx = Graphics.FromImage(page))
        {
            StringAlignment alignment;
            Assert.Equal("wrapped.txt", Expand(document, document.Header, out alignment));

            MethodInfo drawTextLine = typeof(PrintTextDocument).GetMethod("DrawTextLine", BindingFlags.NonPublic | BindingFlags.Instance);
            RectangleF line = new RectangleF(0, 0, 300, document.PrintFont.GetHeight(gfx));
            string rest = text, drawn = "";
            // The 60-pass cap ends the loop even if a call were to hand back text that never gets
            // shorter.
            for (int i = 0; i < 60 && rest.Length > 0; i++)
            {
                // What a line hands on is all that it did not draw, so the part before it fits the line.
                string next = (string)drawTextLine.Invoke(document, new object[] { gfx, rest, line });
                string part = rest.Substring(0, rest.Length - next.Length).Trim();
                Assert.True(gfx.MeasureString(part, document.PrintFont).Width <= line.Width, part);
                drawn += " " + part;
                rest = next;
            }
            // Splitting the joined parts on spaces compares word by word, so a lost, repeated or
            // broken word fails the test.
            Assert.Equal(text.Split(' '), drawn.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

            // A step line is drawn bold, and what it draws fits the line in that font too.
            string step = "STEP 1 " + text;
            string after = (string)drawTextLine.Invoke(document, new object[] { gfx, step, line });
            string first = step.Substring(0, step.Length - after.Length).Trim();
            Assert.True(gfx.MeasureString(first, document.BoldUnderlineFont).Width <= line.Width, first);
        }
        File.Delete(path);
    }

    // Dark pixels in the band just below the text area, where the footer goes.
    static int FooterInk(Image page, PageSettings settings)
    {
        Bitmap bitmap = new Bitmap(page);
        // The footer boundary is scaled from paper units to bitmap rows; for example, paper 1100
        // high with a bottom margin of 100 on an 850-pixel bitmap gives 850 * 1000 / 1100 = 772
        // with integer division, and the 35 rows from there are scanned.
        int bottom = bitmap.Height * (settings.PaperSize.Height - settings.Margins.Bottom) / settings.PaperSize.Height;
        int ink = 0;
        for (int y = bottom; y < bottom + 35 && y < bitmap.Height; y++)
            for (int x = 0; x < bitmap.Width; x++)
                if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f) ink++;
        return ink;
    }

    [Fact]
    public void HeaderAndFooterTemplatesPrintWhenAsked()
    {
        using (PrintTextDocument document = new PrintTextDocument("short text", 0, 10))
        {
            document.DocumentName = "report.txt";
            StringAlignment alignment;
            // The template &c centres the text, &n gives the document name, and %yyyy expands to
            // the current year.
            Assert.Equal("report.txt " + DateTime.Now.ToString("yyyy"), Expand(document, "&c&n %yyyy", out alignment));
            Assert.Equal(StringAlignment.Center, alignment);
            Assert.Equal("Page 1", Expand(document, "&rPage &p", out alignment));
            Assert.Equal(StringAlignment.Far, alignment);
            // The &l code aligns the text left, and the trailing % is dropped from the output.
            Assert.Equal("left", Expand(document, "&lleft%", out alignment));
            Assert.Equal(StringAlignment.Near, alignment);

            // With PrintFooter left at its default, the band below the text area is expected to
            // stay free of ink.
            Assert.Equal(0, FooterInk(Preview(document)[0].Image, document.DefaultPageSettings));
            document.PrintFooter = true;
            Assert.True(FooterInk(Preview(document)[0].Image, document.DefaultPageSettings) > 0);
        }
    }
}
