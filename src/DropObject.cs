/*
 * Item lying on a grid cell: each pulse checks whether the room's robot stands on its cell and, if
 * so, passes itself to the robot's PickUp and returns false; otherwise it returns true.
 */
using System.Drawing;

namespace FieldGame
{
  internal class DropObject : ActiveObject
  {
    private Image _bgImage;
    private DropTypes _dropType;

    public DropObject(DropCell dc, Point loc)
    {
      _newLoc = _loc = loc;
      _dropType = dc.DropType;
      _bgImage = Images.GetCellImage(CellTypes.DropFloor);
      _image = Images.GetImage(dc.DropType);
    }

    public override bool Pulse()
    {
      if (Room.Robot.Location.X == _loc.X) if (Room.Robot.Location.Y == _loc.Y)
      {
        Room.Robot.PickUp(this);
        return false;
      }
      return true;
    }

    public override void Draw(Graphics gr)
    {
      // Drawn without the base 5-pixel shift, with the drop-floor tile first so the item image
      // sits on top of it.
      var r = new Rectangle(_loc.X*20, _loc.Y*20, 20, 20);
      gr.DrawImage(_bgImage, r);
      gr.DrawImage(_image, r);
    }

    #region Properties

    public DropTypes DropType
    {
      get { return _dropType; }
    }

    #endregion
  }
}
