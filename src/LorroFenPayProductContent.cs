/*
 * Describes one pay product row: text id, name and description, an integer Price, and a GoodsType
 * with a Count of goods. RechargeListContent refers to these rows by Id through LorroFenPayProductId.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 云支付
/// </summary>
[Serializable]
public class LorroFenPayProductContent : BaseContent {
    public string ProductId; //产品ID
    public string ProductName; //产品名称
    public string ProductDes; //产品描述
    public int Price; //价格
    public GoodsType GoodsType; //物品类型
    public int Count; //物品个数

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        ProductId = rowData[1];
        ProductName = rowData[2];
        ProductDes = rowData[3];
        Price = int.Parse( rowData[4] );
        GoodsType = (GoodsType)int.Parse( rowData[5] );
        Count = int.Parse( rowData[6] );
    }

}
