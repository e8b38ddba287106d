// Stand-in for ACTk (CodeStage.AntiCheat.ObscuredTypes): the Obscured types hold their values plainly.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        /// <summary>
        /// ACTk's types can report a changed value to its cheating detector; this stub keeps no
        /// copy to check against, so a change made in memory goes unnoticed.
        /// </summary>
        readonly int value;

        ObscuredInt(int value)
        {
            this.value = value;
        }


        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.value;
        }

        public static ObscuredInt operator ++(ObscuredInt input)
        {
            return new ObscuredInt(input.value + 1);
        }

        public static ObscuredInt operator --(ObscuredInt input)
        {
            return new ObscuredInt(input.value - 1);
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredInt && ((ObscuredInt)obj).value == value;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public struct ObscuredFloat
    {
        readonly float value;

        ObscuredFloat(float value)
        {
            this.value = value;
        }


        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            return value.value;
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredFloat && ((ObscuredFloat)obj).value.Equals(value);
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public struct ObscuredBool
    {
        readonly bool value;

        ObscuredBool(bool value)
        {
            this.value = value;
        }


        public static implicit operator ObscuredBool(bool value)
        {
            return new ObscuredBool(value);
        }

        public static implicit operator bool(ObscuredBool value)
        {
            return value.value;
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredBool && ((ObscuredBool)obj).value == value;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    /// <summary>
    /// A class, like string: null converts to null both ways.
    /// </summary>
    public sealed class ObscuredString
    {
        readonly string value;

        ObscuredString(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// ACTk's GetDecrypted undoes the encryption, while this stub returns the stored string as
        /// it is.
        /// </summary>
        public string GetDecrypted()
        {
            return value;
        }

        public static implicit operator ObscuredString(string value)
        {
            return value == null ? null : new ObscuredString(value);
        }

        public static implicit operator string(ObscuredString value)
        {
            return value == null ? null : value.value;
        }

        public override bool Equals(object obj)
        {
            ObscuredString other = obj as ObscuredString;
            return other != null && other.value == value;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override string ToString()
        {
            return value;
        }
    }
}
