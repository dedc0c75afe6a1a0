/*
 * Holds a signed 128-bit integer in two's complement, as a signed high word and an unsigned low
 * word, with equality, ordering, addition, subtraction, negation and conversion to double built on
 * that layout. Multiply builds the full product of two longs from 32-bit halves and finishes with
 * the negation operator.
 */
using System;
using System.Runtime.CompilerServices;

namespace Numerics {
    internal struct Int128 {

        /// <summary>
        /// Sign-extends the value, so -1 becomes hi = -1 and lo = ulong.MaxValue.
        /// </summary>
        public Int128( long value ) {
            lo = ( ulong )value;
            if( value < 0 ) hi = -1;
            else hi = 0;
        }

        public Int128( long high, ulong low ) {
            lo = low;
            hi = high;
        }

        public Int128( Int128 value ) {
            hi = value.hi;
            lo = value.lo;
        }

        public bool IsNegative() {
            return hi < 0;
        }

        public static bool operator == ( Int128 a, Int128 b ) {
            if( ( object )a == ( object )b ) return true;
            if( ( object )a == null || ( object )b == null ) return false;
            return a.hi == b.hi && a.lo == b.lo;
        }

        public static bool operator != ( Int128 a, Int128 b ) {
            return !( a == b );
        }

        public override bool Equals( object obj ) {
            if( obj == null || !( obj is Int128 ) ) return false;
            Int128 b = ( Int128 )obj;
            return ( b.hi == hi && b.lo == lo );
        }

        public override int GetHashCode() {
            return hi.GetHashCode() ^ lo.GetHashCode();
        }

        public static bool operator > ( Int128 a, Int128 b ) {
            // The signed high word decides first, so any negative value sorts below any
            // non-negative one. Equal high words fall back to the unsigned low word.
            if( a.hi != b.hi ) return a.hi > b.hi;
            else return a.lo > b.lo;
        }

        public static bool operator < ( Int128 a, Int128 b ) {
            if( a.hi != b.hi ) return a.hi < b.hi;
            else return a.lo < b.lo;
        }

        public static Int128 operator + ( Int128 a, Int128 b ) {
            a.hi += b.hi;
            a.lo += b.lo;
            // The low words wrapped exactly when their sum is smaller than an addend. For example,
            // ulong.MaxValue + 1 gives 0, which is less than 1, so one is carried into hi.
            if( a.lo < b.lo ) a.hi++;
            return a;
        }

        public static Int128 operator - ( Int128 a, Int128 b ) {
            return a + -b;
        }

        public static Int128 operator - ( Int128 a ) {
            // Negation is ~x + 1 over 128 bits. When lo is 0, ~lo + 1 wraps to 0 and carries, so
            // the high word becomes ~hi + 1, which is -hi.
            if( a.lo == 0 )
                return new Int128( -a.hi, 0 );
            else
                return new Int128( ~a.hi, ~a.lo + 1 );
        }

        public static explicit operator double( Int128 a ) {
            // 18446744073709551616.0 is 2^64, the weight of the high word.
            if( a.hi < 0 ) {
                if( a.lo == 0 )
                    return ( double )a.hi * 18446744073709551616.0;
                else
                    return -( ( double )( ~a.lo + 1 ) + ~a.hi * 18446744073709551616.0 );
            } else
                return ( double )a.lo + a.hi * 18446744073709551616.0;
        }

        #region Multiply
        public static Int128 Multiply( long a, long b ) {
            bool negate = ( a < 0 ) != ( b < 0 );
            if( a < 0 ) a = -a;
            if( b < 0 ) b = -b;

            ulong Lower;
            ulong A = ( ulong )a >> 32;
            ulong B = ( ulong )a & 0xFFFFFFFF;
            ulong C = ( ulong )b >> 32;
            ulong D = ( ulong )b & 0xFFFFFFFF;
            ulong AC = A * C;
            ulong BD = B * D;
            // The product is AC·2^64 + (AD + BC)·2^32 + BD. Lower keeps the low 64 bits of the
            // last two terms, and Upper adds AC to the part of the middle term shifted past bit
            // 63.
            ulong ABCD = A * D + B * C;
            Lower = ( ABCD << 32 ) + BD;
            long Upper = ( long )AC + ( long )( ABCD >> 32 );
            // Lower ends below BD only if adding the shifted middle term wrapped, so the carry
            // goes into Upper.
            if( Lower < BD ) Upper++;
            Int128 result = new Int128( Upper, Lower );
            return negate ? -result : result;
        }

        #endregion 

        long hi;
        ulong lo;
    }
}
