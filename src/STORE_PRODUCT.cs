/// <summary>
/// 課金アイテム番号（StoreController.CurrencyPackIdList の並び順）
/// </summary>
public enum STORE_PRODUCT
{
    /// <summary>スポンサー（広告なし）</summary>
    Sponser = 0,

    /// <summary>施設レベルアップ</summary>
    FacilityLevelUp = 1
}
