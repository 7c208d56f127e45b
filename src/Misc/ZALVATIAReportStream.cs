/*
 * A report payload that is itself a MemoryStream, whose own ToArray satisfies the interface; file
 * name and content type default to empty.
 */
using ZALVATIA.Reporting.Shared.Misc.Interfaces;
using System.IO;

namespace ZALVATIA.Reporting.Shared.Misc;

public class ZALVATIAReportStream : MemoryStream, IEPSReportStream
{
    public ZALVATIAReportStream() : base() { }

    public ZALVATIAReportStream(byte[] bytes) : base(bytes) { }

    public string ContentType { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
}
