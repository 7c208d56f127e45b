/*
 * Describes one table column: its display caption, value type, name and optional width.
 */
using System;

namespace ZALVATIA.Reporting.Shared.Interfaces;

public interface IEPSTableColumn
{
    string Caption { get; set; }
    Type ColumnType { get; set; }
    string Name { get; set; }
    int? Width { get; set; }
}
