/*
 * Kinds of tool and kinds of drop; DropTypes values are stored as ints in saved DropCell data.
 */
namespace FieldGame {
    internal enum ToolTypes {
        None, Key, Bow, FireBall, IceBall
    }
    
    internal enum DropTypes {
        Key, FireBall, Health, Diamond, Swords, Shield
    }
}
