/*
 * Loads game sprites from PNG files in an Images folder beside the executable and hands them out
 * by enum value. The static constructor runs once, on first use of any member, so that first call
 * does all file loading, and a missing or unreadable file surfaces as a
 * TypeInitializationException. Getters return the same shared Image instances to every caller,
 * except GetArrowImage for non-right directions, which returns a new rotated copy. Most lookups
 * return null for unmatched values; GetRobotImage throws instead.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace FieldGame
{
  internal static class Images
  {
    private static Image _arrow;
    private static Image _key;
    private static Image _bow;
    private static Image _fireBall;
    private static Image _iceBall;

    private static Image _wall;
    private static Image _floor;
    private static Image _door;
    private static Image _portal;

    private static Image _robot_right;
    private static Image _robot_left;
    private static Image _robot_frozen;

    private static Image _monster_A;
    private static Image _monster_B;

    private static Image _acid;
    private static Image _slug;

    private static Image _dropFloor;
    private static Image _drop_Key;
    private static Image _drop_FireBall;
    private static Image _endPoint;
    private static Image _drop_Health;
    private static Image _drop_Point;
    private static Image _pausedMode;
    private static Image _frozen_cube;
    private static Image _bomb;
    private static Image _bomb_bursting;
    private static Image _swords;
    private static Image _shield;

    static Images()
    {
      // Changes the process-wide current directory so the bare file names below resolve; it stays
      // changed afterwards, so any later relative path in the program resolves against this folder
      // too.
      Directory.SetCurrentDirectory(Path.Combine(Application.StartupPath, "Images"));

      _key = Image.FromFile("key.png");
      _bow = Image.FromFile("bow.png");
      _arrow = Image.FromFile("arrow.png");
      _fireBall = Image.FromFile("fireball.png");
      _iceBall = Image.FromFile("iceball.png");

      _wall = Image.FromFile("wall.png");
      _floor = Image.FromFile("floor.png");
      _door = Image.FromFile("door.png");
      _portal = Image.FromFile("portal.png");

      _robot_right = Image.FromFile("robot_right.png");
      _robot_left = Image.FromFile("robot_left.png");
      _robot_frozen = Image.FromFile("robot_frozen.png");

      _monster_A = Image.FromFile("monster_A.png");
      _monster_B = Image.FromFile("monster_B.png");

      _acid = Image.FromFile("acid.png");
      _slug = Image.FromFile("slug.png");

      _dropFloor = Image.FromFile("dropFloor.png");
      _drop_Key = Image.FromFile("drop_key.png");
      _drop_FireBall = Image.FromFile("drop_fireball.png");
      _endPoint = Image.FromFile("endpoint.png");
      _drop_Health = Image.FromFile("drop_health.png");
      _drop_Point = Image.FromFile("drop_point.png");
      _pausedMode = Image.FromFile("pausedmode.png");
      _frozen_cube = Image.FromFile("frozen_cube.png");
      _bomb = Image.FromFile("bomb.png");
      _bomb_bursting = Image.FromFile("bomb_bursting.png");

      _swords = Image.FromFile("swords.png");
      _shield = Image.FromFile("shield.png");
    }

    /// <summary>
    /// Returns the shared tool sprite for the four listed tool types and null for any other value.
    /// </summary>
    public static Image GetImage(ToolTypes type)
    {
      switch (type)
      {
        case ToolTypes.Key:
          return _key;
        case ToolTypes.Bow:
          return _bow;
        case ToolTypes.FireBall:
          return _fireBall;
        case ToolTypes.IceBall:
          return _iceBall;
      }
      return null;
    }

    /// <summary>
    /// Key and FireBall drops use their own drop_ sprites rather than the tool sprites, while
    /// Swords and Shield have only one image each; unlisted values give null.
    /// </summary>
    public static Image GetImage(DropTypes type)
    {
      switch (type)
      {
        case DropTypes.Key:
          return _drop_Key;
        case DropTypes.FireBall:
          return _drop_FireBall;
        case DropTypes.Health:
          return _drop_Health;
        case DropTypes.Diamond:
          return _drop_Point;

        case DropTypes.Swords:
          return _swords;
        case DropTypes.Shield:
          return _shield;
      }
      return null;
    }

    public static Image GetArrowImage(Direction dir)
    {
      // Right is the arrow file's own orientation, so the shared image is returned; other
      // directions work on a clone because RotateFlip changes an image in place and would
      // otherwise turn the shared arrow for every later caller.
      if (dir == Direction.Right) return _arrow;
      var im = (Image) _arrow.Clone();
      // A direction not listed in this switch returns the unrotated copy.
      switch (dir)
      {
        case Direction.Left:
          im.RotateFlip(RotateFlipType.RotateNoneFlipX);
          break;
        case Direction.Up:
          // Rotate270 turns 270 degrees clockwise, a quarter turn counterclockwise, taking a
          // right-pointing arrow to up; Rotate90 below turns it down.
          im.RotateFlip(RotateFlipType.Rotate270FlipNone);
          break;
        case Direction.Down:
          im.RotateFlip(RotateFlipType.Rotate90FlipNone);
          break;
      }
      return im;
    }

    /// <summary>
    /// Maps cell types to tile sprites; an unlisted type leaves img null and that null is returned.
    /// </summary>
    public static Image GetCellImage(CellTypes type)
    {
      Image img = null;
      switch (type)
      {
        case CellTypes.Empty:
          img = _floor;
          break;
        case CellTypes.Wall:
          img = _wall;
          break;
        case CellTypes.Door:
          img = _door;
          break;
        case CellTypes.Portal:
          img = _portal;
          break;
        case CellTypes.Acid:
          img = _acid;
          break;
        case CellTypes.DropFloor:
          img = _dropFloor;
          break;
        case CellTypes.RobotEndPoint:
          img = _endPoint;
          break;
        case CellTypes.Bomb:
          img = _bomb;
          break;
      }
      return img;
    }

    /// <summary>
    /// Only Right and Left have robot sprites; any other direction, such as Up or Down, throws
    /// ArgumentException.
    /// </summary>
    public static Image GetRobotImage(Direction lastHorDir)
    {
      switch (lastHorDir)
      {
        case Direction.Right:
          return _robot_right;
        case Direction.Left:
          return _robot_left;
        default:
          throw new ArgumentException();
      }
    }

    public static Image GetFrozenCube()
    {
      return _frozen_cube;
    }

    public static Image Bomb_bursting
    {
      get { return _bomb_bursting; }
    }

    /// <summary>
    /// Unlisted monster types get null.
    /// </summary>
    public static Image GetMonsterImage(MonsterType type)
    {
      Image img = null;
      switch (type)
      {
        case MonsterType.MonsterA:
          img = _monster_A;
          break;
        case MonsterType.MonsterB:
          img = _monster_B;
          break;
        case MonsterType.Slug:
          img = _slug;
          break;
      }
      return img;
    }

    /// <summary>
    /// Only Pause has an overlay image; every other mode returns null.
    /// </summary>
    public static Image GetImage(Modes mode)
    {
      Image img = null;
      switch (mode)
      {
        case Modes.Pause:
          img = _pausedMode;
          break;
      }
      return img;
    }
  }
}
