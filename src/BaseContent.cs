/*
 * Base of every table row class: the row's Id, filled with the other columns by FormatTxtData.
 */
using System.Collections.Generic;

/// <summary>
/// 表格数据基类
/// </summary>
public abstract class BaseContent : IDataContent {
    public int Id;

    public abstract void FormatTxtData( List<string> rowData );
}
