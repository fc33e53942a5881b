/*
 * Drives a matrix router's crosspoint mutes over a serial link and turns the device's replies into
 * feedback for each output. A push or release on any of 48 mute inputs builds an address from that
 * input's index and the selected router input. It sends the address through SEND, which escapes
 * reserved bytes, appends an XOR checksum and wraps the frame in bytes 2 and 3. The subscribe and
 * unsubscribe inputs sweep the same address scheme over outputs 1 to IMAXOUTPUT, guarded by a
 * shared busy flag. Received data is split on a five-byte terminator and handed to
 * PROCESSRXMESSAGE, which answers name requests, and so sets the node used by later sends, or
 * unescapes status frames into feedback.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_RALRAREX_SOUNDWEB_LONDON_MATRIX_ROUTER_V5_4
{
    /// <summary>
    /// Keeps all module state in fields, so every event handler reads and writes the same selected
    /// input, node, object ID and scratch send buffer.
    /// </summary>
    public class UserModuleClass_RALRAREX_SOUNDWEB_LONDON_MATRIX_ROUTER_V5_4 : SplusObject
    {
        private static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        /// <summary>
        /// Join indices count positions within each signal kind separately, so digital input 0 and
        /// analog input 0 are different signals; the 48 mute inputs occupy digital indices 2
        /// through 49.
        /// </summary>
        const uint SUBSCRIBE__DOLLAR____DigitalInput__ = 0;
        const uint UNSUBSCRIBE__DOLLAR____DigitalInput__ = 1;
        const uint OUTPUT_MUTE__DOLLAR____DigitalInput__ = 2;
        const uint INPUT__DOLLAR____AnalogSerialInput__ = 0;
        const uint RX__DOLLAR____AnalogSerialInput__ = 1;
        const uint OUTPUT_MUTE_FB__DOLLAR____DigitalOutput__ = 0;
        const uint TX__DOLLAR____AnalogSerialOutput__ = 0;
        /// <summary>
        /// Parameters use their own index range, starting at 10.
        /// </summary>
        const uint OBJECTID__DOLLAR____Parameter__ = 10;
        const uint IMAXOUTPUT__Parameter__ = 11;
        private DigitalInput SUBSCRIBE__DOLLAR__;
        private DigitalInput UNSUBSCRIBE__DOLLAR__;
        private InOutArray<DigitalInput> OUTPUT_MUTE__DOLLAR__;
        private AnalogInput INPUT__DOLLAR__;
        private BufferInput RX__DOLLAR__;
        private InOutArray<DigitalOutput> OUTPUT_MUTE_FB__DOLLAR__;
        private StringOutput TX__DOLLAR__;
        private StringParameter OBJECTID__DOLLAR__;
        private UShortParameter IMAXOUTPUT;
        /// <summary>
        /// Loop counter shared by the subscribe and unsubscribe sweeps; SEND declares its own local
        /// I, so calling it inside a sweep leaves this counter untouched.
        /// </summary>
        private ushort I = 0;
        /// <summary>
        /// Set to 1 by a completed subscribe sweep and to 0 by an unsubscribe sweep; while it is 1,
        /// each mute push or release also re-sends the subscription for the touched address.
        /// </summary>
        private ushort SUBSCRIBE = 0;
        /// <summary>
        /// Selected router input, one-based; it starts at 1 and the analog handler never stores 0,
        /// so INPUT - 1 in the address arithmetic never wraps below zero.
        /// </summary>
        private ushort INPUT = 1;
        private ushort ITEMPNUM = 0;
        private ushort IMARKER1 = 0;
        /// <summary>
        /// Busy flag for the sweeps: a sweep runs only when it is 1, clears it before sending and
        /// sets it back to 1 when done; FunctionMain sets it to 1 at startup.
        /// </summary>
        private ushort XOKSUBSCRIBE = 0;
        private CrestronString TEMPSTRING;
        /// <summary>
        /// Two characters taken from the last name request; every outgoing message places them
        /// right after its first byte.
        /// </summary>
        private CrestronString SNODE;
        /// <summary>
        /// Escaped object ID, refreshed on each name request and compared against incoming frames.
        /// </summary>
        private CrestronString SOBJECTIDPADDED;
        /// <summary>
        /// Scratch body shared by all sending handlers; each fills it with MakeString and passes it
        /// to SEND before anything else writes it.
        /// </summary>
        private CrestronString STEMPSEND;
        private ushort STATEVARONOFF = 0;
        private ushort STATEVARSUB = 0;
        private ushort STATEVARRECEIVE = 0;
        private ushort X = 0;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_10___Callback;
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Copies STR1 byte by byte and replaces any byte of value 2, 3, 6, 21 or 27 with 27
        /// followed by that byte plus 128, XOR-ing every original byte into CHECKSUM. The checksum
        /// is appended after the body, escaped the same way if it equals a reserved value, and the
        /// whole is wrapped in byte 2 at the front and byte 3 at the end. Example: bytes 5, 3 give
        /// checksum 6 and the frame 2, 5, 27, 131, 27, 134, 3.
        /// </summary>
        private Crestron.Logos.SplusObjects.CrestronString SEND (  SplusExecutionContext __context__, CrestronString STR1 ) 
            { 
            ushort CHECKSUM = 0;
            ushort I = 0;
             
            CrestronString TEMP;
            TEMP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
			
            CrestronString SSENDSTRING;
            SSENDSTRING  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
			
            
            
            
            __context__.SourceCodeLine = 102;
            CHECKSUM = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 103;
            SSENDSTRING  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 104;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)Functions.Length( STR1 ); 
            int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
            for (I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ((I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1)) : ((I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1)); I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 106;
                // The XOR runs over original bytes, not escaped ones; an empty STR1 skips the
                // loop, leaving checksum 0 and the frame 2, 0, 3.
                CHECKSUM = (ushort) ( CHECKSUM ^ Byte( STR1 , (int)( I ) ) ) ; 
                __context__.SourceCodeLine = 107;
                // The two-byte form keeps all five values, which include the framing bytes 2 and
                // 3, from appearing unescaped between the frame's first and last byte.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( STR1 , (int)( I ) ) == 2 ) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( STR1 , (int)( I ) ) == 3 ) )  )) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( STR1 , (int)( I ) ) == 6 ) )  )) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( STR1 , (int)( I ) ) == 21 ) )  )) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( STR1 , (int)( I ) ) == 27 ) )  )) )  )) ) ) ) 
                    {
                    __context__.SourceCodeLine = 109;
                    MakeString ( SSENDSTRING , "{0}{1}{2}", SSENDSTRING , Functions.Chr (  (int) (27) ) , Functions.Chr (  (int) ( (Byte( STR1 , (int)( I ) ) + 128) ) ) ) ; 
                    }
                
                else 
                    { 
                    __context__.SourceCodeLine = 113;
                    MakeString ( SSENDSTRING , "{0}{1}", SSENDSTRING , Functions.Chr (  (int) ( Byte( STR1 , (int)( I ) ) ) ) ) ; 
                    }
                
                
                __context__.SourceCodeLine = 104;
                } 
            
            __context__.SourceCodeLine = 116;
            // XOR of single bytes stays within 0 to 255, so one escape test covers the checksum
            // just as it covers body bytes.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt( CHECKSUM == 2 ) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( CHECKSUM == 3 ) )  )) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( CHECKSUM == 6 ) )  )) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( CHECKSUM == 21 ) )  )) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( CHECKSUM == 27 ) )  )) )  )) ) ) ) 
                { 
                __context__.SourceCodeLine = 118;
                MakeString ( TEMP , "{0}{1}{2}{3}{4}", Functions.Chr (  (int) (2) ) , SSENDSTRING , Functions.Chr (  (int) (27) ) , Functions.Chr (  (int) ( (CHECKSUM + 128) ) ) , Functions.Chr (  (int) (3) ) ) ; 
                }
            
            else 
                { 
                __context__.SourceCodeLine = 122;
                MakeString ( TEMP , "{0}{1}{2}{3}", Functions.Chr (  (int) (2) ) , SSENDSTRING , Functions.Chr (  (int) ( CHECKSUM ) ) , Functions.Chr (  (int) (3) ) ) ; 
                }
            
            
            __context__.SourceCodeLine = 124;
            return ( TEMP ) ; 
            
            }
            
        /// <summary>
        /// Applies the same byte escaping as SEND to FSPAD alone, with no checksum or framing, so
        /// the object ID can be compared with the escaped form it has inside received, not yet
        /// unescaped, data. The result holds at most 10 characters.
        /// </summary>
        private Crestron.Logos.SplusObjects.CrestronString FPAD (  SplusExecutionContext __context__, CrestronString FSPAD ) 
            { 
            ushort INDEX = 0;
            
            CrestronString TEMP;
            TEMP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this );
			
            
            
            __context__.SourceCodeLine = 133;
            TEMP  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 134;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)Functions.Length( FSPAD ); 
            int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
            for (INDEX  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ((INDEX  >= __FN_FORSTART_VAL__1) && (INDEX  <= __FN_FOREND_VAL__1)) : ((INDEX  <= __FN_FORSTART_VAL__1) && (INDEX  >= __FN_FOREND_VAL__1)); INDEX  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 136;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( FSPAD , (int)( INDEX ) ) == 2 ) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( FSPAD , (int)( INDEX ) ) == 3 ) )  )) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( FSPAD , (int)( INDEX ) ) == 6 ) )  )) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( FSPAD , (int)( INDEX ) ) == 21 ) )  )) )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( FSPAD , (int)( INDEX ) ) == 27 ) )  )) )  )) ) ) ) 
                    {
                    __context__.SourceCodeLine = 138;
                    MakeString ( TEMP , "{0}{1}{2}", TEMP , Functions.Chr (  (int) (27) ) , Functions.Chr (  (int) ( (Byte( FSPAD , (int)( INDEX ) ) + 128) ) ) ) ; 
                    }
                
                else 
                    { 
                    __context__.SourceCodeLine = 142;
                    MakeString ( TEMP , "{0}{1}", TEMP , Functions.Chr (  (int) ( Byte( FSPAD , (int)( INDEX ) ) ) ) ) ; 
                    }
                
                
                __context__.SourceCodeLine = 134;
                } 
            
            __context__.SourceCodeLine = 145;
            return ( TEMP ) ; 
            
            }
            
        /// <summary>
        /// Reverses the escaping: a byte 27 is dropped and the byte after it has 128 subtracted,
        /// while all other bytes are copied. Leading bytes of value 6 are then stripped, which
        /// shifts every byte position the caller reads afterwards. Example: 2, 27, 131, 9 becomes
        /// 2, 3, 9.
        /// </summary>
        private Crestron.Logos.SplusObjects.CrestronString FUNPAD (  SplusExecutionContext __context__, CrestronString STR2 ) 
            { 
            ushort INDEX = 0;
            
            CrestronString TEMP;
            TEMP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
			
            
            
            __context__.SourceCodeLine = 153;
            TEMP  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 154;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)Functions.Length( STR2 ); 
            int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
            for (INDEX  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ((INDEX  >= __FN_FORSTART_VAL__1) && (INDEX  <= __FN_FOREND_VAL__1)) : ((INDEX  <= __FN_FORSTART_VAL__1) && (INDEX  >= __FN_FOREND_VAL__1)); INDEX  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 156;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( STR2 , (int)( INDEX ) ) == 27 ) )  ) ) 
                    {
                    __context__.SourceCodeLine = 158;
                    TEMP  .UpdateValue ( TEMP + Functions.Chr (  (int) ( (Byte( STR2 , (int)( (INDEX + 1) ) ) - 128) ) )  ) ; 
                    __context__.SourceCodeLine = 159;
                    // This extra step plus the loop's own increment moves past both bytes of the
                    // escaped pair.
                    INDEX = (ushort) ( (INDEX + 1) ) ; 
                    }
                
                else 
                    { 
                    __context__.SourceCodeLine = 163;
                    TEMP  .UpdateValue ( TEMP + Functions.Chr (  (int) ( Byte( STR2 , (int)( INDEX ) ) ) )  ) ; 
                    }
                
                
                __context__.SourceCodeLine = 154;
                } 
            
            __context__.SourceCodeLine = 166;
            // Repeats until the first byte is no longer 6, so a run of several leading 6s is
            // removed entirely.
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt( Byte( TEMP , (int)( 1 ) ) == 6 ) )  ) ) 
                {
                __context__.SourceCodeLine = 168;
                TEMP  .UpdateValue ( Functions.Right ( TEMP ,  (int) ( (Functions.Length( TEMP ) - 1) ) )  ) ; 
                __context__.SourceCodeLine = 166;
                } 
            
            __context__.SourceCodeLine = 170;
            return ( TEMP ) ; 
            
            }
            
        /// <summary>
        /// Handles a push on any of the 48 mute inputs. The pushed element's array index, 1 to 48,
        /// is the output number, and the address is (output - 1) * 128 + (INPUT - 1), sent as a
        /// high and a low byte. Example: output 3 with input 2 gives 2 * 128 + 1 = 257, bytes 1 and
        /// 1.
        /// </summary>
        object OUTPUT_MUTE__DOLLAR___OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
                __context__.SourceCodeLine = 178;
                STATEVARONOFF = (ushort) ( Functions.GetLastModifiedArrayIndex( __eInfo__ ) ) ; 
                __context__.SourceCodeLine = 179;
                STATEVARONOFF = (ushort) ( ((STATEVARONOFF - 1) * 128 + (INPUT - 1)) ) ; 
                __context__.SourceCodeLine = 180;
                // Body layout: byte 0x88, node, byte 3, the unescaped object ID parameter, the two
                // address bytes, then four bytes ending in 1; SEND escapes the whole body, object
                // ID included.
                MakeString ( STEMPSEND , "\u0088{0}\u0003{1}{2}{3}\u0000\u0000\u0000\u0001", SNODE , OBJECTID__DOLLAR__ , Functions.Chr (  (int) ( Functions.High( (ushort) STATEVARONOFF ) ) ) , Functions.Chr (  (int) ( Functions.Low( (ushort) STATEVARONOFF ) ) ) ) ; 
                __context__.SourceCodeLine = 181;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND) + ""  ) ; 
                __context__.SourceCodeLine = 183;
                // While subscribed, the same address is followed by a 0x89 message; ProcessLogic
                // lets the runtime run other pending work after the send.
                if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                    {
                    __context__.SourceCodeLine = 185;
                    MakeString ( STEMPSEND , "\u0089{0}\u0003{1}{2}{3}\u0000\u0000\u0000\u0000", SNODE , OBJECTID__DOLLAR__ , Functions.Chr (  (int) ( Functions.High( (ushort) STATEVARONOFF ) ) ) , Functions.Chr (  (int) ( Functions.Low( (ushort) STATEVARONOFF ) ) ) ) ; 
                    __context__.SourceCodeLine = 186;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND) + ""  ) ; 
                    __context__.SourceCodeLine = 187;
                    Functions.ProcessLogic ( ) ; 
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Uses the same address calculation as the push handler and sends the same body except that
    /// its final byte is 0 instead of 1.
    /// </summary>
    object OUTPUT_MUTE__DOLLAR___OnRelease_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            __context__.SourceCodeLine = 193;
            STATEVARONOFF = (ushort) ( Functions.GetLastModifiedArrayIndex( __eInfo__ ) ) ; 
            __context__.SourceCodeLine = 194;
            STATEVARONOFF = (ushort) ( ((STATEVARONOFF - 1) * 128 + (INPUT - 1)) ) ; 
            __context__.SourceCodeLine = 195;
            MakeString ( STEMPSEND , "\u0088{0}\u0003{1}{2}{3}\u0000\u0000\u0000\u0000", SNODE , OBJECTID__DOLLAR__ , Functions.Chr (  (int) ( Functions.High( (ushort) STATEVARONOFF ) ) ) , Functions.Chr (  (int) ( Functions.Low( (ushort) STATEVARONOFF ) ) ) ) ; 
            __context__.SourceCodeLine = 196;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND) + ""  ) ; 
            __context__.SourceCodeLine = 198;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                {
                __context__.SourceCodeLine = 200;
                MakeString ( STEMPSEND , "\u0089{0}\u0003{1}{2}{3}\u0000\u0000\u0000\u0000", SNODE , OBJECTID__DOLLAR__ , Functions.Chr (  (int) ( Functions.High( (ushort) STATEVARONOFF ) ) ) , Functions.Chr (  (int) ( Functions.Low( (ushort) STATEVARONOFF ) ) ) ) ; 
                __context__.SourceCodeLine = 201;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND) + ""  ) ; 
                __context__.SourceCodeLine = 202;
                Functions.ProcessLogic ( ) ; 
                }
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __eInfo__ ); }
        return this;
        
    }
    
/// <summary>
/// Does not sweep at once; it schedules the subscription callback after a wait of 20 hundredths of
/// a second.
/// </summary>
object SUBSCRIBE__DOLLAR___OnPush_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
        __context__.SourceCodeLine = 208;
        CreateWait ( "__SPLS_TMPVAR__WAITLABEL_10__" , 20 , __SPLS_TMPVAR__WAITLABEL_10___Callback ) ;
        
    }
    catch  ( Exception __splus_exception__ ) { ObjectCatchHandler ( __splus_exception__ ) ; }
    finally { ObjectFinallyHandler ( __eInfo__ ) ; }
    return this;
    
}

/// <summary>
/// Subscription sweep: when the busy flag allows, sends a 0x89 message for every output from 1 to
/// IMAXOUTPUT at the current INPUT, pausing between messages, then marks the module subscribed.
/// With IMAXOUTPUT of 0 the loop body never runs, but SUBSCRIBE still becomes 1.
/// </summary>
public void __SPLS_TMPVAR__WAITLABEL_10___CallbackFn( object stateInfo )
{
    
    try
    {
        Wait __LocalWait__ = (Wait)stateInfo;
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        
        __LocalWait__.RemoveFromList();
        __context__.SourceCodeLine = 210;
        if ( Functions.TestForTrue  ( ( XOKSUBSCRIBE)  ) ) 
            {
            __context__.SourceCodeLine = 212;
            // Clearing the flag first means that a subscribe or unsubscribe sweep arriving during
            // this sweep's delays finds it 0 and does nothing.
            XOKSUBSCRIBE = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 213;
            STATEVARSUB = (ushort) ( (INPUT - 1) ) ; 
            __context__.SourceCodeLine = 214;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)IMAXOUTPUT.Value; 
            int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
            for (I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ((I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1)) : ((I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1)); I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 216;
                // INPUT is re-read on each pass, so changing the input mid-sweep affects the
                // remaining outputs. Example: INPUT 2 and output 4 give 1 + 3 * 128 = 385, high
                // byte 1, low byte 129.
                STATEVARSUB = (ushort) ( (INPUT - 1 + (I - 1) * 128) ) ; 
                __context__.SourceCodeLine = 217;
                MakeString ( STEMPSEND , "\u0089{0}\u0003{1}{2}{3}\u0000\u0000\u0000\u0000", SNODE , OBJECTID__DOLLAR__ , Functions.Chr (  (int) ( Functions.High( (ushort) STATEVARSUB ) ) ) , Functions.Chr (  (int) ( Functions.Low( (ushort) STATEVARSUB ) ) ) ) ; 
                __context__.SourceCodeLine = 218;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND) + ""  ) ; 
                __context__.SourceCodeLine = 219;
                Functions.ProcessLogic ( ) ; 
                __context__.SourceCodeLine = 220;
                // Each pause is 5 hundredths of a second, so a sweep over 48 outputs takes at
                // least 2.4 seconds.
                Functions.Delay (  (int) ( 5 ) ) ; 
                __context__.SourceCodeLine = 214;
                } 
            
            __context__.SourceCodeLine = 222;
            SUBSCRIBE = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 223;
            XOKSUBSCRIBE = (ushort) ( 1 ) ; 
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Runs the same sweep as the subscription callback, but immediately and with 0x8A messages, and
/// ends by clearing SUBSCRIBE so that later mute changes no longer re-subscribe.
/// </summary>
object UNSUBSCRIBE__DOLLAR___OnPush_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
        __context__.SourceCodeLine = 230;
        if ( Functions.TestForTrue  ( ( XOKSUBSCRIBE)  ) ) 
            {
            __context__.SourceCodeLine = 232;
            XOKSUBSCRIBE = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 233;
            STATEVARSUB = (ushort) ( (INPUT - 1) ) ; 
            __context__.SourceCodeLine = 234;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)IMAXOUTPUT.Value; 
            int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
            for (I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ((I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1)) : ((I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1)); I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 236;
                STATEVARSUB = (ushort) ( (INPUT - 1 + (I - 1) * 128) ) ; 
                __context__.SourceCodeLine = 237;
                MakeString ( STEMPSEND , "\u008A{0}\u0003{1}{2}{3}\u0000\u0000\u0000\u0000", SNODE , OBJECTID__DOLLAR__ , Functions.Chr (  (int) ( Functions.High( (ushort) STATEVARSUB ) ) ) , Functions.Chr (  (int) ( Functions.Low( (ushort) STATEVARSUB ) ) ) ) ; 
                __context__.SourceCodeLine = 238;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND) + ""  ) ; 
                __context__.SourceCodeLine = 239;
                Functions.ProcessLogic ( ) ; 
                __context__.SourceCodeLine = 240;
                Functions.Delay (  (int) ( 5 ) ) ; 
                __context__.SourceCodeLine = 234;
                } 
            
            __context__.SourceCodeLine = 242;
            SUBSCRIBE = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 243;
            XOKSUBSCRIBE = (ushort) ( 1 ) ; 
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __eInfo__ ); }
    return this;
    
}

/// <summary>
/// Stores the selected input for later address calculations, mapping 0 to 1. No subscription is
/// re-sent here, so the new value takes effect only in later messages and feedback checks.
/// </summary>
object INPUT__DOLLAR___OnChange_4 ( Object __EventInfo__ )

    { 
    SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
        __context__.SourceCodeLine = 249;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (INPUT__DOLLAR__  .UshortValue > 0 ))  ) ) 
            {
            __context__.SourceCodeLine = 251;
            INPUT = (ushort) ( INPUT__DOLLAR__  .UshortValue ) ; 
            }
        
        else 
            { 
            __context__.SourceCodeLine = 255;
            INPUT = (ushort) ( 1 ) ; 
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __eInfo__ ); }
    return this;
    
}

/// <summary>
/// Handles one message taken from the receive buffer. A message containing the text "Send Name"
/// gets a reply. Any other message updates feedback only if it passes the object ID test below.
/// </summary>
private void PROCESSRXMESSAGE (  SplusExecutionContext __context__, CrestronString PARAMDATA ) 
    { 
    
    __context__.SourceCodeLine = 262;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "Send Name" , PARAMDATA ) > 0 ))  ) ) 
        {
        __context__.SourceCodeLine = 264;
        // Atoi takes the first number found in the message, and the reply echoes it back.
        ITEMPNUM = (ushort) ( Functions.Atoi( PARAMDATA ) ) ; 
        __context__.SourceCodeLine = 265;
        // The node is the two characters after "Node "; if that text is missing, Find returns 0
        // and the copy starts at position 5.
        IMARKER1 = (ushort) ( (Functions.Find( "Node " , PARAMDATA ) + 5) ) ; 
        __context__.SourceCodeLine = 266;
        SNODE  .UpdateValue ( Functions.Mid ( PARAMDATA ,  (int) ( IMARKER1 ) ,  (int) ( 2 ) )   ) ; 
        __context__.SourceCodeLine = 267;
        SOBJECTIDPADDED  .UpdateValue ( FPAD (  __context__ , OBJECTID__DOLLAR__)  ) ; 
        __context__.SourceCodeLine = 268;
        // Writes the reply directly to TX, unframed. The number is formatted as signed 16-bit
        // decimal, and the reply ends in five bytes of value 3.
        MakeString ( TX__DOLLAR__ , "Send Name{0:d} = {1}\u0003\u0003\u0003\u0003\u0003", (short)ITEMPNUM, SOBJECTIDPADDED) ; 
        }
    
    else 
        {
        __context__.SourceCodeLine = 270;
        // The test runs on the still-escaped data, which is why the escaped object ID is compared.
        // It passes when the three bytes from position 7 are all zero, or when the bytes from
        // position 7 equal the escaped ID.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Mid( PARAMDATA , (int)( 7 ) , (int)( 3 ) ) == "\0\0\0") )  ) || Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Mid( PARAMDATA , (int)( 7 ) , (int)( Functions.Length( SOBJECTIDPADDED ) ) ) == SOBJECTIDPADDED))  )) )  ) ) 
            {
            __context__.SourceCodeLine = 272;
            PARAMDATA  .UpdateValue ( FUNPAD (  __context__ , PARAMDATA)  ) ; 
            __context__.SourceCodeLine = 273;
            // Positions now count from the unescaped data with leading 6s removed. Bytes 9 and 10
            // form a big-endian address with the same layout the sending handlers build: (output -
            // 1) * 128 + (input - 1).
            STATEVARRECEIVE = (ushort) ( ((Byte( PARAMDATA , (int)( 9 ) ) * 256) + Byte( PARAMDATA , (int)( 10 ) )) ) ; 
            __context__.SourceCodeLine = 274;
            // Only addresses for the selected input touch feedback. Example: with INPUT 2, address
            // 257 passes because 257 mod 128 = 1, and it drives feedback output 257 / 128 + 1 = 3;
            // the same frame is ignored after INPUT changes.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Mod( (int)STATEVARRECEIVE , (int)( 128 ) ) == INPUT - 1 ) )  ) ) 
                {
                __context__.SourceCodeLine = 276;
                // Any nonzero byte at position 14 turns the feedback on; zero turns it off.
                if ( Functions.TestForTrue  ( Byte( PARAMDATA , (int)( 14 ) )  ) ) 
                    {
                    __context__.SourceCodeLine = 279;
                    OUTPUT_MUTE_FB__DOLLAR__[ (STATEVARRECEIVE  / (int)( 128 )) + 1] .Value = (ushort) ( 1 ) ; 
                    }
                
                else 
                    { 
                    __context__.SourceCodeLine = 283;
                    OUTPUT_MUTE_FB__DOLLAR__[ (STATEVARRECEIVE  / (int)( 128 )) + 1] .Value = (ushort) ( 0 ) ; 
                    }
                
                }
            
            }
        
        }
    
    
    }
    
/// <summary>
/// Loops without exiting. Each pass waits in Gather until the five-byte terminator of value 3
/// arrives, removes the last four of those bytes so one 3 stays at the end, and passes the result
/// to PROCESSRXMESSAGE. An exception from one message is reported as a user notice, and the loop
/// goes on to the next message.
/// </summary>
object RX__DOLLAR___OnChange_5 ( Object __EventInfo__ )

    { 
    SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
        __context__.SourceCodeLine = 293;
        while ( Functions.TestForTrue  ( 1) ) 
            { 
            __context__.SourceCodeLine = 295;
            try 
                { 
                __context__.SourceCodeLine = 297;
                TEMPSTRING  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 298;
                TEMPSTRING  .UpdateValue ( Functions.Gather ( "\u0003\u0003\u0003\u0003\u0003", RX__DOLLAR__ )  ) ; 
                __context__.SourceCodeLine = 299;
                TEMPSTRING  .UpdateValue ( Functions.Left ( TEMPSTRING ,  (int) ( (Functions.Length( TEMPSTRING ) - 4) ) )  ) ; 
                __context__.SourceCodeLine = 300;
                PROCESSRXMESSAGE (  __context__ , TEMPSTRING) ; 
                }
            
            
            catch ( Exception __splus_exception__ )
            
                {
                SimplPlusException __spe__ = new SimplPlusException(__splus_exception__, this);
                __context__.SourceCodeLine = 304;
                GenerateUserNotice ( "RALRAREX SoundWeb London Matrix Router Error: {0}" , Functions.GetExceptionMessage ( __spe__ )) ; 
                }
            
            
            __context__.SourceCodeLine = 293;
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __eInfo__ ); }
    return this;
    
}

/// <summary>
/// Sets the startup state: not subscribed, with the busy flag at 1 so the first subscribe or
/// unsubscribe sweep can run.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
        {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 333;
        SUBSCRIBE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 334;
        XOKSUBSCRIBE = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 335;
        
        
        }
        
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__;
        }
        
    
    /// <summary>
    /// Creates every string with its fixed capacity, the mute inputs and feedback outputs, the
    /// 4000-byte receive buffer and both parameters, then attaches the handlers. All 48 mute inputs
    /// share one push handler and one release handler, which tell outputs apart by array index.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        TEMPSTRING  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 40, this );
        SNODE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 6, this );
        SOBJECTIDPADDED  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this );
        STEMPSEND  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
        SUBSCRIBE__DOLLAR__ = new DigitalInput( SUBSCRIBE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( SUBSCRIBE__DOLLAR____DigitalInput__, SUBSCRIBE__DOLLAR__ );
        
        UNSUBSCRIBE__DOLLAR__ = new DigitalInput( UNSUBSCRIBE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( UNSUBSCRIBE__DOLLAR____DigitalInput__, UNSUBSCRIBE__DOLLAR__ );
        
        // The arrays are one-based, so element i + 1 receives join index base + i.
        OUTPUT_MUTE__DOLLAR__ = new InOutArray<DigitalInput>( 48, this );
        for( uint i = 0; i < 48; i++ )
        {
            OUTPUT_MUTE__DOLLAR__[i+1] = new DigitalInput( OUTPUT_MUTE__DOLLAR____DigitalInput__ + i, OUTPUT_MUTE__DOLLAR____DigitalInput__, this );
            m_DigitalInputList.Add( OUTPUT_MUTE__DOLLAR____DigitalInput__ + i, OUTPUT_MUTE__DOLLAR__[i+1] );
        }
        
        OUTPUT_MUTE_FB__DOLLAR__ = new InOutArray<DigitalOutput>( 48, this );
        for( uint i = 0; i < 48; i++ )
        {
            OUTPUT_MUTE_FB__DOLLAR__[i+1] = new DigitalOutput( OUTPUT_MUTE_FB__DOLLAR____DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( OUTPUT_MUTE_FB__DOLLAR____DigitalOutput__ + i, OUTPUT_MUTE_FB__DOLLAR__[i+1] );
        }
        
        INPUT__DOLLAR__ = new AnalogInput( INPUT__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( INPUT__DOLLAR____AnalogSerialInput__, INPUT__DOLLAR__ );
        
        TX__DOLLAR__ = new StringOutput( TX__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TX__DOLLAR____AnalogSerialOutput__, TX__DOLLAR__ );
        
        RX__DOLLAR__ = new BufferInput( RX__DOLLAR____AnalogSerialInput__, 4000, this );
        m_StringInputList.Add( RX__DOLLAR____AnalogSerialInput__, RX__DOLLAR__ );
        
        IMAXOUTPUT = new UShortParameter( IMAXOUTPUT__Parameter__, this );
        m_ParameterList.Add( IMAXOUTPUT__Parameter__, IMAXOUTPUT );
        
        OBJECTID__DOLLAR__ = new StringParameter( OBJECTID__DOLLAR____Parameter__, this );
        m_ParameterList.Add( OBJECTID__DOLLAR____Parameter__, OBJECTID__DOLLAR__ );
        
        // The sweep callback is created once here and reused by each subscribe push that schedules
        // the wait.
        __SPLS_TMPVAR__WAITLABEL_10___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_10___CallbackFn );
        
        for( uint i = 0; i < 48; i++ )
            OUTPUT_MUTE__DOLLAR__[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( OUTPUT_MUTE__DOLLAR___OnPush_0, false ) );
            
        for( uint i = 0; i < 48; i++ )
            OUTPUT_MUTE__DOLLAR__[i+1].OnDigitalRelease.Add( new InputChangeHandlerWrapper( OUTPUT_MUTE__DOLLAR___OnRelease_1, false ) );
            
        SUBSCRIBE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( SUBSCRIBE__DOLLAR___OnPush_2, false ) );
        UNSUBSCRIBE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( UNSUBSCRIBE__DOLLAR___OnPush_3, false ) );
        INPUT__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( INPUT__DOLLAR___OnChange_4, false ) );
        RX__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( RX__DOLLAR___OnChange_5, true ) );
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
    }
    
    public UserModuleClass_RALRAREX_SOUNDWEB_LONDON_MATRIX_ROUTER_V5_4 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) { }
    /// <summary>
    /// Reports null as 1 and anything else as 0, giving an integer result.
    /// </summary>
    public int  IsNull ( object obj ) 
    { 
        return (obj == null) ? 1 : 0; 
    }
    
    
    /// <summary>
    /// Declares no fields of its own, so the NVRAM structure carries no module values.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) {}
        
    }
    
    
    /// <summary>
    /// Exposes the event's operations with results returned as 1 or 0 instead of bool.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; } 
    }
    
    /// <summary>
    /// Exposes the mutex's operations, returning WaitForMutex's result as 1 or 0 instead of bool.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
    
    
}
}
