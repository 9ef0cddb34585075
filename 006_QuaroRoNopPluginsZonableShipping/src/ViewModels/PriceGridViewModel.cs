using System.Collections.Generic;

namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
    /// <summary>
    /// Price grid of a shipping provider: one column per zone, one row per weight bracket.
    /// </summary>
    public class PriceGridViewModel
    {
        public PriceGridViewModel()
        {
            Columns = new List<Column>();
            Rows = new List<Row>();
        }

        public List<Column> Columns { get; set; }

        public List<Row> Rows { get; set; }
    }

    public class Column
    {
        /// <summary>
        /// For a zone column, the name of the form field its prices are posted in.
        /// </summary>
        public string Header { get; set; }

        public string Value { get; set; }
    }

    public class Row
    {
        public Row()
        {
            Cells = new List<Cell>();
        }

        /// <summary>
        /// Id of the weight bracket of the row.
        /// </summary>
        public int ClassValue { get; set; }

        public string Title { get; set; }

        public List<Cell> Cells { get; set; }
    }

    public class Cell
    {
        /// <summary>
        /// Header of the zone column the cell belongs to.
        /// </summary>
        public string Value { get; set; }

        public string Text { get; set; }
    }

    public static class Columns
    {
        /// <summary>
        /// Header, and form field name, of a zone column; {0} is the zone id.
        /// </summary>
        public const string HeaderZoneFormat = "zone_{0}";
    }
}
