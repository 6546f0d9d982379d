/*
 * Map cells on a grid and their binary save format. Save writes the cell's type code as an int,
 * followed by any extra fields the subclass has. FromStream reads the type code, builds the
 * matching subclass, then reads the same extra fields in the same order. Save and FromStream must
 * therefore change together. A cell's position is never stored: the caller passes the grid indices
 * i and j when loading.
 */
using System;
using System.Drawing;
using System.IO;

namespace FieldGame {
    /// <summary>
    /// Values are stored as their int codes, so their order fixes the file format: Empty is 0, Wall
    /// is 3, Portal is 5, Bomb is 10. Inserting or reordering entries changes the meaning of saved
    /// data.
    /// </summary>
    internal enum CellTypes {
        Empty, RobotStartPoint, RobotEndPoint,
        Wall, Door, Portal, Acid, MonsterStartPoint, Drop, DropFloor,
        Bomb
    }

    internal abstract class Cell {
        protected Point loc;

        public abstract CellTypes Type { get; }

        public Point Location {
            get { return loc; }
            set { loc = value; }
        }

        /// <summary>
        /// The base version writes only the type code. Subclasses that carry extra data override it
        /// and write the type code themselves before their own fields.
        /// </summary>
        virtual public void Save(BinaryWriter sw) {
            sw.Write((int)Type);
        }

        /// <summary>
        /// The int read is cast to CellTypes without a range check. RobotStartPoint, RobotEndPoint,
        /// Acid, DropFloor, Bomb and any value outside the enum reach the default branch and throw
        /// IOException.
        /// </summary>
        public static Cell FromStream(BinaryReader br, int i, int j) {
            Point p = new Point(i, j);
            int nb = br.ReadInt32();
            CellTypes nType = (CellTypes)nb;
            Cell c = null;
            switch (nType) {
                case CellTypes.Empty:
                    c = new EmptyCell(p);
                    break;
                case CellTypes.Wall:
                    c = new WallCell(p);
                    break;
                case CellTypes.Door:
                    c = new DoorCell(p);
                    break;
                case CellTypes.Portal:
                    // A portal's key is stored as a string right after the type code, as
                    // PortalCell.Save writes it.
                    string s = br.ReadString();
                    c = new PortalCell(p);
                    ((PortalCell)c).Key = s;
                    break;
                case CellTypes.MonsterStartPoint:
                    // A monster cell stores two more ints, the monster type and then the code, in
                    // MonsterCell.Save's order.
                    nb = br.ReadInt32();
                    c = new MonsterCell((MonsterType)nb, p);
                    ((MonsterCell)c).Code = br.ReadInt32();
                    break;
                case CellTypes.Drop:
                    nb = br.ReadInt32();
                    c = new DropCell((DropTypes)nb, p);
                    break;
                default:
                    throw new IOException();
            }
            // Sets the same point the constructors already stored.
            c.loc = new Point(i, j);
            return c;
        }

        public override string ToString() {
            return Type.ToString();
        }
    }

    internal class EmptyCell : Cell {
        public EmptyCell(Point p) {
            loc = p;
        }

        public override CellTypes Type {
            get { return CellTypes.Empty; }
        }

        public override string ToString() {
            return "Пустой";
        }
    }

    internal class WallCell : Cell {
        public WallCell(Point p) {
            loc = p;
        }

        public override CellTypes Type {
            get { return CellTypes.Wall; }
        }

        public override string ToString() {
            return "Стена";
        }
    }

    internal class DoorCell : Cell {
        public DoorCell(Point p) {
            loc = p;
        }

        public override CellTypes Type {
            get { return CellTypes.Door; }
        }

        public override string ToString() {
            return "Дверь";
        }
    }

    internal class PortalCell : Cell {
        /// <summary>
        /// Starts as an empty string, so a new portal saves a zero-length key.
        /// </summary>
        string key;

        public PortalCell(Point p) {
            loc = p;
            key = "";
        }

        public override CellTypes Type {
            get { return CellTypes.Portal; }
        }

        public string Key {
            get { return key; }
            set { key = value; }
        }

        public override void Save(BinaryWriter sw) {
            sw.Write((int)Type);
            sw.Write(key);
        }

        public override string ToString() {
            return "Портал - " + key;
        }
    }

    internal class MonsterCell : Cell {
        MonsterType _type;
        int _code;
        /// <summary>
        /// Area is not written by Save or read by FromStream, so it is the default rectangle after
        /// loading.
        /// </summary>
        Rectangle _area;

        public MonsterCell(MonsterType type, Point p) {
            _type = type;
            loc = p;
        }

        public override CellTypes Type {
            get { return CellTypes.MonsterStartPoint; }
        }

        public MonsterType MonsterType {
            get { return _type; }
        }

        public int Code {
            get { return _code; }
            set { _code = value; }
        }

        public Rectangle Area {
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>
        /// Field order here must match the two reads in FromStream's MonsterStartPoint branch.
        /// </summary>
        public override void Save(BinaryWriter bw) {
            bw.Write((int)Type);
            bw.Write((int)_type);
            bw.Write(_code);
        }

        public override string ToString() {
            return "Монстр - " + _type.ToString();
        }
    }

    internal class DropCell : Cell {
        DropTypes _type;

        public DropCell(DropTypes type, Point p) {
            _type = type;
            loc = p;
        }

        public override CellTypes Type {
            get { return CellTypes.Drop; }
        }

        public DropTypes DropType {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Writes the type code, then the drop type as an int, matching FromStream's Drop branch.
        /// </summary>
        public override void Save(BinaryWriter bw) {
            bw.Write((int)Type);
            bw.Write((int)_type);
        }

        public override string ToString() {
            return "Предмет - " + _type.ToString();
        }
    }

   
}
