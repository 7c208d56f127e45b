/*
 * Outcome of a report operation: a success flag, a report code and an error message.
 */
namespace ZALVATIA.Reporting.Shared.Misc.Interfaces;

public interface IEPSReportResult
{
    bool Result { get; set; }
    string ReportCode { get; set; }
    string ErrorMessage { get; set; }
}
