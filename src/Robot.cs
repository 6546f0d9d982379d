/*
 * The player character on a room grid. The input methods only record a target cell or queue shots,
 * and Pulse, called once per tick, applies them subject to move and attack cooldowns, freezing,
 * walls and doors. Weapons created while shooting report damage back through a callback that adds
 * up caused damage. Pickups change tools, health, points or the attack and defence coefficients
 * and raise ItemPicked, while damage, freezing and cheats raise StateChanged. EnterRoom must set a
 * room before Pulse or the move methods run, and Save and Load write and read the same ordered
 * sequence of integers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace FieldGame
{
    class Robot : ITimerDependent, IAttackable, IDropPicker
    {
        Room _room;
        /// <summary>
        /// _loc is the occupied cell. _newLoc is the cell the robot is trying to reach, and Pulse
        /// copies it into _loc when the move is allowed.
        /// </summary>
        Point _loc;
        Point _newLoc;
        int _health;
        int _maxHealth;
        /// <summary>
        /// _speedCount and _attackSpeedCount are cooldowns counted down in CheckMove and
        /// CheckAttack. They are reset to _speed and _attackSpeed after each move or shot.
        /// </summary>
        int _speedCount;
        int _speed;
        int _attackSpeedCount;
        int _attackSpeed;
        int _points;
        List<ToolTypes> _tools;
        ToolTypes _currWeapon;
        /// <summary>
        /// Ticks left frozen. While this is nonzero, moves, portals, shots and combo queuing are
        /// ignored.
        /// </summary>
        int _freezeCount;
        Direction _lastMoveDir;
        /// <summary>
        /// The attack and defence coefficients start at 1 and grow by one per Swords or Shield
        /// pickup. Save does not write them.
        /// </summary>
        private int _attackK = 1;
        private int _defenceK = 1;
        /// <summary>
        /// Facing used to pick the sprite. Only left and right moves change it.
        /// </summary>
        private Direction _lastHorDir = Direction.Right;
        int _level;
        /// <summary>
        /// Counts this robot's pulses, and CommonTime formats the count.
        /// </summary>
        int _time;
        int _suffDamages;
        int _causedDamages;
        /// <summary>
        /// Queue of pending commands. Pulse takes shots from its head, one per attack cooldown.
        /// </summary>
        private List<Combo> _combo;
        /// <summary>
        /// Unit offsets read by GetVector, in the order up, down, left, right.
        /// </summary>
        private Size[] _vectors;

        public Robot()
        {
            _health = _maxHealth = 100;
            _speed = 2;
            _attackSpeed = 2;
            _level = 0;
            _tools = new List<ToolTypes>();
            _tools.Add(ToolTypes.Bow);
            _combo = new List<Combo>();
            // An off-grid placeholder until EnterRoom places the robot on the start cell.
            _loc = new Point(-10, -10);
            _vectors = new Size[] { new Size(0, -1), new Size(0, 1),
                                new Size(-1, 0), new Size(1, 0) };
            _currWeapon = ToolTypes.Bow;
            // Stores this robot in the static Room.Robot, which every Room uses when drawing. The
            // most recently constructed robot, including one made by Load, is therefore the one
            // drawn.
            Room.Robot = this;
        }


        #region Свойства
        public Room Room
        {
            get
            {
                return _room;
            }
        }

        public Point Location
        {
            get
            {
                return _loc;
            }
            set
            {
                _loc = value;
            }
        }

        public int Health
        {
            get
            {
                return _health;
            }
            set
            {
                _health = value;
            }
        }

        public int MaxHealth
        {
            get
            {
                return _maxHealth;
            }
        }

        public int Speed
        {
            get
            {
                // In god mode the reported speed is 1, while CheckMove skips the cooldown
                // entirely.
                if (_code_godMode) return 1;
                return _speed;
            }
        }

        public int Points
        {
            get
            {
                return _points;
            }
        }

        public int Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        public int SufferredDamages
        {
            get
            {
                return _suffDamages;
            }
        }

        public int CausedDamages
        {
            get
            {
                return _causedDamages;
            }
        }

        public bool OwnsDoorKey
        {
            get
            {
                return _tools.Contains(ToolTypes.Key);
            }
        }

        public IEnumerator<ToolTypes> GetToolCollection()
        {
            return _tools.GetEnumerator();
        }

        public ToolTypes CurrentWeapon
        {
            get
            {
                return _currWeapon;
            }
            set
            {
                _currWeapon = value;
            }
        }

       /// <summary>
       /// Scans the tools after the current weapon and assigns each Bow or FireBall it meets, so
       /// the weapon ends as the last such tool after the current position. With tools [Bow, Key,
       /// FireBall] and Bow current, it becomes FireBall. If none follows, the weapon is unchanged.
       /// </summary>
       public void SelectNextWeapon()
        {
            int s = _tools.IndexOf(_currWeapon);
            for (int i = s + 1; i < _tools.Count; i++)
            {
                if (_tools[i] == ToolTypes.Bow || _tools[i] == ToolTypes.FireBall)
                {
                    _currWeapon = _tools[i];
                }
            }
        }

        /// <summary>
        /// When the current weapon is not in the list, the scan starts from the end. Walking
        /// backwards and assigning each Bow or FireBall leaves the earliest such tool before the
        /// current position, so with [Bow, Key, FireBall] and FireBall current it becomes Bow.
        /// </summary>
        public void SelectPreviousWeapon()
        {
            int s = _tools.IndexOf(_currWeapon);
            if (s == -1) s = _tools.Count;
            for (int i = s - 1; i >= 0; i--)
            {
                if (_tools[i] == ToolTypes.Bow || _tools[i] == ToolTypes.FireBall)
                {
                    _currWeapon = _tools[i];
                }
            }
        }

        #endregion

        #region Методы взаимодействия
        /// <summary>
        /// Every room entry increments the level and places the robot on the start cell. Setting
        /// _newLoc to the same cell clears any pending move.
        /// </summary>
        public void EnterRoom(Room room)
        {
            _level++;
            _room = room;
            _loc = room.RobotStartLocation;
            _newLoc = _loc;
        }

        /// <summary>
        /// Each move method only sets a target one cell away and records the direction. A target
        /// outside the map is reset to the current cell, and Pulse checks walls, doors and
        /// cooldowns later.
        /// </summary>
        public void MoveUp()
        {
            if (_freezeCount != 0) return;
            _newLoc = _loc + new Size(0, -1);
            _lastMoveDir = Direction.Up;
            if (!_room.ContainsCell(_newLoc)) _newLoc = _loc;
        }

        public void MoveDown()
        {
            if (_freezeCount != 0) return;
            _newLoc = _loc + new Size(0, 1);
            _lastMoveDir = Direction.Down;
            if (!_room.ContainsCell(_newLoc)) _newLoc = _loc;
        }

        public void MoveLeft()
        {
            // Facing is updated before the freeze check, so the sprite turns even while frozen.
            _lastHorDir = Direction.Left;
            if (_freezeCount != 0) return;
            _newLoc = _loc + new Size(-1, 0);
            _lastMoveDir = Direction.Left;
            if (!_room.ContainsCell(_newLoc)) _newLoc = _loc;
        }

        public void MoveRight()
        {
            _lastHorDir = Direction.Right;
            if (_freezeCount != 0) return;
            _newLoc = _loc + new Size(1, 0);
            _lastMoveDir = Direction.Right;
            if (!_room.ContainsCell(_newLoc)) _newLoc = _loc;
        }

        /// <summary>
        /// Jumps to the other portal with the same key and sets both locations, so Pulse does not
        /// move the robot back. GetPortalPair casts the current cell to PortalCell, so calling this
        /// away from a portal throws InvalidCastException.
        /// </summary>
        public void UsePortal()
        {
            if (_freezeCount != 0) return;
            _loc = _newLoc = _room.GetPortalPair(_loc);
        }

        public void Shoot(Direction dir)
        {
            if (_freezeCount != 0) return;
            AttackCombo a = new AttackCombo(dir);
            // A shot in the same direction as the last queued combo is not queued again. Repeated
            // calls with one direction therefore add a single entry until it is consumed or
            // another entry follows it.
            if (_combo.Count > 0 && Equals(_combo[_combo.Count - 1], a)) return;
            _combo.Add(a);
        }


        /// <summary>
        /// Appends the given combos in order, and is ignored while frozen.
        /// </summary>
        public void AddCombo(params Combo[] combo)
        {
            if (_freezeCount != 0) return;
            _combo.AddRange(combo);
        }

        public void ClearCombo()
        {
            _combo.Clear();
        }

        /// <summary>
        /// Callback handed to each Arrow or FireBall. It adds the damage they report to the
        /// caused-damage total.
        /// </summary>
        void InformDamageMeth(object sender, InformDamageEventArgs e)
        {
            _causedDamages += e.Damage;
        }

        /// <summary>
        /// Adds a new Bomb at the robot's cell to the room. AddActiveObject also registers it for
        /// edge drawing.
        /// </summary>
        public void UseBomb()
        {
            _room.AddActiveObject(new Bomb(_room, _loc));
        }

        /// <summary>
        /// Replaces any remaining freeze time rather than adding to it. Pulse then counts it down
        /// by one per tick.
        /// </summary>
        public void Freeze(int time)
        {
            _freezeCount = time;
            OnStateChanged(EventArgs.Empty);
        }

        public bool IsFrozen
        {
            get
            {
                return _freezeCount != 0;
            }
        }

        public Direction LastMoveDirection
        {
            get
            {
                return _lastMoveDir;
            }
        }

        public void Draw(Graphics gr)
        {
            // Cells are 20 pixels wide. The 20x40 sprite is shifted up 25 pixels so it stands
            // above its cell; for cell (3,4) the rectangle starts at (60,55).
            Rectangle r = new Rectangle(20 * _loc.X, 20 * _loc.Y - 20 - 5, 20, 40);
            gr.DrawImage(Images.GetRobotImage(_lastHorDir), r);
            if (IsFrozen)
            {
                gr.DrawImage(Images.GetFrozenCube(), r);
            }
        }
        #endregion

        /// <summary>
        /// Returns true when the move cooldown has run out. After a move sets the count to 2, the
        /// next pulse lowers it to 1 and returns false, and the pulse after that reaches 0 and
        /// returns true, so the robot steps at most every second pulse. God mode skips the
        /// countdown.
        /// </summary>
        protected bool CheckMove()
        {
            if (_code_godMode) return true;
            if (_speedCount != 0) _speedCount--;
            return (_speedCount == 0);
        }

        /// <summary>
        /// Uses the same countdown as CheckMove, so with attack speed 2 a shot fires at most every
        /// second pulse.
        /// </summary>
        protected bool CheckAttack()
        {
            if (_code_godMode) return true;
            if (_attackSpeedCount != 0) _attackSpeedCount--;
            return (_attackSpeedCount == 0);
        }

        public bool Pulse()
        {
            _time++;
            // RoomPassed is raised on every pulse that finds the robot on the end cell with no
            // diamonds left, and this check comes before the health check.
            if (_loc == _room.RobotEndLocation && _room.AllDiamondsPicked)
            {
                OnRoomPassed(EventArgs.Empty);
            }
            if (_freezeCount != 0) _freezeCount--;
            // Once health is zero or below, Pulse returns false before any movement or shooting.
            if (_health <= 0) return false;

            // Движение
            if (CheckMove() && (_newLoc != _loc))
            {
                // Entering a free cell restarts the move cooldown. A blocked target stays in
                // _newLoc, so the move is retried on later pulses.
                if (_room.IsCellFree(_newLoc))
                {
                    _speedCount = _speed;
                    _loc = _newLoc;
                }
                else if (_room.GetCell(_newLoc).Type == CellTypes.Door
                    && OwnsDoorKey)
                {
                    // IsCellFree reports doors as blocked, but a robot holding the key may step
                    // onto them.
                    _speedCount = _speed;
                    _loc = _newLoc;
                }

            }

           // Стрельба
            if (CheckAttack() && (_combo.Count > 0))
            {
                // Only an AttackCombo at the head of the queue is fired and removed.
                AttackCombo a = _combo[0] as AttackCombo;
                if (a != null)
                {
                    Weapon w = null;
                    if (_currWeapon == ToolTypes.Bow)
                    {
                        w = new Arrow(this, a.ShootDirection, InformDamageMeth);
                    }
                    if (_currWeapon == ToolTypes.FireBall)
                    {
                        w = new FireBall(this, a.ShootDirection, InformDamageMeth);
                    }
                    // If the weapon is neither Bow nor FireBall, w stays null and AddActiveObject
                    // ignores it, but the entry is still consumed and the cooldown restarted.
                    _attackSpeedCount = _attackSpeed;
                    _room.AddActiveObject(w);
                    _combo.RemoveAt(0);
                }
            }

            return true;
        }

        /// <summary>
        /// Maps a direction to its unit offset in _vectors. Any other value throws
        /// ArgumentException.
        /// </summary>
        private Size GetVector(Direction dir)
        {
            switch (dir)
            {
                case Direction.Up:
                    return _vectors[0];
                case Direction.Down:
                    return _vectors[1];
                case Direction.Left:
                    return _vectors[2];
                case Direction.Right:
                    return _vectors[3];
                default:
                    throw new ArgumentException();
            }
        }

        #region Интерфейс IAttackable
        /// <summary>
        /// Invulnerability skips the whole update, including the StateChanged event. Health is not
        /// clamped and can fall below zero, which makes Pulse return false.
        /// </summary>
        public void SufferDamage(int dmg)
        {
            if (_code_invulnerable) return;
            _suffDamages += dmg;
            _health -= dmg;
            OnStateChanged(EventArgs.Empty);
        }

        public void DoDamage(IAttackable obj)
        {
        }
        #endregion


        /// <summary>
        /// In god mode Attack and Defence both report 10, whatever has been picked up.
        /// </summary>
        public int Attack
        {
            get
            {
                if (_code_godMode) return 10;
                return _attackK;
            }
        }

        public int Defence
        {
            get
            {
                if (_code_godMode) return 10;
                return _defenceK;
            }
        }

        #region Интерфейс IDropPicker

        /// <summary>
        /// Key and FireBall are added to the tool list at most once. Every drop type, including
        /// ones not listed here, raises ItemPicked.
        /// </summary>
        public void PickUp(DropObject dO)
        {
            switch (dO.DropType)
            {
                case DropTypes.Key:
                    if (!_tools.Contains(ToolTypes.Key))
                    {
                        _tools.Add(ToolTypes.Key);
                    }
                    break;
                case DropTypes.FireBall:
                    if (!_tools.Contains(ToolTypes.FireBall))
                    {
                        _tools.Add(ToolTypes.FireBall);
                    }
                    break;
                case DropTypes.Health:
                    // Heals 20 up to the maximum, so 90 of 100 becomes 100. If the sum overflows,
                    // as at Int32.MaxValue after maxlife, h turns negative and health is pinned at
                    // Int32.MaxValue.
                    int h = _health + 20;
                    if (h < _health) _health = Int32.MaxValue;
                    else _health = Math.Min(h, _maxHealth);
                    break;
                case DropTypes.Diamond:
                    _points++;
                    break;
                case DropTypes.Swords:
                    _attackK++;
                    break;
                case DropTypes.Shield:
                    _defenceK++;
                    break;
                default:
                    break;
            }
            OnItemPicked(EventArgs.Empty);
        }

        public event EventHandler ItemPicked;
        protected void OnItemPicked(EventArgs e)
        {
            if (ItemPicked != null) ItemPicked(this, e);
        }

        public event EventHandler RoomPassed;
        protected void OnRoomPassed(EventArgs e)
        {
            if (RoomPassed != null) RoomPassed(this, e);
        }

        #endregion

        public event EventHandler StateChanged;
        protected void OnStateChanged(EventArgs e)
        {
            if (StateChanged != null) StateChanged(this, e);
        }

        #region Чит-коды
        bool _code_invulnerable;
        bool _code_godMode;

        /// <summary>
        /// Applies a cheat command and returns a status message. Input is trimmed and lower-cased,
        /// an empty line returns an empty string, and any other unknown input returns a fixed
        /// message.
        /// </summary>
        public string TryCode(string line)
        {
            line = line.Trim(); // Убираем пробелы
            if (line == "") return "";
            line = line.ToLower();

            // Неуязвимость
            if (line == "nodamage")
            {
                _code_invulnerable = !_code_invulnerable;
                OnStateChanged(EventArgs.Empty);
                if (_code_invulnerable) return "Неуязвимость включена";
                return "Неуязвимость выключена";
            }

            // Завершить уровень
            if (line == "exit")
            {
                // Removing the diamonds and targeting the end cell lets a later Pulse move the
                // robot straight there if the cell is free and the cooldown allows. After that the
                // room-passed check can succeed.
                _room.DeleteAllDiamonds();
                _newLoc = _room.RobotEndLocation;
                return "Перемещение к концу уровня";
            }

            // Максимальная жизнь
            if (line.StartsWith("life "))
            {
                // Strips the five-character prefix and sets both health and maximum to the parsed
                // value. Values below 10 are rejected.
                line = line.Remove(0, 5);
                int health;
                if(!Int32.TryParse(line, out health)) 
                    return "Невозможно перевести '" + line + "' в число";
                if (health < 10) return "Минимум жизни - 10";
                _health = _maxHealth = health;
                OnStateChanged(EventArgs.Empty);
                return "Новый максимум жизни: " + line;
            }
            if (line == "fulllife")
            {
                _health = _maxHealth;
                OnStateChanged(EventArgs.Empty);
                return "Жизнь пополнена";
            }
            if (line == "maxlife")
            {
                _health = _maxHealth = Int32.MaxValue;
                OnStateChanged(EventArgs.Empty);
                return "Новый максимум жизни: " + Int32.MaxValue;
            }

            // Убить всех монстров
            if (line == "killthemall")
            {
                // FindAllMonsters returns an array copy, so the loop does not iterate the room's
                // own list.
                foreach (Monster m in _room.FindAllMonsters())
                {
                    m.SufferDamage(Int32.MaxValue);
                }
                return "Убийство всех монстров";
            }

            // Получить оборудование
            if (line.StartsWith("get "))
            {
                line = line.Remove(0, 4);
                // Compares the rest of the line with each DropTypes name in lower case. A match
                // feeds a synthetic drop through PickUp, giving the same effect and ItemPicked
                // event as a real pickup.
                foreach (DropTypes dt in Enum.GetValues(typeof(DropTypes)))
                {
                    if (line == dt.ToString().ToLower())
                    {
                        PickUp(new DropObject(new DropCell(dt, Point.Empty), Point.Empty));
                        return "Добавлен предмет " + dt.ToString();
                    }
                }
                return "Нет такого предмета";
            }

            // Режим бога
            if (line == "godmode")
            {
                // God mode removes the move and attack cooldowns, fixes Speed at 1 and sets Attack
                // and Defence to 10.
                _code_godMode = !_code_godMode;
                if (_code_godMode)
                {
                    OnStateChanged(EventArgs.Empty);
                    return "Режим бога включен";
                }
                else
                {
                    OnStateChanged(EventArgs.Empty);
                    return "Режим бога выключен";
                }
            }
            if (line == "crashice")
            {
                _freezeCount = 0;
                OnStateChanged(EventArgs.Empty);
                return "Разморозка";
            }

            return "Нет такой команды";
        }

        public bool Invulnerable
        {
            get
            {
                return _code_invulnerable;
            }
        }

        #endregion

        #region Сохранение
        /// <summary>
        /// Writes the fields as 32-bit integers in a fixed order that Load reads back in the same
        /// order, so changing one side alone corrupts the stream. The attack and defence
        /// coefficients, attack speed, combo queue, room and cheat flags are not written.
        /// </summary>
        public void Save(BinaryWriter bw)
        {
            bw.Write(_causedDamages);
            bw.Write((int)_currWeapon);
            bw.Write(_freezeCount);
            bw.Write(_health);
            bw.Write((int)_lastMoveDir);
            bw.Write(_level);
            bw.Write(_loc.X);
            bw.Write(_loc.Y);
            bw.Write(_maxHealth);
            bw.Write(_newLoc.X);
            bw.Write(_newLoc.Y);
            bw.Write(_points);
            bw.Write(_speed);
            bw.Write(_speedCount);
            bw.Write(_suffDamages);
            bw.Write(_time);
            bw.Write(_tools.Count);
            foreach (ToolTypes tT in _tools)
            {
                bw.Write((int)tT);
            }
        }

        /// <summary>
        /// Builds a fresh robot, which already holds the Bow and registers itself as Room.Robot,
        /// then overwrites fields from the stream. Tools already present are skipped, so the Bow is
        /// not duplicated. The room is not restored, and EnterRoom sets it while also incrementing
        /// the level.
        /// </summary>
        public static Robot Load(BinaryReader br)
        {
            Robot r = new Robot();
            r._causedDamages = br.ReadInt32();
            r._currWeapon = (ToolTypes)br.ReadInt32();
            r._freezeCount = br.ReadInt32();
            r._health = br.ReadInt32();
            r._lastMoveDir = (Direction)br.ReadInt32();
            r._level = br.ReadInt32();
            r._loc = new Point(br.ReadInt32(), br.ReadInt32());
            r._maxHealth = br.ReadInt32();
            r._newLoc = new Point(br.ReadInt32(), br.ReadInt32());
            r._points = br.ReadInt32();
            r._speed = br.ReadInt32();
            r._speedCount = br.ReadInt32();
            r._suffDamages = br.ReadInt32();
            r._time = br.ReadInt32();
            int count = br.ReadInt32();
            ToolTypes t;
            for (int i = 0; i < count; i++)
            {
                t = (ToolTypes)br.ReadInt32();
                if (!r._tools.Contains(t)) r._tools.Add(t);
            }

            return r;
        }
        #endregion

        public string CommonTime
        {
            get
            {
                // Each pulse counts as 1,000,000 ticks, which is 100 ms, so 600 pulses show as 0 h
                // 1 min 0 sec. TimeSpan.Hours excludes whole days, so the hours wrap at 24.
                TimeSpan timeSpan = new TimeSpan((long)_time * 1000000);
                return String.Format("{0} ч {1} мин {2} сек",
                    timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
        }
    }
}
