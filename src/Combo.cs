/*
 * Two command records that the robot queues: a move or a shot, each holding one Direction. Two
 * instances of the same class are equal when their directions match, and each hash code comes from
 * the direction, so equal records hash alike. The == and != operators go through the static
 * object.Equals, which treats two nulls as equal and otherwise calls the overridden Equals.
 */
namespace FieldGame
{
    abstract class Combo { }

    class MoveCombo : Combo
    {
        Direction _dir;

        public MoveCombo(Direction dir)
        {
            _dir = dir;
        }

        public Direction MoveDirection
        {
            get
            {
                return _dir;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            MoveCombo mC = obj as MoveCombo;
            // The cast to object compares references directly instead of going through the
            // overloaded == operator.
            if ((object)mC == null)
            {
                return false;
            }
            return (_dir == mC._dir);
        }

        public override int GetHashCode()
        {
 	         return _dir.GetHashCode();
        }

        public static bool operator == (MoveCombo mC1, MoveCombo mC2)
        {
            return Equals(mC1, mC2);
        }

        public static bool operator !=(MoveCombo mC1, MoveCombo mC2)
        {
            return !Equals(mC1, mC2);
        }
    }

    class AttackCombo : Combo
    {
        Direction _dir;

        public AttackCombo(Direction dir)
        {
            _dir = dir;
        }

        public Direction ShootDirection
        {
            get
            {
                return _dir;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            AttackCombo aC = obj as AttackCombo;
            if ((object)aC == null)
            {
                return false;
            }
            return (_dir == aC._dir);
        }

        public override int GetHashCode()
        {
 	         return _dir.GetHashCode();
        }

        public static bool operator == (AttackCombo aC1, AttackCombo aC2)
        {
            return Equals(aC1, aC2);
        }

        public static bool operator !=(AttackCombo aC1, AttackCombo aC2)
        {
            return !Equals(aC1, aC2);
        }
    }
}
