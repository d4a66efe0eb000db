/*
 * Contract for objects that fill their fields from one text-table row.
 */
using System.Collections.Generic;

/// <summary>
/// Interface for the from of data content
/// </summary>
public interface IDataContent {
    void FormatTxtData(List<string> rowData);
}
