namespace ProAction {
    /// <summary>
    /// Chooses how text that is too long for the print area is handled.
    /// </summary>
    public enum PrintTextMode {
        /// <summary>
        /// Prints text across lines. 
        /// </summary>
        WrapText,

        /// <summary>
        /// Truncates text at the end.
        /// </summary>
        Truncate,

        /// <summary>
        /// Works like you're making a banner, so it's just a bunch of columns moving across.
        /// </summary>
        BannerLike,

        /// <summary>
        /// Carries the part of a line that does not fit on to the next line; the same mode as
        /// WrapText.
        /// </summary>
        Continuous = WrapText
    }
}
