/// <summary>
/// The kind ItemsHandler assigns to each Item after building it: None, MyItem, StoreItem or
/// Booster.
/// </summary>
public enum ItemKind
{
    None,
    MyItem,
    StoreItem,
    Booster
}
