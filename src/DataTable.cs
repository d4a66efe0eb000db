/*
 * The rows CsvFileReader read from a table, each a list of cell strings in column order.
 */
using System.Collections.Generic;

namespace StarSharp {
    public class DataTable {
        public List<List<string>> rows = new List<List<string>>();
    }
}
