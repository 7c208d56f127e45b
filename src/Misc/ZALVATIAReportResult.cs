/*
 * Default result object: Result starts false and both strings start empty rather than null.
 */
using ZALVATIA.Reporting.Shared.Misc.Interfaces;

namespace ZALVATIA.Reporting.Shared.Misc;

public class ZALVATIAReportResult : IEPSReportResult
{
    public ZALVATIAReportResult() { }

    public bool Result { get; set; }
    public string ReportCode { get; set; } = string.Empty;
    public string ErrorMessage { get; set; } = string.Empty;
}
