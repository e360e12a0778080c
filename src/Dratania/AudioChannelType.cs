/*
 * Splits audio into two channels: music and sound effects, with Music as 0.
 */
namespace Dratania
{
    public enum AudioChannelType
    {
        Music,
        SoundEffect
    }
}
