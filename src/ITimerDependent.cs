/*
 * Pulse is called once per tick; the implementations here return false once finished.
 */
namespace FieldGame {
    internal interface ITimerDependent {
        bool Pulse();
    }
}
