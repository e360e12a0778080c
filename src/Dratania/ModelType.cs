/*
 * Names the eight kinds of game model, from the wallet to the economy.
 */
namespace Dratania
{
    public enum ModelType
    {
        Wallet,
        Habitat,
        HabitatClouds,
        Progression,
        Animals,
        Tasks,
        Settings,
        Economy
    }
}
