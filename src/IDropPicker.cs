/*
 * Implemented by objects that can pick up a DropObject.
 */
namespace FieldGame {
    internal interface IDropPicker {
        void PickUp(DropObject dO);
    }
}
