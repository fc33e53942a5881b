// Stand-in for the control processor's SIMPL+ runtime: its library functions. Not the real runtime.
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    /// <summary>
    /// BoolToInt's result: 1 or 0, which the modules join with || and && as SIMPL+ joins integers.
    /// </summary>
    public readonly struct LogicalInt
    {
        private readonly int value;

        public LogicalInt( int value )
        {
            this.value = value;
        }

        public static implicit operator int( LogicalInt logical )
        {
            return logical.value;
        }

        public static bool operator true( LogicalInt logical )
        {
            return logical.value != 0;
        }

        public static bool operator false( LogicalInt logical )
        {
            return logical.value == 0;
        }

        public static LogicalInt operator |( LogicalInt left, LogicalInt right )
        {
            return new LogicalInt( left.value | right.value );
        }

        public static LogicalInt operator &( LogicalInt left, LogicalInt right )
        {
            return new LogicalInt( left.value & right.value );
        }
    }

    /// <summary>SIMPL+ string and logic functions; positions are 1-based.</summary>
    public static class Functions
    {
        public static LogicalInt BoolToInt( bool condition )
        {
            return new LogicalInt( condition ? 1 : 0 );
        }

        public static bool TestForTrue( int value )
        {
            return value != 0;
        }

        public static int Length( CrestronString text )
        {
            return text.Text.Length;
        }

        public static string Chr( int code )
        {
            return ( (char)( code & 0xFF ) ).ToString();
        }

        public static ushort High( ushort value )
        {
            return (ushort)( value >> 8 );
        }

        public static ushort Low( ushort value )
        {
            return (ushort)( value & 0xFF );
        }

        public static CrestronString Mid( CrestronString text, int start, int length )
        {
            string source = text.Text;
            int from = Math.Clamp( start - 1, 0, source.Length );
            return new CrestronString( source.Substring( from, Math.Clamp( length, 0, source.Length - from ) ) );
        }

        public static CrestronString Left( CrestronString text, int length )
        {
            return Mid( text, 1, length );
        }

        public static CrestronString Right( CrestronString text, int length )
        {
            int count = Math.Clamp( length, 0, text.Text.Length );
            return Mid( text, text.Text.Length - count + 1, count );
        }

        public static int Find( CrestronString match, CrestronString text )
        {
            return text.Text.IndexOf( match.Text, StringComparison.Ordinal ) + 1;
        }

        /// <summary>The first number in the text; 0 where there is none.</summary>
        public static ushort Atoi( CrestronString text )
        {
            Match number = Regex.Match( text.Text, "[0-9]+" );
            return number.Success ? (ushort)ulong.Parse( number.Value ) : (ushort)0;
        }

        /// <summary>Waits until the delimiter is in the buffer, then takes everything up to and including it.</summary>
        public static CrestronString Gather( CrestronString delimiter, BufferInput buffer )
        {
            return buffer.Gather( delimiter.Text );
        }

        public static ushort GetLastModifiedArrayIndex( SignalEventArgs args )
        {
            return args.ArrayIndex;
        }

        public static string GetExceptionMessage( SimplPlusException exception )
        {
            return exception.Message;
        }

        public static void Delay( int hundredths )
        {
            Thread.Sleep( hundredths * 10 );
        }

        public static void ProcessLogic()
        {
            Thread.Yield();
        }
    }
}
