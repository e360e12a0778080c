namespace UnityEngine.Analytics.Experimental
{
    /// <summary>
    /// An enum describing the source of an acquired resource.
    /// </summary>
    public enum AcquisitionSource
    {
        /// <summary>
        /// Source is unspecified.
        /// </summary>
        None,

        /// <summary>
        /// Source was the in-game store.
        /// </summary>
        Store,

        /// <summary>
        /// Source was earned in-game.
        /// </summary>
        Earned,

        /// <summary>
        /// Source was a promotion.
        /// </summary>
        Promotion,

        /// <summary>
        /// Source was a gift.
        /// </summary>
        Gift,

        /// <summary>
        /// Progress was earned by viewing rewarded advertisements.
        /// </summary>
        RewardedAd,

        /// <summary>
        /// Progress was earned by completing a timed reward before a certain time period has elapsed.
        /// </summary>
        TimedReward,

        /// <summary>
        /// Progress was earned as a benefit of a social event such as sharing content or referring friends to your game. Use a custom event rather than the built-in ResourceEvent API, and add social network context information to the event's custom fields (such as a blob parameter). For example, you could pass { referrer: 'facebook', type: 'channel' }.
        /// </summary>
        SocialReward
    }
}
