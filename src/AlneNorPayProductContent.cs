/*
 * Same layout as LorroFenPayProductContent except Price is a double, read with a decimal point (6.5)
 * whatever the device's culture.
 * RechargeListContent links here through AlneNorPayProductId.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// 奇讯支付
/// </summary>
[Serializable]
public class AlneNorPayProductContent : BaseContent {
    public string ProductId; //产品ID
    public string ProductName; //产品名称
    public string ProductDes; //产品描述
    public double Price; //价格
    public GoodsType GoodsType; //物品类型
    public int Count; //物品个数

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        ProductId = rowData[1];
        ProductName = rowData[2];
        ProductDes = rowData[3];
        Price = double.Parse( rowData[4], System.Globalization.CultureInfo.InvariantCulture );
        GoodsType = (GoodsType)int.Parse( rowData[5] );
        Count = int.Parse( rowData[6] );
    }

}
