/*
 * A monster that walks a fixed loop of eight steps and shoots arrows at the robot along a shared
 * row or column. Each loop adds up to (0,0), so the monster returns to its start after eight
 * moves. It does not move while it is attacking.
 */
using System;
using System.Drawing;

namespace FieldGame {
    internal class MonsterA : Monster {
        int _moveStage;
        Size[] _moveSteps;

        public MonsterA(Room room, Point loc)
            : base(room, loc) {
            _type = MonsterType.MonsterA;
            _health = _maxHealth = 20;
            _dmg = 30;
            _speed = 5;
            _attackSpeed = 5;
            _stopWhileAttacking = true;
            // The clock second when the monster is created picks one of two mirror-image loops.
            if (DateTime.Now.Second % 2 == 0) {
                _moveSteps = new Size[] { new Size(1, -1), new Size(-1, 0), new Size(-1, 0), new Size(1, 1),
                                          new Size(1, 1), new Size(-1, 0), new Size(-1, 0), new Size(1, -1) };
            }
            else {
                _moveSteps = new Size[] { new Size(-1, -1), new Size(1, 0), new Size(1, 0), new Size(-1, 1),
                                          new Size(-1, 1), new Size(1, 0), new Size(1, 0), new Size(-1, -1) };
            }
            _moveStage = 0;
        }

        protected override void PerformMoveTactics() {
            // Wraps the step index back to 0 after the eighth step.
            if (_moveStage == _moveSteps.Length)
                _moveStage = 0;
            // With _speed 5, CheckMove counts 4, 3, 2, 1, 0, so the monster moves on every fifth
            // pulse.
            _speedCount = _speed;
            _loc = _loc + _moveSteps[_moveStage++];
        }

        protected override bool PerformAttackTactics() {
            // The column is checked before the row. A robot with a larger Y is below, so the arrow
            // flies Down.
            if (_loc.X == FieldGame.Room.Robot.Location.X &&
                _room.IsLineFree(FieldGame.Room.Robot.Location, _loc)) {
                Weapon w;
                Point p = FieldGame.Room.Robot.Location;
                if (p.Y > _loc.Y)
                    w = new Arrow(this, Direction.Down, null);
                else
                    w = new Arrow(this, Direction.Up, null);
                // Restarts the attack cooldown, so the next shot can come five pulses later at the
                // earliest.
                _attackSpeedCount = _attackSpeed;
                _room.AddActiveObject(w);
                return true;
            }
            if (_loc.Y == FieldGame.Room.Robot.Location.Y &&
                _room.IsLineFree(FieldGame.Room.Robot.Location, _loc)) {
                Weapon w;
                if (FieldGame.Room.Robot.Location.X > _loc.X)
                    w = new Arrow(this, Direction.Right, null);
                else
                    w = new Arrow(this, Direction.Left, null);
                _attackSpeedCount = _attackSpeed;
                _room.AddActiveObject(w);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The melee hit also restarts the attack cooldown, then passes this monster's Attack of 2
        /// and the target's Defence to EstimateDamage together with the base damage of 30.
        /// </summary>
        public override void DoDamage(IAttackable obj) {
            if (obj == null)
                return;
            _attackSpeedCount = _attackSpeed;
            obj.SufferDamage(EstimateDamage(Attack, obj.Defence, _dmg));
        }

        public override int Attack {
            get {
                return 2;
            }
        }

        public override int Defence {
            get {
                return 1;
            }
        }
    }



}
