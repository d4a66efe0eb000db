/*
 * Parses one config row: column 0 is the id, 2 the prefab path, 3 the loop flag (any value but "0"
 * means true) and 4 MaxCount, while column 1 is skipped.
 */
using UnityEngine;

public class FxConfigContent : BaseContent{

	public string Path;
	public bool IsLoop;
	public int MaxCount;


    public override void FormatTxtData(System.Collections.Generic.List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        
        Path = rowData[2];
        IsLoop = rowData[3]== "0" ? false : true; 
        MaxCount =int.Parse(rowData[4]);

    }

}
