/*
 * Holds one 30 by 30 level: a grid of cells loaded from a binary file, the monsters and active
 * objects created from it, and the robot's start and end cells. Loading turns monster-start and
 * drop cells into Monster and DropObject instances and leaves empty cells in their place. Queries
 * cover bounds, passability, free lines, portal pairs and lookups by cell. Each tick,
 * PulseMonsters and PulseActiveObjects remove entries whose Pulse returns false. Draw paints the
 * grid row by row together with the robot held in the static Robot property.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace FieldGame
{
    class Room
    {
        const int Width = 30;
        const int Height = 30;

        Point _robotStartLoc;
        Point _robotEndLoc;
        Cell[,] _cells;
        List<Monster> _monsters;
        List<ActiveObject> _actObjs;
        List<Bomb> _bombs;
        int _time;
        /// <summary>
        /// Shared by all rooms. Draw reads it, so it must be set before any room is drawn.
        /// </summary>
        static Robot _robot;

        public Room()
        {
            _cells = new Cell[Width, Height];
            _monsters = new List<Monster>();
            _actObjs = new List<ActiveObject>();
            _drawingActObjs = new List<ActiveObject>();
            _bombs = new List<Bomb>();
        }

        /// <summary>
        /// The file holds the start X and Y and the end X and Y as 32-bit integers, then 900 cells
        /// column by column, X outer and Y inner. A missing file throws ArgumentException, and the
        /// reader and stream are closed whether or not reading fails.
        /// </summary>
        public static Room LoadFromFile(string file)
        {
            if (!File.Exists(file))
            {
                throw new ArgumentException();
            }

            Room r = new Room();
            FileStream fs = null;
            BinaryReader br = null;
            try
            {
                fs = new FileStream(file, FileMode.Open);
                br = new BinaryReader(fs);

                r._robotStartLoc = new Point(br.ReadInt32(), br.ReadInt32());
                r._robotEndLoc = new Point(br.ReadInt32(), br.ReadInt32());

                for (int i = 0; i < Width; i++)
                {
                    for (int j = 0; j < Height; j++)
                    {
                        Cell c = Cell.FromStream(br, i, j);
                        if (c.Type == CellTypes.MonsterStartPoint)
                        {
                            MonsterCell m = (MonsterCell)c;
                            Monster mo = null;
                            switch (m.MonsterType)
                            {
                                case MonsterType.MonsterA:
                                    mo = new MonsterA(r, new Point(i, j));
                                    break;

                                case MonsterType.MonsterB:
                                    // For this monster type, the cell's Code is read as the
                                    // monster's movement direction.
                                    mo = new MonsterB(r, new Point(i, j), (MonsterMoveDirection)m.Code);
                                    break;

                                case MonsterType.Slug:
                                    mo = new Slug(r, new Point(i, j));
                                    break;
                            }

                            r._monsters.Add(mo);
                            // The start cell becomes an empty cell, so the monster exists only in
                            // _monsters.
                            r._cells[i, j] = new EmptyCell(Point.Empty);
                        }
                        else if (c.Type == CellTypes.Drop)
                        {
                            DropCell dC = (DropCell)c;
                            DropObject dO = new DropObject(dC, new Point(i, j));
                            r._actObjs.Add(dO);
                            // A drop becomes an active object and also leaves an empty cell
                            // behind.
                            r._cells[i, j] = new EmptyCell(Point.Empty);
                        }
                        else
                        {
                            r._cells[i, j] = c;
                        }
                    }
                }

                return r;
            }
            finally
            {
                if (br != null)
                    br.Close();
                if (fs != null)
                    fs.Close();
            }
        }

        public static Robot Robot
        {
            get
            {
                return _robot;
            } 
            set
            {
                _robot = value;
            }
        }

        #region Свойства
        /// <summary>
        /// Старт робота
        /// </summary>
        public Point RobotStartLocation
        {
            get
            {
                return _robotStartLoc;
            }
        }

        /// <summary>
        /// Финиш робота
        /// </summary>
        public Point RobotEndLocation
        {
            get
            {
                return _robotEndLoc;
            }
        }

        /// <summary>
        /// Содержит ли клетку карты
        /// </summary>
        public bool ContainsCell(Point cell)
        {
            // Valid cells run from 0 to 29 on each axis.
            if (cell.X < 0 || cell.Y < 0) return false;
            if (cell.X >= Width || cell.Y >= Height) return false;
            return true;
        }


        /// <summary>
        /// Можно ли на эту клетку карты попасть
        /// </summary>
        public bool IsCellFree(Point cell)
        {
            if (!ContainsCell(cell)) return false; // Не принадлежит карте
            if (_cells[cell.X, cell.Y].Type == CellTypes.Wall) return false; // Стена
            // Robot.Pulse has its own check that lets a key holder enter doors.
            if (_cells[cell.X, cell.Y].Type == CellTypes.Door) return false; // Дверь
            return true;
        }

        /// <summary>
        /// Возвращает клетку в точке
        /// </summary>
        public Cell GetCell(Point p)
        {
            // There is no bounds check, so a point outside the map throws
            // IndexOutOfRangeException. Callers check it first with ContainsCell.
            return _cells[p.X, p.Y];
        }

        /// <summary>
        /// Позволяет получить пару совподающего по ключу портала
        /// </summary>
        public Point GetPortalPair(Point pc)
        {
            // Предполагается, что эта клетка точно портал
            string key = ((PortalCell)_cells[pc.X, pc.Y]).Key;
            // Scans column by column and returns the first other portal with the same key. If
            // there is none, InvalidOperationException is thrown. The current cell must be a
            // portal, or the cast above throws.
            for (int i = 0; i < Width; i++)
            {
                for (int j = 0; j < Height; j++)
                {
                    if (_cells[i, j].Type == CellTypes.Portal)
                    {
                        PortalCell p = (PortalCell)_cells[i, j];
                        if (p.Key == key)
                        {
                            if (i != pc.X || j != pc.Y)
                            {
                                return new Point(i, j);
                            }
                        }
                    }
                }
            }
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Свободна ли линия от точки одной до точки другой
        /// </summary>
        public bool IsLineFree(Point p1, Point p2)
        {
            // Both endpoints are checked. From (2,5) to (2,2) the step is (0,-1); the loop checks
            // (2,5), (2,4) and (2,3), and the check after it covers (2,2). Points on neither a
            // shared row nor a shared column throw ArgumentException.
            if (p1 == p2) return true;
            if (p1.X == p2.X) // Вертикаль
            {
                Size vertStep;
                if (p2.Y < p1.Y) vertStep = new Size(0, -1);
                else vertStep = new Size(0, 1);
                do
                {
                    if (!IsCellFree(p1)) return false;
                    p1 += vertStep;  
                } while (p1 != p2);
                if (!IsCellFree(p1)) return false;
                return true;
            }
            else if (p1.Y == p2.Y) // Горизонталь
            {
                Size horStep;
                if (p2.X < p1.X) horStep = new Size(-1, 0);
                else horStep = new Size(1, 0);
                do
                {
                    if (!IsCellFree(p1)) return false;
                    p1 += horStep;
                } while (p1 != p2);
                if (!IsCellFree(p1)) return false;
                return true;
            }
            else throw new ArgumentException("Точки p1 и p2 не лежат на гориз/вертикали!");
        }

        /// <summary>
        /// Находит монстра в этой клетке
        /// </summary>
        public Monster FindMonster(Point cell)
        {
            // Returns the first monster in list order at the cell. It returns null outside the map
            // or when no monster is there.
            if (!ContainsCell(cell)) return null;
            for (int i = 0; i < _monsters.Count; i++)
            {
                if (_monsters[i].Location == cell) return _monsters[i];
            }
            return null;
        }

        /// <summary>
        /// Находит активный предмет в этой клетке
        /// </summary>
        public ActiveObject FindActiveObject(Point cell)
        {
            // Same lookup as FindMonster, applied to active objects.
            if (!ContainsCell(cell)) return null;
            for (int i = 0; i < _actObjs.Count; i++)
            {
                if (_actObjs[i].Location == cell) return _actObjs[i];
            }
            return null;
        }

        /// <summary>
        /// Null is ignored. Bombs are also kept in _bombs so that Draw can paint their edges after
        /// the grid.
        /// </summary>
        public void AddActiveObject(ActiveObject aO)
        {
            if (aO != null)
            {
                _actObjs.Add(aO);
                Bomb b = aO as Bomb;
                if (b != null)
                {
                    _bombs.Add(b);
                }
            }
        }

        public bool AllDiamondsPicked
        {
            get
            {
                // True when no Diamond drop remains among the active objects, which includes a
                // level that never had any.
                for (int i = 0; i < _actObjs.Count; i++)
                {
                    DropObject dO = _actObjs[i] as DropObject;
                    if (dO != null && dO.DropType == DropTypes.Diamond)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void DeleteAllDiamonds()
        {
            for (int i = 0; i < _actObjs.Count; i++)
            {
                DropObject dO = _actObjs[i] as DropObject;
                if (dO != null && dO.DropType == DropTypes.Diamond)
                {
                    // Stepping i back after RemoveAt keeps the element that shifted into slot i
                    // from being skipped.
                    _actObjs.RemoveAt(i);
                    i--;
                }
            }
        }

        public Monster[] FindAllMonsters()
        {
            return _monsters.ToArray();
        }

        #endregion

        #region Отрисовка а также пульсация представителей
        /// <summary>
        /// Scratch list refilled on each Draw and emptied as objects are painted in their row.
        /// </summary>
        private List<ActiveObject> _drawingActObjs;

        /// <summary>
        /// Paints row by row from the top, so things in lower rows overlap tall images from the row
        /// above. Within a row, cells go left to right with the robot drawn right after its own
        /// cell. Every monster or active object whose Y equals the row follows.
        /// </summary>
        public void Draw(Graphics gr)
        {
            foreach (ActiveObject aO in _actObjs)
            {
                _drawingActObjs.Add(aO);
            }
            foreach (Monster m in _monsters) _drawingActObjs.Add(m);

            for (int i = 0; i < Height; i++)
            {
                for (int j = 0; j < Width; j++)
                {
                    Point loc;
                    if (_cells[j, i].Type == CellTypes.Empty)
                    {
                        loc = new Point(j * 20, i * 20);
                    }
                    else
                    {
                        // Non-empty cell images are drawn 5 pixels up and left of the cell origin,
                        // so cell (3,4) draws at (55,75) instead of (60,80).
                        loc = new Point(j * 20 - 5, i * 20 - 5);
                    }
                    gr.DrawImage(Images.GetCellImage(_cells[j, i].Type), loc);
                    if (_robot.Location.X == j && _robot.Location.Y == i)
                    {
                       
                        _robot.Draw(gr);
                    }
                }

                for (int j = 0; j < _drawingActObjs.Count; j++)
                {
                    if (_drawingActObjs[j].Location.Y == i)
                    {
                        _drawingActObjs[j].Draw(gr);
                        // j is decremented after removal so the next object is not skipped.
                        _drawingActObjs.RemoveAt(j--);
                    }
                }
            }

            // Bomb edges and the end marker are drawn last, over everything else.
            foreach (Bomb b in _bombs)
            {
                b.DrawEdge(gr);
            }
            Point endLoc = new Point(_robotEndLoc.X * 20 - 10, _robotEndLoc.Y * 20 - 10);
            gr.DrawImage(Images.GetCellImage(CellTypes.RobotEndPoint), endLoc);
        }
        /// <summary>
        /// Пульсация монстров
        /// </summary>
        public void PulseMonsters()
        {
            // The room's clock advances only with monster pulses.
            _time++;
            for (int i = 0; i < _monsters.Count; i++)
            {
                // A monster whose Pulse returns false is removed, and i is stepped back to keep
                // the scan aligned.
                if (!_monsters[i].Pulse())
                {
                    _monsters.RemoveAt(i);
                    i--;
                }
            }
        }
        /// <summary>
        /// Пульсация активных предметов
        /// </summary>
        public void PulseActiveObjects()
        {
            for (int i = 0; i < _actObjs.Count; i++)
            {
                if (!_actObjs[i].Pulse())
                {
                    // A finished bomb also leaves _bombs, so its edge stops being drawn.
                    Bomb b = _actObjs[i] as Bomb;
                    if (b != null)
                    {
                        _bombs.Remove(b);
                    }
                    _actObjs.RemoveAt(i);
                    i--;
                }
            }
        }
        #endregion

        public string CommonTime
        {
            get
            {
                // Uses the same scale as Robot.CommonTime, where each monster pulse counts as 100
                // ms.
                TimeSpan timeSpan = new TimeSpan((long)_time * 1000000);
                return String.Format("{0} ч {1} мин {2} сек",
                    timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
        }
    }
}
