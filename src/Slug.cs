/*
 * A monster that leaves acid on every cell it leaves from. It wanders at random while the robot is
 * more than 8 cells away. Once close, it teleports three cells ahead of the robot in the robot's
 * last move direction and then circles around it. It teleports again whenever the robot changes
 * direction. It never makes ranged attacks, so it hurts the robot only by melee and through its
 * acid.
 */
using System;
using System.Drawing;

namespace FieldGame {
    internal class Slug : Monster {
        /// <summary>
        /// Compared as a squared distance, so the robot is near when the squared distance is at
        /// most 64.
        /// </summary>
        private const int TeleportDist = 8;
        private bool _surround;
        private int _surroundSqrDist;
        private Direction _lastRMoveDir;
        private Direction _surroundDir;
        private Random _rand;

        public Slug(Room room, Point loc)
            : base(room, loc) {
            _type = MonsterType.Slug;
            _health = _maxHealth = 50;
            _dmg = 50;
            _speed = 3;
            _attackSpeed = 1;
            _stopWhileAttacking = false;
            _rand = new Random();
        }

        protected override void PerformMoveTactics() {
            _speedCount = _speed;
            // Acid is left on the current cell before the slug moves, unless acid is already
            // there.
            AcidCell ac = _room.FindActiveObject(_loc) as AcidCell;
            if (ac == null)
                _room.AddActiveObject(new AcidCell(_loc));
            bool nearby = SqrDist(_loc, FieldGame.Room.Robot.Location) <= TeleportDist*TeleportDist;
            if (!nearby) {
                _surround = false;
                RandomMove();
                return;
            }
            if (_surround) {
                // The robot has turned since the last teleport, so the slug jumps ahead of it
                // again.
                if (_lastRMoveDir != FieldGame.Room.Robot.LastMoveDirection) {
                    TeleportInfrontOfRobot();
                    return;
                }
                _newLoc = _loc + GetVector(_surroundDir);
                // If the next step would put the slug more than 1.5 times its starting squared
                // distance from the robot, it turns and takes a diagonal step. Example: the robot
                // is at (0,0) and moved Right. The slug lands at (3,0) with squared distance 9 and
                // starts moving Down. (3,1) gives 10 and (3,2) gives 13, both within the limit of
                // 13.5. (3,3) would give 18, so the slug turns Left and moves to (2,3), which
                // gives 13.
                if (SqrDist(_newLoc, FieldGame.Room.Robot.Location) > 1.5 * _surroundSqrDist) {
                    SelectNextDirection();
                    _newLoc += GetVector(_surroundDir);
                }
                // If the cell is blocked, circling stops and the slug makes a random step instead.
                if (_room.IsCellFree(_newLoc)) {
                    _loc = _newLoc;
                    return;
                }
                else {
                    _surround = false;
                    RandomMove();
                    return;
                }
            }
            TeleportInfrontOfRobot();
        }

        void TeleportInfrontOfRobot() {
            Size div = GetVector(FieldGame.Room.Robot.LastMoveDirection);
            _lastRMoveDir = FieldGame.Room.Robot.LastMoveDirection;
            // The target is three cells ahead of the robot. If that cell is blocked, circling is
            // switched off and the slug does not move this tick.
            _newLoc = FieldGame.Room.Robot.Location + div + div + div;
            if (_room.IsCellFree(_newLoc)) {
                _loc = _newLoc;
                _surround = true;
                _surroundSqrDist = SqrDist(FieldGame.Room.Robot.Location, _loc);
                _surroundDir = _lastRMoveDir;
                SelectNextDirection();
                return;
            }
            _surround = false;
        }

        /// <summary>
        /// Turns in the cycle Down, Left, Up, Right, which on a Y-down screen is clockwise.
        /// </summary>
        void SelectNextDirection() {
            switch (_surroundDir) {
                case Direction.Down:
                    _surroundDir = Direction.Left;
                    return;
                case Direction.Left:
                    _surroundDir = Direction.Up;
                    return;
                case Direction.Up:
                    _surroundDir = Direction.Right;
                    return;
                case Direction.Right:
                    _surroundDir = Direction.Down;
                    return;
            }
        }

        void RandomMove() {
            // One bit per direction tried; with all four blocked the slug stays where it is.
            int tried = 0;
            do {
                // 15 means all four bits are set. Directions are drawn at random with repeats, so
                // several draws may be needed before every direction has been tried.
                if (tried == 15)
                    return;
                int dirNumber = _rand.Next(0, 4);
                tried |= 1 << dirNumber;
                Size div = GetVector((Direction)dirNumber);
                _newLoc = _loc + div;
            } while (!_room.IsCellFree(_newLoc));
            _loc = _newLoc;
        }

        int SqrDist(Point p1, Point p2) {
            return (p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y);
        }

        /// <summary>
        /// The slug has no ranged attack, so it only counts as attacking on ticks when it hits the
        /// robot on its own cell.
        /// </summary>
        protected override bool PerformAttackTactics() {
            return false;
        }

        /// <summary>
        /// Melee uses Attack 4 with base damage 50; the attack speed of 1 lets it hit again on the
        /// next pulse.
        /// </summary>
        public override void DoDamage(IAttackable obj) {
            if (obj == null)
                return;
            _attackSpeedCount = _attackSpeed;
            obj.SufferDamage(EstimateDamage(Attack, obj.Defence, _dmg));
        }

        public override int Attack {
            get {
                return 4;
            }
        }

        public override int Defence {
            get {
                return 3;
            }
        }
    }
}
