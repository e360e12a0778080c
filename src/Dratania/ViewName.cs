/*
 * Names the openable views; NotSet comes first, so it is the default value.
 */
namespace Dratania
{
    public enum ViewName
    {
        NotSet,
        GameUI,
        ShopCategory,
        ShopItem,
        AnimalEncyclopedia,
        Tasks,
        AnimalFound,
        Narrative
    }
}
