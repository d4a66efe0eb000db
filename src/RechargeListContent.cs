/*
 * Describes one shop recharge entry: its RechargeItemType, title id and icons, four price strings
 * kept as unparsed display text, an item count, and the Ids of the matching LorroFenPayProductContent
 * and AlneNorPayProductContent rows.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class RechargeListContent : BaseContent {
    public RechargeItemType RechargeItemType; //商品类型
    public int TitleId; //标题
    public string IconPath; //图集路径
    public string ItemIconPath; //商品图标
    public string InLandSpeculativePrice; //大陆推测价格
    public string InLandPrice; //大陆落地价
    public string OverSeasSpeculativePrice; //海外推测价格
    public string OverSeasPrice; //海外落地价
    public int ItemCount; //商品点数
    public int LorroFenPayProductId;//云补支付对应货物
    public int AlneNorPayProductId;//奇讯支付对应货物

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        RechargeItemType = (RechargeItemType)int.Parse( rowData[1] );
        TitleId = int.Parse( rowData[2] );
        IconPath = rowData[3];
        ItemIconPath = rowData[4];
        InLandSpeculativePrice = rowData[5];
        InLandPrice = rowData[6];
        OverSeasSpeculativePrice = rowData[7];
        OverSeasPrice = rowData[8];
        ItemCount = int.Parse( rowData[9] );
        // These ids are not checked against the pay product tables here; looking them up with
        // FindContent throws if the row is missing.
        LorroFenPayProductId = int.Parse( rowData[10] );
        AlneNorPayProductId = int.Parse( rowData[11] );
    }
}
