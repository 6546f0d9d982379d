namespace FieldGame {
    internal enum MonsterType {
        /// <summary>
        /// Selects the monster image and class.
        /// </summary>
        MonsterA, MonsterB, Slug
    }
}
