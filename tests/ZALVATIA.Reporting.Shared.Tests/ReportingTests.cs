/*
 * Exercises the reporting library through its public surface: page layout from paper size and
 * margins, the name registry read by the document indexer, moving and removing items, style
 * merging and cloning, an XML save-and-load round trip, JSON arguments and the report list's
 * read-once behaviour. Generated names join document name, page, then type and sibling index with
 * hyphens, and several tests rely on those exact strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Microsoft.Extensions.Hosting.Internal;
using Xunit;
using ZALVATIA.Reporting.Shared.Configurations;
using ZALVATIA.Reporting.Shared.Misc;
using ZALVATIA.Reporting.Shared.Misc.Interfaces;

namespace ZALVATIA.Reporting.Shared.Tests
{
    public class ReportingTests
    {
        [Fact]
        public void LayoutGivesEachPageThePaperLessMarginsAndFooter()
        {
            var document = new ZALVATIADocument { MarginPaperTop = 5, MarginPaperBottom = 7, MarginPaperLeft = 11, MarginPaperRight = 13 };
            document.Orientation = ZALVATIADocument.ePageOrientations.LANDSCAPE;
            // Setting LANDSCAPE a second time must still leave width 297 and height 210, so the
            // setter cannot just swap the two sides on each call.
            document.Orientation = ZALVATIADocument.ePageOrientations.LANDSCAPE;
            document.AddPage();
            document.AddPage();

            Assert.Equal((297, 210), (document.Width, document.Height));
            Assert.Equal(2, document.Pages.Count);
            foreach (ZALVATIAPage page in document.Pages)
            {
                Assert.Equal(297 - 11 - 13, page.Style.Width);
                // Each page loses the left and right margins from its width, 297 - 11 - 13 = 273,
                // and the top and bottom margins plus another 10 from its height, 210 - 5 - 7 - 10
                // = 188; the test's name puts that 10 down to the footer.
                Assert.Equal(210 - 5 - 7 - 10, page.Style.Height);
                // The page's top, left and right padding repeat the paper margins; its bottom
                // padding is not checked.
                Assert.Equal((5, 11, 13), (page.Style.PaddingTop, page.Style.PaddingLeft, page.Style.PaddingRight));
            }
            Assert.Equal(297 - 11 - 13, document.Footer.Style.Width);
        }

        [Fact]
        public void FilledItemsAreFoundUnderTheirGeneratedNames()
        {
            var document = new ZALVATIADocument();
            ZALVATIAPage page = document.AddPage();
            ZALVATIASection section = page.AddSection();
            ZALVATIALabel label = section.AddLabel();
            ZALVATIAImage image = page.AddImage();
            ZALVATIASection line = page.AddLine(ZALVATIAItemStyle.eBorderStyle.SOLID, 1, "#000000");
            var texts = new[,] { { "a", "b" }, { "c", "d" }, { "e", "f" } };
            ZALVATIATable table = page.AddTable(texts);
            ZALVATIATable empty = section.AddTable(2, 3);
#pragma warning disable CS0618
            ZALVATIASection pageBreak = document.addPageBreak();
#pragma warning restore CS0618

            Assert.Same(section, document["ZALVATIADocument-Page_0-Section_0"]);
            Assert.Same(label, document["ZALVATIADocument-Page_0-Section_0-Label_0"]);
            // Sibling indexes count every earlier child of the same parent whatever its type, so
            // after Section_0 the image is Image_1, the line Line_2 and the table Table_3,
            // although AddLine returns a section.
            Assert.Same(image, document["ZALVATIADocument-Page_0-Image_1"]);
            Assert.Same(line, document["ZALVATIADocument-Page_0-Line_2"]);
            Assert.Same(table, document["ZALVATIADocument-Page_0-Table_3"]);
            Assert.Same(table[2, 1], document["ZALVATIADocument-Page_0-Table_3-TableRow_2-TableCell_1"]);
            // The section's table is Table_1 because its label took index 0, and cells sit under
            // TableRow_ and TableCell_ with zero-based indexes.
            Assert.Same(empty[1, 2], document["ZALVATIADocument-Page_0-Section_0-Table_1-TableRow_1-TableCell_2"]);
            Assert.Equal((3, 2), (table.RowCount, table.ColumnCount));
            for (int row = 0; row < 3; row++)
                for (int column = 0; column < 2; column++)
                    Assert.Equal(texts[row, column], table[row, column].Value);
            // The page break is a direct child of the document, numbered 1 after the page at index
            // 0, and no Section_ name exists at document level.
            Assert.Same(pageBreak, document["ZALVATIADocument-PageBreak_1"]);
            Assert.Throws<KeyNotFoundException>(() => document["ZALVATIADocument-Section_1"]);
        }

        [Fact]
        public void TreeChangesKeepTheRegistry()
        {
            var document = new ZALVATIADocument();
            ZALVATIAPage page = document.AddPage();
            ZALVATIALabel label = page.AddLabel();
            // Renaming re-keys the item in the registry: the new name resolves and the generated
            // one no longer does.
            label.Name = "Title";
            Assert.Same(label, document["Title"]);
            Assert.Throws<KeyNotFoundException>(() => document["ZALVATIADocument-Page_0-Label_0"]);

            Assert.True(page.RemoveSubitem(label));
            Assert.Empty(page.SubItems);
            Assert.Throws<KeyNotFoundException>(() => document["Title"]);
            Assert.False(page.RemoveSubitem(new ZALVATIALabel()));

            ZALVATIASection section = page.AddSection();
            // ImportItem moves the label under the section, sets its Parent and registers it again
            // as Title; the page no longer holds it, so removing it from the page returns false
            // and leaves the registry entry.
            section.ImportItem(label);
            Assert.Same(section, label.Parent);
            Assert.Same(label, document["Title"]);
            Assert.False(page.RemoveSubitem(label));
            Assert.Same(label, document["Title"]);

            ZALVATIAItem row = page.AddTable(1, 1).SubItems[0];
            Assert.Equal(eReportingItemTypes.TABLEROW, row.Type);
            // Table rows and labels refuse children with InvalidOperationException, and a name
            // already registered is refused with ArgumentException.
            Assert.Throws<InvalidOperationException>(() => row.ImportItem(new ZALVATIALabel { Name = "Row child" }));
            Assert.Throws<InvalidOperationException>(() => label.ImportItem(new ZALVATIALabel { Name = "Label child" }));
            Assert.Throws<ArgumentException>(() => page.ImportItem(new ZALVATIALabel { Name = "Title" }));

            ZALVATIAPage imported = new ZALVATIADocument().AddPage();
            // A fresh page of another document carries the same generated name,
            // ZALVATIADocument-Page_0, as the existing page, so the import is refused until the
            // page is renamed.
            Assert.Throws<ArgumentException>(() => document.ImportPage(imported));
            ZALVATIAPage renamed = new ZALVATIADocument().AddPage();
            renamed.Name = "Imported";
            document.ImportPage(renamed);
            Assert.Same(renamed, document["Imported"]);
            // The imported page goes in front, at index 0, and ends up with the same height as the
            // page already there.
            Assert.Same(renamed, document.Pages[0]);
            Assert.Equal(document.Pages[1].Style.Height, renamed.Style.Height);
        }

        [Fact]
        public void StylesMergeOnlySetValuesAndCloneDeeply()
        {
            ZALVATIAItemStyle style = new ZALVATIAItemStyle().SetWidth(50).SetHeight(20).SetBackColor("#ffffff").SetFontSize(9).SetHAlign(ZALVATIAItemStyle.eHAlign.RIGHT);
            style.Border = 1;
            style.Margin = 2;
            style.Padding = 3;

            // Merging a style with nothing set changes nothing and returns the target itself, so
            // merge applies only values that were assigned.
            Assert.Same(style, style.mergeStyle(new ZALVATIAItemStyle()));
            Assert.Equal((50f, 20f, "#ffffff", 9, ZALVATIAItemStyle.eHAlign.RIGHT), (style.Width, style.Height, style.BackColor, style.FontSize, style.HAlign));
            // Border, Margin and Padding set all four sides at once, e.g. Border = 1 gives
            // BorderTop and BorderLeft 1.
            Assert.Equal((1, 1, 2, 2, 3, 3), (style.BorderTop, style.BorderLeft, style.MarginRight, style.MarginBottom, style.PaddingTop, style.PaddingRight));

            // Explicitly assigned values win even when null or zero, while Height, never assigned
            // on the merged style, keeps 20.
            style.mergeStyle(new ZALVATIAItemStyle { BackColor = null, Width = 0, VAlign = ZALVATIAItemStyle.eVAlign.BOTTOM });
            Assert.Equal((null, 0f, 20f, ZALVATIAItemStyle.eVAlign.BOTTOM), (style.BackColor, style.Width, style.Height, style.VAlign));

            ZALVATIAItemStyle clone = ZALVATIAItemStyle.Clone(style);
            Assert.Equal((0f, 20f, 9, 1, 2, 3), (clone.Width, clone.Height, clone.FontSize, clone.BorderBottom, clone.MarginLeft, clone.PaddingBottom));
            // The clone is deep enough that changing its padding leaves the original at 3.
            clone.PaddingTop = 8;
            Assert.Equal(3, style.PaddingTop);

            Assert.Equal("mm", style.getUnitString());
            Assert.Equal("px", new ZALVATIAItemStyle { Unit = ZALVATIAItemStyle.eUnits.PIXEL }.getUnitString());
            Assert.Equal("%", new ZALVATIAItemStyle { Unit = ZALVATIAItemStyle.eUnits.PERCENTAGE }.getUnitString());
        }

        [Fact]
        public void SavedDocumentLoadsBackEqual()
        {
            var document = new ZALVATIADocument { MarginPaperTop = 4, MarginPaperBottom = 6, MarginPaperLeft = 8, MarginPaperRight = 12 };
            document.Header.AddLabel().Value = "Head";
            document.Footer.AddLabel().Value = "Foot";
            ZALVATIAPage page = document.AddPage();
            ZALVATIALabel label = page.AddLabel();
            label.Value = "Body";
            label.Style.FontSize = 12;
            page.AddTable(new[,] { { "a", "b" }, { "c", "d" } });
            using var bitmap = new Bitmap(5, 3);
            page.AddImage().Image = bitmap;

            var stream = document.serialize();
            stream.Position = 0;
            ZALVATIADocument loaded = ZALVATIADocument.deserialize(XmlReader.Create(stream));

            Assert.Equal((4, 6, 8, 12), (loaded.MarginPaperTop, loaded.MarginPaperBottom, loaded.MarginPaperLeft, loaded.MarginPaperRight));
            // Header and footer items are named from Header and Footer rather than the document
            // name, e.g. Header-Label_0.
            Assert.Equal("Head", loaded["Header-Label_0"].Value);
            Assert.Equal("Foot", loaded["Footer-Label_0"].Value);
            ZALVATIAPage loadedPage = Assert.Single(loaded.Pages);
            Assert.Equal((page.Style.Width, page.Style.Height, 8), (loadedPage.Style.Width, loadedPage.Style.Height, loadedPage.Style.PaddingLeft));
            Assert.Equal(("Body", 12), (loaded[label.Name].Value, loaded[label.Name].Style.FontSize));
            // On the page the label took index 0, so the table is Table_1 and the image Image_2;
            // the image comes back at the bitmap's 5 x 3 size.
            var table = Assert.IsType<ZALVATIATable>(loaded["ZALVATIADocument-Page_0-Table_1"]);
            Assert.Equal((2, 2, "c", "d"), (table.RowCount, table.ColumnCount, table[1, 0].Value, table[1, 1].Value));
            var image = Assert.IsType<ZALVATIAImage>(loaded["ZALVATIADocument-Page_0-Image_2"]);
            Assert.Equal(bitmap.Size, image.Image.Size);

            // An empty document name survives the round trip instead of being replaced, and its
            // page is then registered as -Page_0.
            var unnamed = new ZALVATIADocument { Name = "" };
            unnamed.AddPage();
            stream = unnamed.serialize();
            stream.Position = 0;
            loaded = ZALVATIADocument.deserialize(XmlReader.Create(stream));
            Assert.Equal("", loaded.Name);
            Assert.Same(loaded.Pages[0], loaded["-Page_0"]);
        }

        public class Line
        {
            public string ItemName { get; set; }
            public int Qty { get; set; }
        }

        [Fact]
        public void ArgumentsAreReadAsCamelCaseJson()
        {
            var configuration = new ZALVATIAReportConfiguration { Arguments = { "{\"itemName\":\"Bolt\",\"qty\":4}", "null" } };

            Line line = configuration.DeserializeArgument<Line>(0);
            Assert.Equal(("Bolt", 4), (line.ItemName, line.Qty));
            // The JSON literal null yields a null object, and an index past the list throws
            // ArgumentOutOfRangeException.
            Assert.Null(configuration.DeserializeArgument<Line>(1));
            Assert.Throws<ArgumentOutOfRangeException>(() => configuration.DeserializeArgument<Line>(2));
        }

        [Theory]
        [InlineData("Production", false)]
        [InlineData("Development", true)]
        public void IndexerReadRemovesTheReportOnlyInProduction(string environmentName, bool kept)
        {
            // In Production the first indexer read hands out the report and removes it; in
            // Development it stays, and an unknown Guid reads as null rather than throwing.
            IEPSReportList reports = new ZALVATIAReportList(new HostingEnvironment { EnvironmentName = environmentName });
            Guid id = Guid.NewGuid();
            reports.Add(id, new ZALVATIAReportStream(new byte[] { 1, 2, 3 }) { FileName = "Sample.xml", ContentType = "application/xml" });

            IEPSReportStream report = reports[id];
            Assert.Equal(new byte[] { 1, 2, 3 }, report.ToArray());
            Assert.Equal(("Sample.xml", "application/xml"), (report.FileName, report.ContentType));
            Assert.Equal(kept, reports.ContainsKey(id));
            Assert.Null(reports[Guid.NewGuid()]);
        }
    }
}
