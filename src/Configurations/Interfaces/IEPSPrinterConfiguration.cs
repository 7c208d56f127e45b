/*
 * Describes where a rendered report goes: the report stream plus a printer's network address and
 * port.
 */
using ZALVATIA.Reporting.Shared.Misc;

namespace ZALVATIA.Reporting.Shared.Configurations.Interfaces;

public interface IEPSPrinterConfiguration
{
    ZALVATIAReportStream Report { get; set; }
    string IPAddress { get; set; }
    int Port { get; set; }
}
