namespace FieldGame {
    /// <summary>
    /// Game modes; only Pause exists.
    /// </summary>
    internal enum Modes {
        Pause
    }
}
