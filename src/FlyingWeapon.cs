/*
 * Projectiles that move one cell per Pulse in a fixed direction. Pulse returns false when the
 * projectile ends. The base Pulse looks at the next cell before moving. A blocked cell ends the
 * flight with no hit, the robot is hit before any monster, and a monster in the cell is hit.
 * Subclass constructors set the shooter, room, start cell, image and damage. The fireball also
 * clears acid, and the ice ball freezes instead of hurting.
 */
using System;
using System.Drawing;

namespace FieldGame {
    internal abstract class FlyingWeapon : Weapon {
        protected Size _div;

        public FlyingWeapon(Direction dir, EventHandler<InformDamageEventArgs> callback)
            : base(callback) {
            // Turns the direction into a one-cell step; Up is (0,-1) because screen Y grows
            // downward.
            switch (dir) {
                case Direction.Up:
                    _div = new Size(0, -1);
                    break;
                case Direction.Down:
                    _div = new Size(0, 1);
                    break;
                case Direction.Left:
                    _div = new Size(-1, 0);
                    break;
                case Direction.Right:
                    _div = new Size(1, 0);
                    break;
            }
        }

        public override bool Pulse() {
            // A frozen projectile keeps its place and counts the freeze down by one per pulse.
            if (_freezeCount != 0) {
                _freezeCount--;
                return true;
            }
            // Only _newLoc changes here; _loc moves only when the target cell is free and holds
            // neither the robot nor a monster.
            _newLoc = _loc + _div;
            if (!_room.IsCellFree(_newLoc))
                return false;
            if (FieldGame.Room.Robot.Location == _newLoc) {
                DoDamage(FieldGame.Room.Robot);
                return false;
            }
            Monster m = _room.FindMonster(_newLoc);
            if (m == null) {
                _loc = _newLoc;
                return true;
            }
            DoDamage(m);
            return false;
        }
    }

    internal class Arrow : FlyingWeapon {
        public Arrow(IAttackable archer, Direction dir, EventHandler<InformDamageEventArgs> callback)
            : base(dir, callback) {
            _archer = archer;
            _room = _archer.Room;
            _loc = _newLoc = archer.Location;
            _image = Images.GetArrowImage(dir);
            _dmg = 10;
        }
    }

    internal class FireBall : FlyingWeapon {
        public FireBall(IAttackable archer, Direction dir, EventHandler<InformDamageEventArgs> callback)
            : base(dir, callback) {
            _archer = archer;
            _room = _archer.Room;
            _loc = _newLoc = archer.Location;
            _image = Images.GetImage(ToolTypes.FireBall);
            _dmg = 50;
        }

        public override bool Pulse() {
            if (!base.Pulse())
                return false;
            // This runs only after the base Pulse actually moved the ball. If an AcidCell is on
            // the new cell, the acid is destroyed and the fireball is used up.
            AcidCell ac = _room.FindActiveObject(_loc) as AcidCell;
            if (ac != null) {
                ac.Destroy();
                return false;
            }
            return true;
        }
    }

    internal class IceBall : FlyingWeapon {
        public IceBall(IAttackable archer, Direction dir, EventHandler<InformDamageEventArgs> callback)
            : base(dir, callback) {
            _archer = archer;
            _room = _archer.Room;
            _loc = _newLoc = archer.Location;
            _image = Images.GetImage(ToolTypes.IceBall);
            _dmg = 0;
        }

        /// <summary>
        /// Freezes the target for 30 ticks and deals no damage. The shooter itself is skipped, and
        /// unlike the base version no InformDamage event is raised.
        /// </summary>
        public override void DoDamage(IAttackable obj) {
            if (obj == null)
                return;
            if (obj == _archer)
                return;
            obj.Freeze(30);
        }
    }
}
