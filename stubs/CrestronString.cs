// Stand-in for the control processor's SIMPL+ runtime: its string type. Not the real runtime.
using System;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII
    }

    /// <summary>
    /// A SIMPL+ STRING[n]: bytes 0-255 held as chars, never more than its capacity.
    /// </summary>
    public class CrestronString
    {
        internal string Text = "";
        internal readonly int Capacity;

        public CrestronString( CrestronStringEncoding encoding, int capacity, SplusObject owner )
        {
            Capacity = capacity;
        }

        internal CrestronString( string text )
        {
            Capacity = int.MaxValue;
            Text = text;
        }

        internal string Clip( string text )
        {
            return text.Length > Capacity ? text.Substring( 0, Capacity ) : text;
        }

        public virtual void UpdateValue( CrestronString value )
        {
            Text = Clip( value.Text );
        }

        public static implicit operator CrestronString( string text )
        {
            return new CrestronString( text );
        }

        public static CrestronString operator +( CrestronString left, CrestronString right )
        {
            return new CrestronString( left.Text + right.Text );
        }

        public static bool operator ==( CrestronString left, CrestronString right )
        {
            return left?.Text == right?.Text;
        }

        public static bool operator !=( CrestronString left, CrestronString right )
        {
            return !( left == right );
        }

        public override bool Equals( object obj )
        {
            return obj is CrestronString other && other.Text == Text;
        }

        public override int GetHashCode()
        {
            return Text.GetHashCode();
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
