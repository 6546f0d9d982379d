/*
 * Four movement directions; Up steps negative Y, Down steps positive Y.
 */
namespace FieldGame {
    internal enum Direction {
        Up, Down, Left, Right
    }
}
