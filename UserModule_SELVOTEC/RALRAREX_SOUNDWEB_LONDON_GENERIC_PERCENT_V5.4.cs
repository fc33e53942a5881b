/*
 * Converts in both directions between a 16-bit analog level and a framed binary serial protocol
 * for one addressed control. A level change is scaled to a whole percent and packed with a node
 * address, a three-character object ID and a two-byte state variable. SEND then escapes, checksums
 * and frames the result before it is written to TX. Subscribe and unsubscribe pushes send the same
 * header with four zero value bytes. RX data is split on five consecutive 3 bytes: a "Send Name"
 * message supplies the node and gets a name reply, and other messages that match the object ID and
 * state variable are unescaped and decoded back into the level feedback.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_SELVOTEC
{
    /// <summary>
    /// Fields here are shared by all event handlers and helpers, so buffers such as STEMPSEND,
    /// RETURNSTRING and VOLUME are overwritten by whichever code runs last.
    /// </summary>
    public class UserModuleClass_SELVOTEC : Crestron.Logos.SplusObjects.SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Join indexes: the analog and string inputs share one numbering from 0 to 3, the two
        /// digital inputs use 0 and 1, and the analog and string outputs share 0 and 1.
        /// </summary>
        private const uint VALUE__DOLLAR____AnalogSerialInput__ = 0;
        private const uint OBJECTID__DOLLAR____AnalogSerialInput__ = 1;
        private const uint STATEVARIABLE__DOLLAR____AnalogSerialInput__ = 2;
        private const uint SUBSCRIBE__DOLLAR____DigitalInput__ = 0;
        private const uint UNSUBSCRIBE__DOLLAR____DigitalInput__ = 1;
        private const uint RX__DOLLAR____AnalogSerialInput__ = 3;
        private const uint VALUE_FB__DOLLAR____AnalogSerialOutput__ = 0;
        private const uint TX__DOLLAR____AnalogSerialOutput__ = 1;
        
        private Crestron.Logos.SplusObjects.AnalogInput VALUE__DOLLAR__;
        private Crestron.Logos.SplusObjects.StringInput OBJECTID__DOLLAR__;
        private Crestron.Logos.SplusObjects.AnalogInput STATEVARIABLE__DOLLAR__;
        private Crestron.Logos.SplusObjects.DigitalInput SUBSCRIBE__DOLLAR__;
        private Crestron.Logos.SplusObjects.DigitalInput UNSUBSCRIBE__DOLLAR__;
        private Crestron.Logos.SplusObjects.BufferInput RX__DOLLAR__;
        private Crestron.Logos.SplusObjects.AnalogOutput VALUE_FB__DOLLAR__;
        private Crestron.Logos.SplusObjects.StringOutput TX__DOLLAR__;
        /// <summary>
        /// SEND's loop counter, kept as a field, so it holds the payload length plus one after each
        /// call.
        /// </summary>
        private ushort I = 0;
        /// <summary>
        /// Scratch result shared by two helpers: ITOVOLUMEPERCENT stores a percent from 0 to 100
        /// here, and VOLUMEPERCENTTOI stores a level from 0 to 65535.
        /// </summary>
        private ushort VOLUME = 0;
        private ushort ITEMPNUM = 0;
        private ushort IMARKER1 = 0;
        private CrestronString RETURNSTRING;
        private ushort RETURNI = 0;
        /// <summary>
        /// Set to 1 by FunctionMain and cleared while a subscribe or unsubscribe message is built
        /// and sent; a push that arrives during that send's ProcessLogic yield sees 0 and is
        /// dropped.
        /// </summary>
        private ushort XOKSUBSCRIBE = 0;
        /// <summary>
        /// Last level known on both sides, set both when a change is sent and when a matching reply
        /// is decoded, so an input change equal to the last device report is not sent again.
        /// </summary>
        private ushort VOLUMEINPUT = 0;
        /// <summary>
        /// Set to 1 by FunctionMain and cleared only while a level message is built and sent; while
        /// it is 0, level changes are dropped.
        /// </summary>
        private ushort XOKGAIN = 0;
        private CrestronString TEMPSTRING;
        private CrestronString STEMPSEND;
        /// <summary>
        /// Object ID in escaped form, filled only when a "Send Name" message arrives and then used
        /// to recognise later messages addressed to this control.
        /// </summary>
        private CrestronString SOBJECTIDPADDED;
        /// <summary>
        /// Two characters taken after "Node " in a "Send Name" message; until one arrives it stays
        /// empty and outgoing messages carry no node bytes.
        /// </summary>
        private CrestronString SNODE;
        private CrestronString STATEVARIABLE;
        /// <summary>
        /// Callback for the subscribe wait, created once in LogosSplusInitialize.
        /// </summary>
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_14___Callback;
        private UserModuleClass_SELVOTEC.SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Builds one frame: it XORs every payload byte into a one-byte checksum, escapes the
        /// payload and the checksum, and wraps them between bytes 2 and 3. Each byte 2, 3, 6, 21 or
        /// 27 is replaced by 27 followed by that byte plus 128, so the frame delimiters never
        /// appear inside. Example: payload bytes 141 and 2 give checksum 141 XOR 2 = 143, and the
        /// frame is 2, 141, 27, 130, 143, 3.
        /// </summary>
        private CrestronString SEND (  SplusExecutionContext __context__, CrestronString STR1 ) 
            { 
            ushort CHECKSUM = 0;
            
            CrestronString STROUT;
            STROUT  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
            
            CrestronString STRIN;
            STRIN  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
            
                
                __context__.SourceCodeLine = 68;
                CHECKSUM = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 69;
                STRIN  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 70;
                ushort __FN_FORSTART_VAL__1 = ( ushort ) ( 1 ) ;
                ushort __FN_FOREND_VAL__1 = (ushort)( Functions.Length( STR1 ) ) ;
                int __FN_FORSTEP_VAL__1 = (int)1; 
                for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                    { 
                    __context__.SourceCodeLine = 72;
                    // The checksum uses the unescaped byte, so the escape bytes added below never
                    // enter it.
                    CHECKSUM = (ushort) ( CHECKSUM ^ Byte( STR1 , (int)( I ) ) ) ; 
                    __context__.SourceCodeLine = 73;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( STR1 , (int)( I ) ) == 2 ) || Functions.BoolToInt ( Byte( STR1 , (int)( I ) ) == 3 ) || Functions.BoolToInt ( Byte( STR1 , (int)( I ) ) == 6 ) || Functions.BoolToInt ( Byte( STR1 , (int)( I ) ) == 21 ) || Functions.BoolToInt ( Byte( STR1 , (int)( I ) ) == 27 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 75;
                        MakeString ( STRIN , "{0}\u001B{1}" , STRIN  , Functions.Chr ( (int) ( Byte( STR1 , (int)( I ) ) + 128 ) )  ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 79;
                        MakeString ( STRIN , "{0}{1}" , STRIN  , Functions.Chr (  (int) ( Byte( STR1 , (int)( I ) ) ) ) ) ; 
                        }
                    
                    __context__.SourceCodeLine = 70;
                    } 
                
            
            __context__.SourceCodeLine = 82;
            // The checksum can itself equal a reserved value and is escaped the same way; for
            // example, a checksum of 3 is written as 27, 131.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CHECKSUM == 2 ) || Functions.BoolToInt ( CHECKSUM == 3 ) || Functions.BoolToInt ( CHECKSUM == 6 ) || Functions.BoolToInt ( CHECKSUM == 21 ) || Functions.BoolToInt ( CHECKSUM == 27 ))  ) ) 
                {
                __context__.SourceCodeLine = 84;
                MakeString ( STROUT , "\u0002{0}\u001B{1}\u0003" , STRIN  , Functions.Chr ( (int) ( CHECKSUM + 128 ) )  ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 88;
                MakeString ( STROUT , "\u0002{0}{1}\u0003" , STRIN  , Functions.Chr (  (int) ( CHECKSUM ) ) ) ; 
                }
            
            __context__.SourceCodeLine = 90;
            return ( STROUT ) ; 
            
            }
            
        /// <summary>
        /// Scales a level from 0 to 65535 to a whole percent by truncating integer division, then
        /// packs it as the second of four bytes with zeros around it. The product is computed as an
        /// int, so 65535 * 100 does not wrap. Example: 32768 gives 3276800 / 65535 = 50, returned
        /// as 0, 50, 0, 0; 65535 gives 100.
        /// </summary>
        private CrestronString ITOVOLUMEPERCENT (  SplusExecutionContext __context__, ushort INT ) 
            { 
            __context__.SourceCodeLine = 96;
            VOLUME = (ushort) ( INT * 100 / 65535 ) ; 
            __context__.SourceCodeLine = 97;
            // Returns the shared RETURNSTRING field, whose capacity is four bytes, so the next
            // call overwrites this result; the level handler uses it at once.
            RETURNSTRING  .UpdateValue ( "\0"  + Functions.Chr( (int)VOLUME ) + "\0\0"  ) ; 
            __context__.SourceCodeLine = 98;
            return ( RETURNSTRING ) ; 
            
            }
            
        /// <summary>
        /// Reverses ITOVOLUMEPERCENT on a four-byte value: byte 2 is the whole percent, and bytes 3
        /// and 4 form a 16-bit value that, at 32768 or more, rounds the percent up by one before
        /// scaling back to 0 to 65535. Example: bytes 0, 50, 128, 0 give 32768, so the result is
        /// (50 + 1) * 65535 / 100 = 33422; bytes 0, 50, 0, 0 give 3276750 / 100 = 32767.
        /// </summary>
        private ushort VOLUMEPERCENTTOI (  SplusExecutionContext __context__, CrestronString STR ) 
            { 
            ushort FRACTION = 0;
            
            
            __context__.SourceCodeLine = 104;
            FRACTION = (ushort) ( Byte( STR , (int)( 3 ) ) * 256 + Byte( STR , (int)( 4 ) ) ) ; 
            __context__.SourceCodeLine = 105;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (FRACTION > 32767))  ) ) 
                {
                __context__.SourceCodeLine = 107;
                VOLUME = (ushort) ( (Byte( STR , (int)( 2 ) ) + 1) * 65535 / 100 ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 111;
                VOLUME = (ushort) ( Byte( STR , (int)( 2 ) ) * 65535 / 100 ) ; 
                }
            
            __context__.SourceCodeLine = 113;
            RETURNI = (ushort) ( VOLUME ) ; 
            __context__.SourceCodeLine = 115;
            return (ushort)( RETURNI) ; 
            
            }
            
        /// <summary>
        /// Applies SEND's byte escaping to the object ID without a checksum or framing, so the
        /// result can be compared with the raw bytes of received messages. A three-character ID
        /// grows to at most six bytes, which fits STREND's capacity of 10.
        /// </summary>
        private CrestronString FPAD (  SplusExecutionContext __context__, CrestronString FSPAD ) 
            { 
            ushort STRCOUNT = 0;
            
            CrestronString STREND;
            STREND  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this );
            
                
                __context__.SourceCodeLine = 124;
                STREND  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 125;
                ushort __FN_FORSTART_VAL__1 = ( ushort ) ( 1 ) ;
                ushort __FN_FOREND_VAL__1 = (ushort)( Functions.Length( FSPAD ) ) ;
                int __FN_FORSTEP_VAL__1 = (int)1; 
                for ( STRCOUNT  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (STRCOUNT  >= __FN_FORSTART_VAL__1) && (STRCOUNT  <= __FN_FOREND_VAL__1) ) : ( (STRCOUNT  <= __FN_FORSTART_VAL__1) && (STRCOUNT  >= __FN_FOREND_VAL__1) ) ; STRCOUNT  += (ushort)__FN_FORSTEP_VAL__1) 
                    { 
                    __context__.SourceCodeLine = 127;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( FSPAD , (int)( STRCOUNT ) ) == 2 ) || Functions.BoolToInt ( Byte( FSPAD , (int)( STRCOUNT ) ) == 3 ) || Functions.BoolToInt ( Byte( FSPAD , (int)( STRCOUNT ) ) == 6 ) || Functions.BoolToInt ( Byte( FSPAD , (int)( STRCOUNT ) ) == 21 ) || Functions.BoolToInt ( Byte( FSPAD , (int)( STRCOUNT ) ) == 27 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 129;
                        MakeString ( STREND , "{0}\u001B{1}" , STREND  , Functions.Chr ( (int) ( Byte( FSPAD , (int)( STRCOUNT ) ) + 128 ) )  ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 133;
                        MakeString ( STREND , "{0}{1}" , STREND  , Functions.Chr (  (int) ( Byte( FSPAD , (int)( STRCOUNT ) ) ) ) ) ; 
                        }
                    
                    __context__.SourceCodeLine = 125;
                    } 
                
            
            __context__.SourceCodeLine = 136;
            return ( STREND ) ; 
            
            }
            
        /// <summary>
        /// Undoes the escaping of a received message. Each 27 is dropped and 128 is subtracted from
        /// the byte after it, and then any bytes equal to 6 are removed from the front. Example: 6,
        /// 2, 27, 130 becomes 6, 2, 2 after unescaping and then 2, 2 after stripping.
        /// </summary>
        private CrestronString FUNPAD (  SplusExecutionContext __context__, CrestronString STR2 ) 
            { 
            ushort STRCOUNT = 0;
            
            CrestronString STREND;
            STREND  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
            
                
                __context__.SourceCodeLine = 144;
                STREND  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 145;
                ushort __FN_FORSTART_VAL__1 = ( ushort ) ( 1 ) ;
                ushort __FN_FOREND_VAL__1 = (ushort)( Functions.Length( STR2 ) ) ;
                int __FN_FORSTEP_VAL__1 = (int)1; 
                for ( STRCOUNT  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (STRCOUNT  >= __FN_FORSTART_VAL__1) && (STRCOUNT  <= __FN_FOREND_VAL__1) ) : ( (STRCOUNT  <= __FN_FORSTART_VAL__1) && (STRCOUNT  >= __FN_FOREND_VAL__1) ) ; STRCOUNT  += (ushort)__FN_FORSTEP_VAL__1) 
                    { 
                    __context__.SourceCodeLine = 147;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( STR2 , (int)( STRCOUNT ) ) == 27 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 149;
                        STREND  .UpdateValue ( STREND + Functions.Chr( (int)( Byte( STR2 , (int)( (STRCOUNT + 1) ) ) - 128 ) )  ) ; 
                        __context__.SourceCodeLine = 150;
                        // Skips the escaped byte that was just consumed, so the loop's own
                        // increment lands after the pair.
                        STRCOUNT  = (ushort) ( STRCOUNT + 1 ) ; 
                        }
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 154;
                        STREND  .UpdateValue ( STREND + Functions.Chr( (int)( Byte( STR2 , (int)( STRCOUNT ) ) ) )  ) ; 
                        }
                    
                    __context__.SourceCodeLine = 145;
                    } 
                
            __context__.SourceCodeLine = 157;
            // Stripping runs after unescaping, so any leading 6 is removed, including one that
            // came from an escaped pair.
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt( (Byte( STREND , (int)( 1 ) ) == 6) ))) ) 
                { 
                __context__.SourceCodeLine = 159;
                STREND  .UpdateValue ( Functions.Right ( STREND ,  (int) ( Functions.Length( STREND ) - 1 ) )  ) ; 
                __context__.SourceCodeLine = 157;
                }
            
            __context__.SourceCodeLine = 161;
            return ( STREND ) ; 
            
            }
            
        /// <summary>
        /// Splits the 16-bit state-variable input into its high and low bytes and stores them as
        /// the two-byte STATEVARIABLE string. That string is used in every outgoing message and is
        /// compared against replies. Example: 513 is 0x0201 and becomes bytes 2 and 1.
        /// </summary>
        object STATEVARIABLE__DOLLAR___OnChange_0 ( Object __EventInfo__ )
        {
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 169;
                STATEVARIABLE  .UpdateValue ( Functions.Chr( (int)Functions.High( STATEVARIABLE__DOLLAR__  .UshortValue ) ) + Functions.Chr( (int)Functions.Low( STATEVARIABLE__DOLLAR__  .UshortValue ) )  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            
        }
        
    /// <summary>
    /// Sends a level change only when it differs from VOLUMEINPUT and no other level send is in
    /// progress; the feedback output takes the new value at once, without waiting for a reply.
    /// </summary>
    object VALUE__DOLLAR___OnChange_1 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 176;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VOLUMEINPUT != VALUE__DOLLAR__  .UshortValue))  ) ) 
                {
                __context__.SourceCodeLine = 178;
                if ( Functions.TestForTrue  ( ( XOKGAIN)  ) ) 
                    {
                    __context__.SourceCodeLine = 180;
                    XOKGAIN = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 181;
                    VOLUMEINPUT = (ushort) ( VALUE__DOLLAR__  .UshortValue ) ; 
                    __context__.SourceCodeLine = 182;
                    VALUE_FB__DOLLAR__  .Value = (ushort) ( VALUE__DOLLAR__  .UshortValue ) ; 
                    __context__.SourceCodeLine = 183;
                    // Payload layout: byte 141, the node characters, byte 3, the object ID, the
                    // two state-variable bytes and the four-byte percent from ITOVOLUMEPERCENT;
                    // SEND then escapes, checksums and frames it.
                    MakeString ( STEMPSEND , "\u008D{0}\u0003{1}{2}{3}" ,SNODE  , OBJECTID__DOLLAR__ , STATEVARIABLE  , ITOVOLUMEPERCENT( __context__ , (ushort)( VALUE__DOLLAR__  .UshortValue ) )  ) ; 
                    __context__.SourceCodeLine = 184;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND)  + ""  ) ; 
                    __context__.SourceCodeLine = 185;
                    XOKGAIN = (ushort) ( 1 ) ; 
                    }
                
                }
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArg__); }
        return this;
        
    }
    
/// <summary>
/// A subscribe push only schedules the named wait with a delay of 20; the message itself is built
/// in the callback.
/// </summary>
object SUBSCRIBE__DOLLAR___OnPush_2 ( Object __EventInfo__ )
{
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 192;
        CreateWait ( "__SPLS_TMPVAR__WAITLABEL_14__" , 20 , __SPLS_TMPVAR__WAITLABEL_14___Callback ) ;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// When the wait expires, sends the subscribe message unless XOKSUBSCRIBE is 0 because another
/// subscribe or unsubscribe send is in progress; the wait is removed from the list first.
/// </summary>
public void __SPLS_TMPVAR__WAITLABEL_14___CallbackFn( object stateInfo )
{
    
    try
    {
    Wait __LocalWait__ = (Wait)stateInfo;
    SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
    __LocalWait__.RemoveFromList();
    
        __context__.SourceCodeLine = 194;
        if ( Functions.TestForTrue  ( ( XOKSUBSCRIBE)  ) ) 
            {
            __context__.SourceCodeLine = 196;
            XOKSUBSCRIBE = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 197;
            // Same header as a level message, but led by byte 142 and followed by four zero value
            // bytes.
            MakeString ( STEMPSEND , "\u008E{0}\u0003{1}{2}\0\0\0\0" ,SNODE  , OBJECTID__DOLLAR__ , STATEVARIABLE  ) ; 
            __context__.SourceCodeLine = 198;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND)  + ""  ) ; 
            __context__.SourceCodeLine = 199;
            // Yields so that other pending events can run before the flag is set back to 1.
            Functions.ProcessLogic ( ) ; 
            __context__.SourceCodeLine = 200;
            XOKSUBSCRIBE = (ushort) ( 1 ) ; 
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Sends the unsubscribe message at once with no delay, led by byte 143 and using the same guard
/// flag and yield as the subscribe callback.
/// </summary>
object UNSUBSCRIBE__DOLLAR___OnPush_3 ( Object __EventInfo__ )
{
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 207;
        if ( Functions.TestForTrue  ( ( XOKSUBSCRIBE)  ) ) 
            {
            __context__.SourceCodeLine = 209;
            XOKSUBSCRIBE = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 210;
            MakeString ( STEMPSEND , "\u008F{0}\u0003{1}{2}\0\0\0\0" ,SNODE  , OBJECTID__DOLLAR__ , STATEVARIABLE  ) ; 
            __context__.SourceCodeLine = 211;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND)  + ""  ) ; 
            __context__.SourceCodeLine = 212;
            Functions.ProcessLogic ( ) ; 
            __context__.SourceCodeLine = 213;
            XOKSUBSCRIBE = (ushort) ( 1 ) ; 
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Handles one delimited message. A message containing "Send Name" supplies the node and is
/// answered with this control's escaped object ID. Any other message is decoded only if bytes 7 to
/// 9 are three zero bytes or the bytes from position 7 equal the escaped object ID.
/// </summary>
private void PROCESSRXMESSAGE (  SplusExecutionContext __context__, CrestronString PARAMDATA ) 
    {
    __context__.SourceCodeLine = 219;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "Send Name" , PARAMDATA ) > 0))  ) ) 
        {
        __context__.SourceCodeLine = 221;
        // Atoi takes the first decimal number in the text, so "Send Name12 ..." gives 12, which is
        // echoed in the reply.
        ITEMPNUM = (ushort) ( Functions.Atoi( PARAMDATA ) ) ; 
        __context__.SourceCodeLine = 222;
        // Points just past "Node "; if that text is absent, Find returns 0 and the node is read
        // from positions 5 and 6.
        IMARKER1 = (ushort) ( Functions.Find( "Node " , PARAMDATA ) + 5 ) ; 
        __context__.SourceCodeLine = 223;
        SNODE  .UpdateValue ( Functions.Mid ( PARAMDATA ,  (int) ( IMARKER1 ) ,  (int) ( 2 ) )  ) ; 
        __context__.SourceCodeLine = 224;
        SOBJECTIDPADDED  .UpdateValue ( FPAD (  __context__ , OBJECTID__DOLLAR__)  ) ; 
        __context__.SourceCodeLine = 225;
        // The reply ends with five 3 bytes, the same delimiter on which RX messages are split.
        MakeString ( TX__DOLLAR__ , "Send Name{0:d} = {1}\u0003\u0003\u0003\u0003\u0003" , (short)ITEMPNUM , SOBJECTIDPADDED  ) ; 
        }
    
    else 
        {
        __context__.SourceCodeLine = 227;
        // The object-ID test runs on the still-escaped message, which is why SOBJECTIDPADDED is
        // kept in escaped form.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ((Functions.Mid( PARAMDATA , 7, 3 ) == "\0\0\0")) || Functions.BoolToInt ((Functions.Mid( PARAMDATA , 7, Functions.Length( SOBJECTIDPADDED ) ) == SOBJECTIDPADDED)))  ) ) 
            {
            __context__.SourceCodeLine = 229;
            PARAMDATA  .UpdateValue ( FUNPAD (  __context__ , PARAMDATA)  ) ; 
            __context__.SourceCodeLine = 230;
            // These positions refer to the unescaped message. In a frame laid out as SEND builds
            // it (2, command byte, two node bytes, 3, three ID bytes), the state bytes fall at 9
            // and 10 and the value at 11 to 14.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( PARAMDATA , (int)( 9 ) ) == Byte( STATEVARIABLE , (int)( 1 ) ) ) && Functions.BoolToInt ( Byte( PARAMDATA , (int)( 10 ) ) == Byte( STATEVARIABLE , (int)( 2 ) ) ))  ) ) 
                {
                __context__.SourceCodeLine = 232;
                // VOLUMEINPUT is updated before the feedback, so a later input change to this same
                // value is not sent back to the device.
                VOLUMEINPUT = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA , 11, 4 )) ) ; 
                VALUE_FB__DOLLAR__  .Value = (ushort) ( VOLUMEINPUT ) ; 
                }
            
            }
        
        }
    
    
    }
    
/// <summary>
/// Drains the RX buffer one message at a time. Each Gather takes text up to and including five
/// consecutive 3 bytes, and the last four of those are cut off so that one 3 remains as the frame
/// end. An exception while handling one message is reported as a user notice, and the loop
/// continues with the rest of the buffer.
/// </summary>
private object RX__DOLLAR___OnChange_4(object __EventInfo__)
{
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        __context__.SourceCodeLine = 240;
        while ( Functions.TestForTrue  ( ( Functions.Length( RX__DOLLAR__ ))  ) ) 
            { 
            __context__.SourceCodeLine = 242;
            try 
                { 
                __context__.SourceCodeLine = 244;
                TEMPSTRING  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 245;
                TEMPSTRING  .UpdateValue ( Functions.Gather ( "\u0003\u0003\u0003\u0003\u0003" , RX__DOLLAR__)  ) ; 
                __context__.SourceCodeLine = 246;
                TEMPSTRING  .UpdateValue ( Functions.Left ( TEMPSTRING ,  (int) ( (Functions.Length( TEMPSTRING ) - 4) ) )  ) ; 
                __context__.SourceCodeLine = 247;
                PROCESSRXMESSAGE (  __context__ , TEMPSTRING) ; 
                } 
            
            catch (Exception e) { var __SPlusSharpException0__ = new Crestron.Logos.SplusObjects.SimplPlusException(e, this); 
                __context__.SourceCodeLine = 251;
                GenerateUserNotice ( "RALRAREX SoundWeb London Generic Percent Error: {0}" , Functions.GetExceptionMessage( __SPlusSharpException0__) ) ; 
                } 
            
            __context__.SourceCodeLine = 240;
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Runs once at start-up and sets both guard flags to 1; until then both are 0, so level changes
/// and subscribe or unsubscribe pushes do nothing.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    {
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        
        __context__.SourceCodeLine = 280;
        XOKSUBSCRIBE = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 281;
        XOKGAIN = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 282;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    }
    
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new UserModuleClass_SELVOTEC.SplusNVRAM(this);
        // Fixed capacities: four bytes for the packed value, two for the state variable, 10 for
        // the escaped object ID and 40 for one gathered RX message.
        RETURNSTRING  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 4, this );
        TEMPSTRING  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 40, this );
        STEMPSEND  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
        SOBJECTIDPADDED  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this );
        SNODE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 6, this );
        STATEVARIABLE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2, this );
        
        __SPLS_TMPVAR__WAITLABEL_14___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_14___CallbackFn );
        
        STATEVARIABLE__DOLLAR__ = new Crestron.Logos.SplusObjects.AnalogInput( STATEVARIABLE__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( STATEVARIABLE__DOLLAR____AnalogSerialInput__, STATEVARIABLE__DOLLAR__ );
        
        VALUE__DOLLAR__ = new Crestron.Logos.SplusObjects.AnalogInput( VALUE__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( VALUE__DOLLAR____AnalogSerialInput__, VALUE__DOLLAR__ );
        
        // The object ID input holds at most three characters, which is the length FPAD's capacity
        // allows for after escaping.
        OBJECTID__DOLLAR__ = new Crestron.Logos.SplusObjects.StringInput( OBJECTID__DOLLAR____AnalogSerialInput__, 3, this );
        m_StringInputList.Add( OBJECTID__DOLLAR____AnalogSerialInput__, OBJECTID__DOLLAR__ );
        
        RX__DOLLAR__ = new Crestron.Logos.SplusObjects.BufferInput( RX__DOLLAR____AnalogSerialInput__, 4000, this );
        m_StringInputList.Add( RX__DOLLAR____AnalogSerialInput__, RX__DOLLAR__ );
        
        SUBSCRIBE__DOLLAR__ = new Crestron.Logos.SplusObjects.DigitalInput( SUBSCRIBE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( SUBSCRIBE__DOLLAR____DigitalInput__, SUBSCRIBE__DOLLAR__ );
        
        UNSUBSCRIBE__DOLLAR__ = new Crestron.Logos.SplusObjects.DigitalInput( UNSUBSCRIBE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( UNSUBSCRIBE__DOLLAR____DigitalInput__, UNSUBSCRIBE__DOLLAR__ );
        
        VALUE_FB__DOLLAR__ = new Crestron.Logos.SplusObjects.AnalogOutput( VALUE_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( VALUE_FB__DOLLAR____AnalogSerialOutput__, VALUE_FB__DOLLAR__ );
        
        TX__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( TX__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TX__DOLLAR____AnalogSerialOutput__, TX__DOLLAR__ );
        
        
        STATEVARIABLE__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( STATEVARIABLE__DOLLAR___OnChange_0, false ) );
        VALUE__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( VALUE__DOLLAR___OnChange_1, false ) );
        SUBSCRIBE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( SUBSCRIBE__DOLLAR___OnPush_2, false ) );
        UNSUBSCRIBE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( UNSUBSCRIBE__DOLLAR___OnPush_3, false ) );
        RX__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( RX__DOLLAR___OnChange_4, true ) );
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    public UserModuleClass_SELVOTEC ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    public int IsNull(object obj){ return (obj == null) ? 1 : 0; }
    
    
    /// <summary>
    /// NVRAM structure with no members; LogosSplusInitialize assigns it to NVRAM.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
    /// <summary>
    /// Event wrapper whose Reset, Set and Wait return 1 or 0 instead of a bool.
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
    /// Mutex wrapper whose WaitForMutex returns 1 or 0 instead of a bool.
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
