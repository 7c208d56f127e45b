/*
 * Holds a report name and its JSON-encoded string arguments, both defaulting to empty, and turns
 * one argument into an object when asked.
 */
using ZALVATIA.Reporting.Shared.Configurations.Interfaces;
using System.Collections.Generic;
using System.Text.Json;

namespace ZALVATIA.Reporting.Shared.Configurations;

public class ZALVATIAReportConfiguration : IEPSReportConfiguration
{
    public T DeserializeArgument<T>(byte argumentIndex) where T : class
    {
        var options = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase
        };

        // The argument is picked by index and read with camelCase property names; an index past
        // the end of the list throws, and the JSON text null yields null.
        return JsonSerializer.Deserialize<T>(Arguments[argumentIndex], options);
    }

    public string ReportName { get; set; } = string.Empty;
    public IList<string> Arguments { get; set; } = new List<string>();
}
