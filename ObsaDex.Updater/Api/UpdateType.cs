namespace ObsaDex.Updater.Api {
    /// <summary>
    /// Specifies the type of update available.
    /// </summary>
    public enum UpdateType {
        /// <summary>
        /// Updates labeled with this UpdateType must be applied immediately.
        /// </summary>
        Critical
    }
}
