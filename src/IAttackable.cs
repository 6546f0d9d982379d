/*
 * Contract for anything that can deal damage, take damage and be frozen for a number of ticks.
 */
using System.Drawing;

namespace FieldGame {
    internal interface IAttackable {
        Point Location { get; }

        Room Room { get; }

        void DoDamage(IAttackable obj);

        void SufferDamage(int dmg);

        int Attack { get; }

        int Defence { get; }

        void Freeze(int time);

        bool IsFrozen { get; }
    }
}
