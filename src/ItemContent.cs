/*
 * Holds an item's description text, icon path and integer name id from columns 1-3.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ItemContent : BaseContent {
    public string Des;
    public string IconPath;
    public int NameId;

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        Des = rowData[1];
        IconPath = rowData[2];
        NameId = int.Parse( rowData[3] );
    }
}
