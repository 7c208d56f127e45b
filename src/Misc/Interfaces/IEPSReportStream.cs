/*
 * A report payload with a file name and content type that can be read out as bytes.
 */
namespace ZALVATIA.Reporting.Shared.Misc.Interfaces;

public interface IEPSReportStream
{
    string ContentType { get; set; }
    string FileName { get; set; }

    byte[] ToArray();
}
