/*
 * Read-only grid of cells addressed by row and column, with row and column counts and an editable
 * list of column headers.
 */
using ZALVATIA.Reporting.Shared.Misc;
using System.Collections.Generic;

namespace ZALVATIA.Reporting.Shared.Interfaces;

public interface IEPSTable
{
    ZALVATIATableCell this[int Row, int Column] { get; }

    int ColumnCount { get; }
    int RowCount { get; }
    IList<ZALVATIATableColumn> Header { get; set; }
}
