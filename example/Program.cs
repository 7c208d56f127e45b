/*
 * Builds a sample report from table rows given as JSON, saves it as XML into the host's report
 * list under a new Guid, then reads it back and prints what the loaded document holds. The host's
 * only job is to hand the report list its IHostEnvironment, which decides whether a read also
 * removes the stored report.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using ZALVATIA.Reporting.Shared;
using ZALVATIA.Reporting.Shared.Configurations;
using ZALVATIA.Reporting.Shared.Misc;
using ZALVATIA.Reporting.Shared.Misc.Interfaces;

// A report-serving host: the report list gets the host's IHostEnvironment.
HostApplicationBuilder builder = Host.CreateApplicationBuilder();
builder.Services.AddSingleton<IEPSReportList, ZALVATIAReportList>();
using IHost host = builder.Build();
IEPSReportList reports = host.Services.GetRequiredService<IEPSReportList>();

// Argument 0 holds the table rows as JSON, e.g. [["Item","Qty"],["Bolt","4"]].
var configuration = new ZALVATIAReportConfiguration { ReportName = "Sample" };
foreach (string argument in args)
    configuration.Arguments.Add(argument);
// Without arguments a built-in two-row table is used; with any, argument 0 must parse as an array
// of string arrays.
string[][] rows = configuration.Arguments.Count > 0
    ? configuration.DeserializeArgument<string[][]>(0)
    : new[] { new[] { "Item", "Qty" }, new[] { "Bolt", "4" } };

var document = new ZALVATIADocument { MarginPaper = 10 };
document.Orientation = ZALVATIADocument.ePageOrientations.LANDSCAPE;
ZALVATIAPage page = document.AddPage();
document.Header.AddLabel().Value = configuration.ReportName;
page.AddLabel().Value = "Generated " + DateTime.Now.ToString("u");
// The grid takes the longest row's length as its width, so a shorter row leaves null cells, e.g.
// [["Item","Qty"],["Bolt"]] gives a 2 x 2 grid with cells[1, 1] null.
var cells = new string[rows.Length, rows.Max(row => row.Length)];
for (int row = 0; row < rows.Length; row++)
    for (int column = 0; column < rows[row].Length; column++)
        cells[row, column] = rows[row][column];
page.AddTable(cells);
page.AddLine(ZALVATIAItemStyle.eBorderStyle.SOLID, 1, "#000000");
using var bitmap = new Bitmap(16, 8);
using (Graphics graphics = Graphics.FromImage(bitmap))
    graphics.Clear(Color.SteelBlue);
page.AddImage().Image = bitmap;

// Store the saved document, fetch it once and load it back.
Guid id = Guid.NewGuid();
// The list stores the saved bytes with a file name built from the report name, e.g. Sample.xml,
// and an XML content type.
reports.Add(id, new ZALVATIAReportStream(document.serialize().ToArray()) { FileName = configuration.ReportName + ".xml", ContentType = "application/xml" });
IEPSReportStream stored = reports[id];
ZALVATIADocument loaded = ZALVATIADocument.deserialize(XmlReader.Create(new MemoryStream(stored.ToArray())));

ZALVATIAPage loadedPage = loaded.Pages[0];
Console.WriteLine($"{stored.FileName} ({stored.ContentType}): {loaded.Pages.Count} page(s) of {loadedPage.Style.Width} x {loadedPage.Style.Height} {loadedPage.Style.getUnitString()}");
foreach (ZALVATIATable table in loadedPage.SubItems.OfType<ZALVATIATable>())
    for (int row = 0; row < table.RowCount; row++)
        for (int column = 0; column < table.ColumnCount; column++)
            Console.WriteLine($"cell [{row}, {column}]: {table[row, column].Value}");
foreach (ZALVATIAImage image in loadedPage.SubItems.OfType<ZALVATIAImage>())
    Console.WriteLine($"image: {image.Image.Width} x {image.Image.Height}");
// In the Production environment the earlier indexer read has already removed the report, so this
// prints False there and True in Development.
Console.WriteLine($"second read finds the report: {reports[id] != null}");
