using ZALVATIA.Reporting.Shared.Interfaces;
using System;
using System.Collections.Generic;

namespace ZALVATIA.Reporting.Shared
{
    /// <summary>
    /// Linear Table managing utility
    /// </summary>
    public class ZALVATIATable : ZALVATIAItem, IEPSTable
    {
        /// <summary>
        /// Table row count
        /// </summary>
        public Int32 RowCount { get; internal set; }

        /// <summary>
        /// Table columns count
        /// </summary>
        public Int32 ColumnCount { get; internal set; }

        /// <summary>
        /// Table Header
        /// </summary>
        public IList<ZALVATIATableColumn> Header { get; set; } = new List<ZALVATIATableColumn>();

        /// <summary>
        /// The Type is fixed in the constructor, which is what ImportItem uses to reject children.
        /// </summary>
        public ZALVATIATable()
        {
            this.Type = eReportingItemTypes.TABLE;
        }

        /// <summary>
        /// table item. driver
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="Column"></param>
        public ZALVATIATableCell this[int Row, int Column]
        {
            get
            {
                // Assumes that every SubItem is a row and every row child is a cell. An
                // out-of-range index throws ArgumentOutOfRangeException, and any other child type
                // throws InvalidCastException.
                return (ZALVATIATableCell)((ZALVATIATableRow)(this.SubItems[Row])).SubItems[Column];
            }
        }

        /// <summary>
        /// Regenerade table with n Rows and m Columns
        /// </summary>
        /// <param name="Rows"> Row number </param>
        /// <param name="Columns"> Columns number </param>
        internal void createTable(Int32 Rows, Int32 Columns)
        {
            // The counts are recorded before rows are built. The rows are appended after any
            // existing children, so the indexer only matches when the table starts empty.
            this.RowCount = Rows;
            this.ColumnCount = Columns;

            for (Int32 iRow = 0; iRow < Rows; iRow++)
            {
                // Rows are numbered from 0 and cells by column from 0, matching the indexer's
                // [Row, Column] order.
                ZALVATIATableRow iTableRow = addTableRow(iRow);

                for (Int32 iCol = 0; iCol < Columns; iCol++)
                {
                    iTableRow.addTableCell(iCol);
                }
            }
        }

        /// <summary>
        /// Add a table row
        /// </summary>
        internal ZALVATIATableRow addTableRow(Int32 Row)
        {
            ZALVATIATableRow NewItem = new ZALVATIATableRow(Row);

            this.SubItems.Add(NewItem);
            // Named after it is added, so Count - 1 is the row's index. The row is registered
            // after Parent is set so that the registry entry reaches the document.
            NewItem.Name = this.Name + "-TableRow_" + (this.SubItems.Count-1);
            NewItem.Parent = this;

            ZALVATIAItem_Added(NewItem);

            return NewItem;
        }


        [Obsolete("Rimuovere dai progetti")]
        public bool Export { get; set; } = false;

        [Obsolete("Rimuovere dai progetti")]
        public bool FirstRowHeader { get; set; } = false;

    }

    /// <summary>
    /// Linear Table cell managing utility
    /// </summary>
    public class ZALVATIATableCell : ZALVATIAItem
    {
        /// <summary>
        /// Position in row
        /// </summary>
        public Int32 Row { get; set; }

        /// <summary>
        /// Position in column
        /// </summary>
        public Int32 Column { get; set; }

        /// <summary>
        /// Colomn span count
        /// </summary>
        public Int32 ColSpan { get; set; }

        /// <summary>
        /// Row span count
        /// </summary>
        public Int32 RowSpan { get; set; }

        /// <summary>
        /// Cell content
        /// </summary>
        public new string Value { get { return base.Value; } set { base.Value = value; } }


        /// <summary>
        /// The parameterless form is what ReadXml uses before filling Row, Column and the spans
        /// from the XML.
        /// </summary>
        internal ZALVATIATableCell()
        {
            this.Type = eReportingItemTypes.TABLECELL;
        }

        /// <summary>
        /// RowSpan and ColSpan stay at 0 unless they are set later.
        /// </summary>
        internal ZALVATIATableCell(Int32 PosRow, Int32 PosCol)
        {
            this.Type = eReportingItemTypes.TABLECELL;
            this.Row = PosRow;
            this.Column = PosCol;
        }
    }

    public class ZALVATIATableColumn : IEPSTableColumn
    {
        public string Name { get; set; } = string.Empty;
        public Nullable<int> Width { get; set; }
        public string Caption { get; set; } = string.Empty;
        public Type ColumnType { get; set; } = typeof(string);
    }
}
