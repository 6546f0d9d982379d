/*
 * A monster that patrols back and forth along one axis and shoots ice balls at the robot along a
 * shared row or column. A horizontal patroller starts moving Right and a vertical one starts Up.
 * When the way ahead is blocked it turns around. It keeps moving even while attacking, so it can
 * fire and walk on the same tick.
 */
using System.Drawing;

namespace FieldGame {
    internal class MonsterB : Monster {
        private MonsterMoveDirection _moveDir;
        private Direction _curDir;

        public MonsterB(Room room, Point loc, MonsterMoveDirection mDir)
            : base(room, loc) {
            _type = MonsterType.MonsterB;
            _health = _maxHealth = 30;
            _dmg = 30;
            _speed = 3;
            _attackSpeed = 5;
            _moveDir = mDir;
            _stopWhileAttacking = false;
            if (_moveDir == MonsterMoveDirection.Horizontal)
                _curDir = Direction.Right;
            else
                _curDir = Direction.Up;
        }

        /// <summary>
        /// The cooldown is restarted even when both directions are blocked, so the next attempt
        /// comes three pulses later.
        /// </summary>
        protected override void PerformMoveTactics() {
            _speedCount = _speed;
            switch (_moveDir) {
                case MonsterMoveDirection.Horizontal:
                    // The current direction is tried first and then the opposite one. TryMove
                    // records whichever succeeds, which is how the patrol reverses at a wall. If
                    // both cells are blocked, the monster stays put.
                    switch (_curDir) {
                        case Direction.Right:
                            if (TryMove(Direction.Right)) {
                                _loc = _newLoc;
                                break;
                            }
                            if (TryMove(Direction.Left))
                                _loc = _newLoc;
                            break;
                        case Direction.Left:
                            if (TryMove(Direction.Left)) {
                                _loc = _newLoc;
                                break;
                            }
                            if (TryMove(Direction.Right))
                                _loc = _newLoc;
                            break;
                    }
                    break;
                case MonsterMoveDirection.Vertical:
                    switch (_curDir) {
                        case Direction.Up:
                            if (TryMove(Direction.Up)) {
                                _loc = _newLoc;
                                break;
                            }
                            if (TryMove(Direction.Down))
                                _loc = _newLoc;
                            break;
                        case Direction.Down:
                            if (TryMove(Direction.Down)) {
                                _loc = _newLoc;
                                break;
                            }
                            if (TryMove(Direction.Up))
                                _loc = _newLoc;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only computes the target cell and, if it is free, records the direction. The caller
        /// commits _newLoc to _loc.
        /// </summary>
        bool TryMove(Direction dir) {
            _newLoc = _loc + GetVector(dir);
            if (_room.IsCellFree(_newLoc)) {
                _curDir = dir;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same aiming as MonsterA but with ice balls. A hit freezes the robot for 30 ticks instead
        /// of damaging it.
        /// </summary>
        protected override bool PerformAttackTactics() {
            if (_loc.X == FieldGame.Room.Robot.Location.X &&
                _room.IsLineFree(FieldGame.Room.Robot.Location, _loc)) {
                Weapon w;
                Point p = FieldGame.Room.Robot.Location;
                if (p.Y > _loc.Y)
                    w = new IceBall(this, Direction.Down, null);
                else
                    w = new IceBall(this, Direction.Up, null);
                _attackSpeedCount = _attackSpeed;
                _room.AddActiveObject(w);
                return true;
            }
            if (_loc.Y == FieldGame.Room.Robot.Location.Y &&
                _room.IsLineFree(FieldGame.Room.Robot.Location, _loc)) {
                Weapon w;
                if (FieldGame.Room.Robot.Location.X > _loc.X)
                    w = new IceBall(this, Direction.Right, null);
                else
                    w = new IceBall(this, Direction.Left, null);
                _attackSpeedCount = _attackSpeed;
                _room.AddActiveObject(w);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The melee hit restarts the attack cooldown and uses Attack 3 with the base damage of 30.
        /// </summary>
        public override void DoDamage(IAttackable obj) {
            if (obj == null)
                return;
            _attackSpeedCount = _attackSpeed;
            obj.SufferDamage(EstimateDamage(Attack, obj.Defence, _dmg));
        }

        public override int Attack {
            get {
                return 3;
            }
        }

        public override int Defence {
            get {
                return 2;
            }
        }
    }
    
}
