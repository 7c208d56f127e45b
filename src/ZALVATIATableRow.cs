/*
 * Models a table row item that creates cells for its own row index and attaches each one as a
 * named child sub-item.
 */
using System;

namespace ZALVATIA.Reporting.Shared
{
	public class ZALVATIATableRow : ZALVATIAItem
{
		internal Int32 Row { get; set; }
		internal ZALVATIATableRow()
		{
            this.Type = eReportingItemTypes.TABLEROW;
        }
		internal ZALVATIATableRow(int Row)
		{
            this.Type = eReportingItemTypes.TABLEROW;
            this.Row = Row;
        }
		internal ZALVATIATableCell addTableCell(int Column)
		{
            ZALVATIATableCell oTableCell = new ZALVATIATableCell(Row, Column);
            oTableCell.Style.Height = 5;
            this.SubItems.Add(oTableCell);
            // The suffix is the cell's position among sub-items, not Column, so a row named R gets
            // R-TableCell_0 for its first cell.
            oTableCell.Name = string.Format("{0}-TableCell_{1}",this.Name, this.SubItems.Count - 1);
            oTableCell.Parent = this;
            ZALVATIAItem_Added(oTableCell);
            return oTableCell;
        }
	}
}
