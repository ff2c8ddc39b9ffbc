using System.Collections.Generic;
using System.Linq;

namespace VallaFen.Core
{
    /// <summary>
    /// The columns offered for an export and the select built from the checked ones: their names
    /// from the base table, joined through each checked column's JoinClause.
    /// </summary>
    public class ExportColumns
    {
        private readonly string _fromClause;

        public ExportColumns(string fromClause)
        {
            _fromClause = fromClause;
        }

        public List<ExportColumn> Columns { get; } = new List<ExportColumn>();

        /// <summary>
        /// The checked column names in Columns order, comma separated.
        /// </summary>
        public string SelectString
        {
            get { return string.Join(", ", Columns.Where(c => c.Checked).Select(c => c.ColumnName)); }
        }

        /// <summary>
        /// "select {checked columns} from {from clause} {distinct join clauses of checked columns}".
        /// </summary>
        public string SelectCommand()
        {
            IEnumerable<string> joins = Columns.Where(c => c.Checked && !string.IsNullOrEmpty(c.JoinClause)).Select(c => c.JoinClause).Distinct();
            return string.Format("select {0} from {1} {2}", SelectString, _fromClause, string.Join(" ", joins)).TrimEnd();
        }
    }
}
