// Stand-in for the control processor's SIMPL+ runtime: the base of every module, its waits and
// errors. Not the real runtime. The host constructs a module, runs LogosSplusInitialize, sets the
// parameters, runs FunctionMain, then drives the inputs and watches OutputChanged.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Crestron.Logos.SplusObjects
{
    public delegate void WaitFunction( object stateInfo );

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    /// <summary>A pending wait; the owner counts it as work until its function has run.</summary>
    public class Wait
    {
        public void RemoveFromList() { }
    }

    public class SimplPlusException : Exception
    {
        public SimplPlusException( Exception inner, SplusObject owner ) : base( inner.Message, inner ) { }
    }

    [AttributeUsage( AttributeTargets.Class )]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int size, bool isNvram, bool isGlobal ) { }
    }

    /// <summary>A module's non-volatile variables; these modules keep none.</summary>
    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject caller ) { }

        public void PopulateCustomAttributeList( bool isNvram ) { }
    }

    public class SocketInfo
    {
        public readonly bool ResolveHostName;

        public SocketInfo( int socketCount, SplusObject owner ) { }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }

    public abstract class SplusObject
    {
        protected readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected readonly Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        protected readonly Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected readonly Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected readonly Dictionary<uint, object> m_ParameterList = new Dictionary<uint, object>();
        protected SplusStructureBase NVRAM;

        private int work;

        /// <summary>Every value written to an output: the output, then its new value.</summary>
        public event Action<object, object> OutputChanged;

        protected SplusObject( string instanceName, string referenceId, CrestronStringEncoding encoding ) { }

        public abstract void LogosSplusInitialize();

        public virtual void LogosSimplSharpInitialize() { }

        public virtual object FunctionMain( object obj )
        {
            return obj;
        }

        internal void Output( object output, object value )
        {
            OutputChanged?.Invoke( output, value );
        }

        internal void BeginWork()
        {
            Interlocked.Increment( ref work );
        }

        internal void EndWork()
        {
            Interlocked.Decrement( ref work );
        }

        /// <summary>Returns once the module has no wait pending and no handler running that is not waiting for input.</summary>
        public void WaitUntilIdle()
        {
            while ( Volatile.Read( ref work ) > 0 )
                Thread.Sleep( 5 );
        }

        protected SplusExecutionContext SplusThreadStartCode( object eventOrWait )
        {
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusFunctionMainStartCode()
        {
            return new SplusExecutionContext();
        }

        protected void ObjectCatchHandler( Exception e )
        {
            Console.Error.WriteLine( e );
        }

        protected void ObjectFinallyHandler( object eventInfo = null ) { }

        protected void GenerateUserNotice( string format, params object[] args )
        {
            Console.Error.WriteLine( string.Format( format, args ) );
        }

        protected void MakeString( CrestronString target, string format, params object[] args )
        {
            target.UpdateValue( string.Format( format, args ) );
        }

        protected ushort Byte( CrestronString text, int position )
        {
            return position >= 1 && position <= text.Text.Length ? text.Text[position - 1] : (ushort)65535;
        }

        protected int Mod( int dividend, int divisor )
        {
            return dividend % divisor;
        }

        /// <summary>Calls the function with the wait after the given hundredths of a second, on another thread.</summary>
        protected void CreateWait( string name, int hundredths, WaitFunction function )
        {
            Wait wait = new Wait();
            BeginWork();
            Task.Delay( hundredths * 10 ).ContinueWith( _ =>
            {
                try
                {
                    function( wait );
                }
                finally
                {
                    EndWork();
                }
            } );
        }
    }
}
