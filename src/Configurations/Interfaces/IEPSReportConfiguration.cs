/*
 * Names a report and carries its arguments as strings, with a typed deserializer for one chosen
 * argument.
 */
using System.Collections.Generic;

namespace ZALVATIA.Reporting.Shared.Configurations.Interfaces;

public interface IEPSReportConfiguration
{
    string ReportName { get; set; }
    IList<string> Arguments { get; set; }

    T DeserializeArgument<T>(byte argumentIndex) where T : class;
}
