/*
 * Hazards that stay on one grid cell and age by one step on each Pulse. Pulse returns true while
 * the object is alive and false once it has expired. Acid hurts the robot when the robot stands on
 * its cell. A bomb counts down 100 ticks, then hits every monster and the robot within 10 cells.
 */
using System;
using System.Drawing;

namespace FieldGame {
    internal abstract class FixedWeapon : Weapon {
        protected int _lifeCount;

        public FixedWeapon(Point p, EventHandler<InformDamageEventArgs> callback)
            : base(callback) {
            // Both positions start equal and are never changed, so a fixed weapon stays on its
            // cell.
            _loc = _newLoc = p;
        }

        public override void Draw(Graphics gr) {
            // Cells are 20-pixel squares, so grid cell (3,4) is drawn at pixel (60,80).
            gr.DrawImage(_image,
                new Rectangle(_loc.X * 20, _loc.Y * 20, 20, 20));
        }
    }

    internal class AcidCell : FixedWeapon {
        int _attackSpeedCount;
        int _attackSpeed;

        public AcidCell(Point p)
            : base(p, null) {
            _dmg = 10;
            _lifeCount = 100;
            _image = Images.GetCellImage(CellTypes.Acid);
            _attackSpeed = 10;
        }

        public override bool Pulse() {
            if (_lifeCount > 0) {
                _lifeCount--;
                // The counter is incremented before the comparison, so with _attackSpeed 10 the
                // acid checks for the robot on pulses 10, 20, up to 100. A robot that stays on the
                // cell takes ten hits of 10 before Pulse starts returning false.
                if (++_attackSpeedCount == _attackSpeed) {
                    _attackSpeedCount = 0;
                    if (FieldGame.Room.Robot.Location == _loc)
                        DoDamage();
                }
                return true;
            }
            return false;
        }

        public void DoDamage() {
            FieldGame.Room.Robot.SufferDamage(_dmg);
        }

        /// <summary>
        /// The next Pulse then returns false.
        /// </summary>
        public void Destroy() {
            _lifeCount = 0;
        }
    }

    internal class Bomb : FixedWeapon {
        private const int DamageDist = 10;
        private bool _isBursting = false;
        private static Font _font = new Font("Arial", 12, FontStyle.Bold);

        public Bomb(Room room, Point p)
            : base(p, null) {
            _room = room;
            _lifeCount = 100;
            _image = Images.GetCellImage(CellTypes.Bomb);
            _dmg = 50;
        }

        public override void Draw(Graphics gr) {
            gr.DrawImage(_image,
                         new Rectangle(_loc.X*20, _loc.Y*20, 20, 20));
            // Integer division turns the remaining ticks into a countdown. 100 shows 10, 95 shows
            // 9 and 9 shows 0.
            string s = (_lifeCount/DamageDist).ToString();
            if (!_isBursting)
                gr.DrawString(s, _font, Brushes.Yellow, new Point(_loc.X*20, _loc.Y*20));
        }

        public void DrawEdge(Graphics gr) {
            // The circle has a radius of 200 pixels (10 cells) and is centred on the top-left
            // corner of the bomb's cell. For cell (5,5) the bounding box is (-100,-100,400,400).
            Rectangle r = new Rectangle(_loc.X*20 - 20*DamageDist, _loc.Y*20 - 20*DamageDist,
                                        40*DamageDist, 40*DamageDist);
            gr.DrawEllipse(Pens.Red, r);
        }

        public override bool Pulse() {
            if (_lifeCount > 0) {
                _lifeCount--;
                // On the last two live ticks the bursting image is shown and Draw hides the
                // countdown.
                if (_lifeCount == 2) {
                    _isBursting = true;
                    _image = Images.Bomb_bursting;
                }
                return true;
            }
            // The blast happens on the first pulse after _lifeCount reaches 0, which is the 101st
            // pulse for a new bomb. A target is hit when its squared distance is at most 100:
            // offset (6,8) gives exactly 100 and is hit, while (7,8) gives 113 and is not. The
            // full 50 is passed to SufferDamage directly, without EstimateDamage.
            foreach (Monster m in _room.FindAllMonsters()) {
                if (SqrDist(m.Location, _loc) <= DamageDist*DamageDist)
                    m.SufferDamage(_dmg);
            }
            if (SqrDist(FieldGame.Room.Robot.Location, _loc) <= DamageDist*DamageDist)
                FieldGame.Room.Robot.SufferDamage(_dmg);
            return false;
        }

        int SqrDist(Point p1, Point p2) {
            return (p1.X - p2.X)*(p1.X - p2.X) + (p1.Y - p2.Y)*(p1.Y - p2.Y);
        }

        /// <summary>
        /// For a bomb, setting the life to zero makes the next Pulse explode it at once.
        /// </summary>
        public void Destroy() {
            _lifeCount = 0;
        }
    }
}
