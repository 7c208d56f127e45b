/*
 * Plain property bag implementing the printer configuration; it sets no defaults, so Report and
 * IPAddress start null and Port starts at zero.
 */
using ZALVATIA.Reporting.Shared.Configurations.Interfaces;
using ZALVATIA.Reporting.Shared.Misc;

namespace ZALVATIA.Reporting.Shared.Configurations;

public class ZALVATIAPrinterConfiguration : IEPSPrinterConfiguration
{
    public ZALVATIAReportStream Report { get; set; }
    public string IPAddress { get; set; }
    public int Port { get; set; }
}
