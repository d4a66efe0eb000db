/*
 * Reads a CSV table: cells split by commas, a quoted cell may hold commas, line breaks and doubled
 * quotes. The first headerRows rows are skipped, and so are empty lines.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace StarSharp {
    public class CsvFileReader {
        /// <summary>
        /// Reads the whole stream into memory; disposing the reader also closes the stream. It then
        /// scans characters with one flag for being inside quotes.
        /// </summary>
        public static DataTable ReadAll( Stream stream, Encoding encoding, int headerRows ) {
            string text;
            using ( StreamReader reader = new StreamReader( stream, encoding ) ) {
                text = reader.ReadToEnd();
            }
            DataTable table = new DataTable();
            List<string> row = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            int skip = headerRows;
            // Runs one step past the end with a synthetic newline, so the last row is flushed even
            // without a trailing line break. An unclosed quote is dropped at that step so the row
            // still ends.
            for ( int i = 0; i <= text.Length; i++ ) {
                char c = i < text.Length ? text[i] : '\n';
                if ( i == text.Length ) {
                    quoted = false;
                }
                if ( quoted ) {
                    if ( c != '"' ) {
                        cell.Append( c );
                    } else if ( i + 1 < text.Length && text[i + 1] == '"' ) {
                        cell.Append( '"' );
                        i++;
                    } else {
                        quoted = false;
                    }
                } else if ( c == '"' ) {
                    quoted = true;
                } else if ( c == ',' ) {
                    row.Add( cell.ToString() );
                    cell.Length = 0;
                } else if ( c == '\n' ) {
                    row.Add( cell.ToString() );
                    cell.Length = 0;
                    // A row is kept unless it is one empty cell, so blank lines neither use up
                    // headerRows nor reach the table. A line of only commas is kept.
                    if ( row.Count > 1 || row[0].Length > 0 ) {
                        if ( skip > 0 ) {
                            skip--;
                        } else {
                            table.rows.Add( row );
                        }
                    }
                    row = new List<string>();
                } else if ( c != '\r' ) {
                    cell.Append( c );
                }
            }
            return table;
        }
    }
}
