/*
 * The axis a patrolling monster moves along.
 */
namespace FieldGame {
    internal enum MonsterMoveDirection {
        Horizontal, Vertical
    }
}
