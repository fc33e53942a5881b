// Stand-in for the control processor's SIMPL+ runtime: the signals that join a module to its host.
// Not the real runtime. The host drives inputs with Drive and sets parameters; every value written
// to an output reaches the owner's OutputChanged event as it is written.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public class SignalEventArgs : EventArgs
    {
        internal readonly ushort ArrayIndex;

        internal SignalEventArgs( ushort arrayIndex )
        {
            ArrayIndex = arrayIndex;
        }
    }

    /// <summary>
    /// An event handler of a module. A thread-safe one runs on its own background thread and is not
    /// started again while it runs: an event that comes meanwhile runs it once more afterwards.
    /// </summary>
    public class InputChangeHandlerWrapper
    {
        private readonly Func<object, object> handler;
        private readonly bool threadSafe;
        private bool running;
        private bool pending;

        public InputChangeHandlerWrapper( Func<object, object> handler, bool threadSafe )
        {
            this.handler = handler;
            this.threadSafe = threadSafe;
        }

        internal static void RunAll( List<InputChangeHandlerWrapper> handlers, SplusObject owner, ushort arrayIndex )
        {
            foreach ( InputChangeHandlerWrapper wrapper in handlers )
                wrapper.Run( owner, new SignalEventArgs( arrayIndex ) );
        }

        private void Run( SplusObject owner, SignalEventArgs args )
        {
            if ( !threadSafe )
            {
                handler( args );
                return;
            }
            lock ( this )
            {
                if ( running )
                {
                    pending = true;
                    return;
                }
                running = true;
            }
            owner.BeginWork();
            new Thread( () =>
            {
                do
                    handler( args );
                while ( RunAgain() );
                owner.EndWork();
            } ) { IsBackground = true }.Start();
        }

        private bool RunAgain()
        {
            lock ( this )
            {
                running = pending;
                pending = false;
                return running;
            }
        }
    }

    /// <summary>A digital or analog input, alone or the element of an array whose place its handlers read.</summary>
    public abstract class InputSignal
    {
        private readonly SplusObject owner;
        private readonly ushort arrayIndex;

        protected InputSignal( uint index, uint arrayStart, SplusObject owner )
        {
            this.owner = owner;
            arrayIndex = (ushort)( index + 1 - arrayStart );
        }

        protected void Fire( List<InputChangeHandlerWrapper> handlers )
        {
            InputChangeHandlerWrapper.RunAll( handlers, owner, arrayIndex );
        }
    }

    public class DigitalInput : InputSignal
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalRelease = new List<InputChangeHandlerWrapper>();

        public DigitalInput( uint index, SplusObject owner ) : base( index, index + 1, owner ) { }

        public DigitalInput( uint index, uint arrayStart, SplusObject owner ) : base( index, arrayStart, owner ) { }

        public ushort Value { get; private set; }

        /// <summary>The host sets the input: a rise fires the push handlers, a fall the release handlers.</summary>
        public void Drive( ushort value )
        {
            ushort old = Value;
            Value = (ushort)( value != 0 ? 1 : 0 );
            if ( old != Value )
                Fire( Value == 1 ? OnDigitalPush : OnDigitalRelease );
        }
    }

    public class AnalogInput : InputSignal
    {
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput( uint index, SplusObject owner ) : base( index, index + 1, owner ) { }

        public AnalogInput( uint index, uint arrayStart, SplusObject owner ) : base( index, arrayStart, owner ) { }

        public ushort UshortValue { get; private set; }

        public void Drive( ushort value )
        {
            UshortValue = value;
            Fire( OnAnalogChange );
        }
    }

    /// <summary>A serial input: holds the last text it was sent.</summary>
    public class StringInput : CrestronString
    {
        protected readonly SplusObject Owner;
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public StringInput( uint index, int capacity, SplusObject owner ) : base( CrestronStringEncoding.eEncodingASCII, capacity, owner )
        {
            Owner = owner;
        }

        public void Drive( string text )
        {
            Take( text );
            InputChangeHandlerWrapper.RunAll( OnSerialChange, Owner, 0 );
        }

        protected virtual void Take( string text )
        {
            Text = Clip( text );
        }
    }

    /// <summary>A buffer input: appends what it is sent, and Gather takes it out a message at a time.</summary>
    public class BufferInput : StringInput
    {
        private bool gathering;

        public BufferInput( uint index, int capacity, SplusObject owner ) : base( index, capacity, owner ) { }

        protected override void Take( string text )
        {
            lock ( this )
            {
                Text = Clip( Text + text );
                if ( gathering )
                {
                    gathering = false;
                    Owner.BeginWork();
                    Monitor.PulseAll( this );
                }
            }
        }

        internal CrestronString Gather( string delimiter )
        {
            lock ( this )
            {
                int at;
                while ( ( at = Text.IndexOf( delimiter, StringComparison.Ordinal ) ) < 0 )
                {
                    // Waiting for the DSP is not work: the host may count the module idle meanwhile.
                    gathering = true;
                    Owner.EndWork();
                    Monitor.Wait( this );
                }
                string message = Text.Substring( 0, at + delimiter.Length );
                Text = Text.Substring( message.Length );
                return message;
            }
        }
    }

    public class DigitalOutput
    {
        private readonly SplusObject owner;
        private ushort value;

        public DigitalOutput( uint index, SplusObject owner )
        {
            this.owner = owner;
        }

        public ushort Value
        {
            get { return value; }
            set
            {
                this.value = (ushort)( value != 0 ? 1 : 0 );
                owner.Output( this, this.value );
            }
        }
    }

    public class AnalogOutput
    {
        private readonly SplusObject owner;
        private ushort value;

        public AnalogOutput( uint index, SplusObject owner )
        {
            this.owner = owner;
        }

        public ushort Value
        {
            get { return value; }
            set
            {
                this.value = value;
                owner.Output( this, value );
            }
        }
    }

    public class StringOutput : CrestronString
    {
        private readonly SplusObject owner;

        public StringOutput( uint index, SplusObject owner ) : base( CrestronStringEncoding.eEncodingASCII, int.MaxValue, owner )
        {
            this.owner = owner;
        }

        public override void UpdateValue( CrestronString value )
        {
            base.UpdateValue( value );
            owner.Output( this, Text );
        }
    }

    /// <summary>A 1-based array of signals.</summary>
    public class InOutArray<T>
    {
        private readonly T[] items;

        public InOutArray( int size, SplusObject owner )
        {
            items = new T[size];
        }

        public int Count
        {
            get { return items.Length; }
        }

        public T this[int index]
        {
            get { return items[index - 1]; }
            set { items[index - 1] = value; }
        }

        public T this[uint index]
        {
            get { return this[(int)index]; }
            set { this[(int)index] = value; }
        }
    }

    public class UShortParameter
    {
        public UShortParameter( uint index, SplusObject owner ) { }

        public ushort Value { get; set; }
    }

    public class StringParameter : CrestronString
    {
        public StringParameter( uint index, SplusObject owner ) : base( CrestronStringEncoding.eEncodingASCII, int.MaxValue, owner ) { }
    }
}
