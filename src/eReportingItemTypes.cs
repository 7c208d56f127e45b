/*
 * Kinds of report layout elements, from the whole document down to a single table cell.
 */
namespace ZALVATIA.Reporting.Shared;

public enum eReportingItemTypes
{
    DOCUMENT,
    PAGE,
    HEADER,
    FOOTER,
    SECTION,
    IMAGE,
    LABEL,
    TABLE,
    TABLEROW,
    TABLECELL
}
