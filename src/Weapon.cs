/*
 * Common base for projectiles and fixed hazards. A weapon cannot be damaged, but it can be frozen.
 * Its Attack and Defence come from the shooter, or are 1 when there is no shooter. After a
 * damaging hit, subscribers to InformDamage are told the base damage once, and then the event is
 * cleared.
 */
using System;

namespace FieldGame {
    internal abstract class Weapon : ActiveObject, IAttackable {
        protected IAttackable _archer;
        protected int _dmg;
        protected int _freezeCount;

        public event EventHandler<InformDamageEventArgs> InformDamage;

        public Weapon(EventHandler<InformDamageEventArgs> callback) {
            // A null callback leaves the event with no subscribers.
            InformDamage += callback;
        }

        /// <summary>
        /// Weapons take no damage; hits on them are ignored.
        /// </summary>
        public void SufferDamage(int dmg) {
        }

        virtual public void DoDamage(IAttackable obj) {
            if (obj == null)
                return;
            // A weapon never hurts the one that fired it.
            if (obj == _archer)
                return;
            obj.SufferDamage(EstimateDamage(Attack, obj.Defence, _dmg));
            // The event reports the base _dmg, not the amount EstimateDamage produced.
            OnInformDamage(new InformDamageEventArgs(_dmg));
        }

        public int Attack {
            get {
                if (_archer != null)
                    return _archer.Attack;
                else
                    return 1;
            }
        }

        public int Defence {
            get {
                if (_archer != null)
                    return _archer.Defence;
                else
                    return 1;
            }
        }

        public void Freeze(int time) {
            _freezeCount = time;
        }

        public bool IsFrozen {
            get { return (_freezeCount != 0); }
        }

        protected void OnInformDamage(InformDamageEventArgs e) {
            if (InformDamage != null) {
                InformDamage(this, e);
                // Clearing the handlers after the first raise means each subscriber is told about
                // at most one hit.
                InformDamage = null;
            }
        }
    }

    internal class InformDamageEventArgs : EventArgs {
        private int _dmg;

        public InformDamageEventArgs(int dmg) {
            _dmg = dmg;
        }

        public int Damage {
            get { return _dmg; }
        }
    }
}
