/*
 * Kinds of monster; the int values are stored in saved MonsterCell data, so their order matters.
 */
namespace FieldGame {
    internal enum MonsterType {
        MonsterA, MonsterB, Slug
    }
}
