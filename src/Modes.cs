namespace FieldGame {
    internal enum Modes {
        /// <summary>
        /// Game mode flags; only Pause exists.
        /// </summary>
        Pause
    }
}
