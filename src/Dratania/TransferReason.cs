/*
 * Tags the reason for a transfer, such as park income, buying or selling, finished levels,
 * expeditions or tasks, or IAP.
 */
namespace Dratania
{
    public enum TransferReason
    {
        None,
        ParkIncome,
        BuyObject,
        SellObject,
        SellRoad,
        LevelCompleted,
        ExpeditionCompleted,
        CompleteTask,
        IAP,
        Fake,
        Development
    }
}
