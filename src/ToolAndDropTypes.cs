namespace FieldGame {
    internal enum ToolTypes {
        None, Key, Bow, FireBall, IceBall
    }
    
    internal enum DropTypes {
        /// <summary>
        /// Kinds of items a drop cell holds, written as int32.
        /// </summary>
        Key, FireBall, Health, Diamond, Swords, Shield
    }
}
