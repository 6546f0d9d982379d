namespace FieldGame {
    internal enum MonsterMoveDirection {
        /// <summary>
        /// The axis MonsterB patrols along.
        /// </summary>
        Horizontal, Vertical
    }
}
