public enum EBottleType
{
    Classic,
    Soda,
    Milk,
    Gold
}

public enum EBottleGroupType
{
    Unknown,
    ForCurrency
}

public enum EBuyItemType
{
    Vip,
    NoAds
}
