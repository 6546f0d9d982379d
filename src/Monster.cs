/*
 * Base behaviour shared by all monsters, run once per Pulse. Each tick a monster first uses up any
 * freeze. It then handles its attack cooldown, then its move cooldown, and finally reports whether
 * it is still alive. Subclasses supply the move and ranged-attack tactics and DoDamage. They
 * restart the cooldowns themselves by setting _speedCount and _attackSpeedCount when they act.
 */
using System.Drawing;

namespace FieldGame {
    internal abstract class Monster : ActiveObject, IAttackable {
        protected int _health;
        protected int _maxHealth;
        protected int _speedCount;
        protected int _speed;
        protected int _attackSpeedCount;
        protected int _attackSpeed;
        protected MonsterType _type;
        protected bool _stopWhileAttacking;
        protected bool _isAttacking;
        protected int _freezeCount;
        protected int _dmg;

        protected abstract void PerformMoveTactics();

        protected abstract bool PerformAttackTactics();

        public abstract void DoDamage(IAttackable obj);

        public Monster(Room room, Point loc) {
            _room = room;
            _newLoc = _loc = loc;
        }

        public override void Draw(Graphics gr) {
            // The sprite is drawn 25 pixels above the cell's top edge, so it stands over the cell.
            // Cell (2,3) is drawn at (40,35).
            Point p = new Point(_loc.X * 20, _loc.Y * 20 - 20 - 5);
            gr.DrawImage(Images.GetMonsterImage(_type), p);
            if (_freezeCount != 0)
                gr.DrawImage(Images.GetFrozenCube(), p);
            // The health bar is 40 pixels wide and filled in proportion to health. With 10 of 20
            // health, percent is 50 and the filled part is 20 pixels.
            int percent = (int)((float)_health * 100 / _maxHealth);
            Rectangle whole = new Rectangle(p.X - 10, p.Y - 10, 40, 5);
            Rectangle part = new Rectangle(whole.X, whole.Y, (int)(((float)_health) * whole.Width / _maxHealth), whole.Height);
            gr.DrawRectangle(Pens.Black, whole);
            gr.FillRectangle(GetHealthBrush(percent), part);
        }

        /// <summary>
        /// Counts down toward zero and returns true at zero. The counter stays at zero until the
        /// tactics reset it, so before the first reset the check passes on every pulse.
        /// </summary>
        protected bool CheckMove() {
            if (_speedCount != 0)
                _speedCount--;
            return _speedCount == 0;
        }

        protected bool CheckAttack() {
            if (_attackSpeedCount != 0)
                _attackSpeedCount--;
            return _attackSpeedCount == 0;
        }

        public override bool Pulse() {
            // A frozen monster skips attacking, moving and the death check for this tick.
            if (_freezeCount != 0) {
                _freezeCount--;
                return true;
            }
            // A robot on the monster's own cell gets a melee hit; otherwise the subclass may try a
            // ranged attack. _isAttacking is only updated when the cooldown allows, so between
            // attacks it keeps its last value.
            if (CheckAttack()) {
                if (FieldGame.Room.Robot.Location == _loc) {
                    DoDamage(FieldGame.Room.Robot);
                    _isAttacking = true;
                }
                else
                    _isAttacking = PerformAttackTactics();
            }
            if (CheckMove()) {
                // Monsters with _stopWhileAttacking do not move while _isAttacking is true.
                if (_stopWhileAttacking) {
                    if (!_isAttacking)
                        PerformMoveTactics();
                }
                else
                    PerformMoveTactics();
            }
            // Death is checked after acting, so a monster whose health has dropped to zero or
            // below still attacks and moves on that tick.
            if (_health <= 0)
                return false;
            return true;
        }

        public void SufferDamage(int dmg) {
            _health -= dmg;
        }

        virtual public int Attack {
            get { return 1; }
        }

        virtual public int Defence {
            get { return 1; }
        }

        public void Freeze(int time) {
            _freezeCount = time;
        }

        public bool IsFrozen {
            get { return (_freezeCount != 0); }
        }

        /// <summary>
        /// Same mapping as the projectile constructor; an unknown direction yields Size.Empty,
        /// which means no movement.
        /// </summary>
        protected Size GetVector(Direction dir) {
            Size div = Size.Empty;
            switch (dir) {
                case Direction.Up:
                    div = new Size(0, -1);
                    break;
                case Direction.Down:
                    div = new Size(0, 1);
                    break;
                case Direction.Left:
                    div = new Size(-1, 0);
                    break;
                case Direction.Right:
                    div = new Size(1, 0);
                    break;
            }
            return div;
        }
    }
}
