/*
 * Turns a digital push on one of 256 preset-recall inputs into a framed serial command on TX$. A
 * push handler builds a payload of byte 0x8C followed by the preset number as four big-endian
 * bytes from ITOSTRING. SEND then XORs a checksum, escapes reserved control bytes and wraps the
 * result between STX and ETX. Data passes through shared instance strings and fields rather than
 * locals, so RETURNSTRING, COMMAND, SENDSTRING and CHECKSUM are overwritten on each push.
 * LogosSplusInitialize must run first, because it allocates those strings and wires the push
 * handlers.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
namespace UserModule_RALRAREX_SOUNDWEB_LONDON_PARAMETER_PRESETS_V5_4
{
    public class UserModuleClass_RALRAREX_SOUNDWEB_LONDON_PARAMETER_PRESETS_V5_4 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        /// <summary>
        /// Separate input for preset 0, kept outside the array so the array's 1-based index can be
        /// used directly as the preset number.
        /// </summary>
        DigitalInput RECALLPRESET__DOLLAR___0;
        InOutArray<DigitalInput> RECALLPRESET__DOLLAR__;
        const uint RECALLPRESET__DOLLAR___0__DigitalInput__ = 0;
        /// <summary>
        /// Signal index of the first array element; the 255 array inputs take indices 1 to 255,
        /// after input 0.
        /// </summary>
        const uint RECALLPRESET__DOLLAR____DigitalInput__ = 1;
        StringOutput TX__DOLLAR__;
        const uint TX__DOLLAR____AnalogSerialOutput__ = 0;
        /// <summary>
        /// Result buffer of ITOSTRING, sized to 4 bytes to match the SIZE of 4 that both callers
        /// pass.
        /// </summary>
        private CrestronString RETURNSTRING;
        private CrestronString COMMAND;
        private ushort CHECKSUM = 0;
        private CrestronString SENDSTRING;
        private ushort X = 0;
        
        /// <summary>
        /// Frames STR for sending: computes the checksum from the raw bytes, copies the bytes into
        /// SENDSTRING with escaping, then writes STX, the escaped body, the checksum and ETX to
        /// TX$.
        /// </summary>
        private void SEND (  SplusExecutionContext __context__, CrestronString STR )
        {
            ushort ST = 0;
            
            
            __context__.SourceCodeLine = 74;
            // CHECKSUM and SENDSTRING are fields, so they must be cleared here or the previous
            // command's bytes would carry over.
            CHECKSUM = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 75;
            SENDSTRING  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 76;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)Functions.Length( STR ) ; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( ST  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (ST  >= __FN_FORSTART_VAL__1) && (ST  <= __FN_FOREND_VAL__1) ) : ( (ST  <= __FN_FORSTART_VAL__1) && (ST  >= __FN_FOREND_VAL__1) ) ; ST  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 78;
                // The XOR runs over unescaped bytes. For payload 8C 00 00 00 05 the checksum is
                // 0x8C ^ 0x05 = 0x89.
                CHECKSUM = (ushort) ( (CHECKSUM ^ Byte( STR , (int)( ST ) )) ) ; 
                __context__.SourceCodeLine = 79;
                // Bytes 2, 3, 6, 21 and 27 clash with framing bytes such as STX (2), ETX (3) and
                // ESC (27). Each one is sent as ESC followed by the byte plus 128, so 0x02 becomes
                // 1B 82.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( STR , (int)( ST ) ) == 2 ) || Functions.BoolToInt ( Byte( STR , (int)( ST ) ) == 3 ) || Functions.BoolToInt ( Byte( STR , (int)( ST ) ) == 6 ) || Functions.BoolToInt ( Byte( STR , (int)( ST ) ) == 21 ) || Functions.BoolToInt ( Byte( STR , (int)( ST ) ) == 27 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 81;
                    MakeString ( SENDSTRING , "{0}\u001B{1}", SENDSTRING , Functions.Chr ( (int) ( (Byte( STR , (int)( ST ) ) + 128) ) ) ) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 85;
                    MakeString ( SENDSTRING , "{0}{1}", SENDSTRING , Functions.Chr (  (int) ( Byte( STR , (int)( ST ) ) ) ) ) ; 
                    }
                
                __context__.SourceCodeLine = 76;
                } 
            
            __context__.SourceCodeLine = 88;
            // The checksum gets the same escaping. Preset 143 (0x8F) gives 0x8C ^ 0x8F = 0x03, so
            // the frame ends 1B 83 03.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CHECKSUM == 2 ) || Functions.BoolToInt ( CHECKSUM == 3 ) || Functions.BoolToInt ( CHECKSUM == 6 ) || Functions.BoolToInt ( CHECKSUM == 21 ) || Functions.BoolToInt ( CHECKSUM == 27 ))  ) ) 
                { 
                __context__.SourceCodeLine = 90;
                MakeString ( TX__DOLLAR__ , "\u0002{0}\u001B{1}\u0003", SENDSTRING , Functions.Chr (  (int) ( (CHECKSUM + 128) ) ) ) ; 
                }
            
            else 
                { 
                __context__.SourceCodeLine = 94;
                // Example: preset 5 sends 02 8C 00 00 00 05 89 03, and preset 2 sends 02 8C 00 00
                // 00 1B 82 8E 03.
                MakeString ( TX__DOLLAR__ , "\u0002{0}{1}\u0003", SENDSTRING , Functions.Chr (  (int) ( CHECKSUM ) ) ) ; 
                }
            
            
            }
            
        /// <summary>
        /// Encodes INT as SIZE bytes, big-endian, zero-padded on the left. Values up to 255 use one
        /// data byte and larger values use two.
        /// </summary>
        private CrestronString ITOSTRING (  SplusExecutionContext __context__, ushort INT , ushort SIZE )
        {
            ushort TEMP = 0;
            
            
            __context__.SourceCodeLine = 101;
            RETURNSTRING  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 102;
            // Example with SIZE 4: INT 5 pads three zero bytes, then 0x05, giving 00 00 00 05.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INT <= 255 ))  ) ) 
                {
                __context__.SourceCodeLine = 104;
                ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                // SIZE must be at least 1 here; with SIZE 0 the unsigned subtraction wraps and the
                // loop would pad far past the 4-character buffer.
                ushort __FN_FOREND_VAL__1 = (ushort)( (SIZE - 1) ) ; 
                int __FN_FORSTEP_VAL__1 = (int)1; 
                for ( TEMP  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (TEMP  >= __FN_FORSTART_VAL__1) && (TEMP  <= __FN_FOREND_VAL__1) ) : ( (TEMP  <= __FN_FORSTART_VAL__1) && (TEMP  >= __FN_FOREND_VAL__1) ) ; TEMP  += (ushort)__FN_FORSTEP_VAL__1) 
                    { 
                    __context__.SourceCodeLine = 106;
                    RETURNSTRING .UpdateValue ( RETURNSTRING + "\0") ; 
                    __context__.SourceCodeLine = 104;
                    } 
                
                __context__.SourceCodeLine = 108;
                RETURNSTRING  .UpdateValue ( RETURNSTRING + Functions.Chr (  (int) ( INT ) )  ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 112;
                ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                // Two data bytes follow, so only SIZE minus 2 zero bytes of padding are added.
                ushort __FN_FOREND_VAL__1 = (ushort)( (SIZE - 2) ) ; 
                int __FN_FORSTEP_VAL__1 = (int)1; 
                for ( TEMP  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (TEMP  >= __FN_FORSTART_VAL__1) && (TEMP  <= __FN_FOREND_VAL__1) ) : ( (TEMP  <= __FN_FORSTART_VAL__1) && (TEMP  >= __FN_FOREND_VAL__1) ) ; TEMP  += (ushort)__FN_FORSTEP_VAL__1) 
                    { 
                    __context__.SourceCodeLine = 114;
                    RETURNSTRING .UpdateValue ( RETURNSTRING + "\0") ; 
                    __context__.SourceCodeLine = 112;
                    } 
                
                __context__.SourceCodeLine = 116;
                // Example: 300 is 0x012C, so with SIZE 4 the result is 00 00 01 2C.
                RETURNSTRING  .UpdateValue ( RETURNSTRING + Functions.Chr (  (int) ( Functions.High( (ushort)( INT ) ) ) ) + Functions.Chr (  (int) ( Functions.Low( (ushort)( INT ) ) ) )  ) ; 
                }
            
            __context__.SourceCodeLine = 118;
            // Returns the shared RETURNSTRING field, so the next ITOSTRING call overwrites the
            // same value.
            return ( RETURNSTRING ) ; 
            
            }
            
        /// <summary>
        /// Push on the preset-0 input sends payload 8C 00 00 00 00, whose checksum is 0x8C.
        /// </summary>
        object RECALLPRESET__DOLLAR___0_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
                __context__.SourceCodeLine = 126;
                MakeString ( COMMAND , "\u008C{0}", ITOSTRING (  __context__ , (ushort)( 0 ), (ushort)( 4 ) ) ) ; 
                __context__.SourceCodeLine = 127;
                SEND (  __context__ , COMMAND) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
    /// <summary>
    /// One handler serves all 255 array inputs; the pushed element's position selects the preset.
    /// </summary>
    object RECALLPRESET__DOLLAR___OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            __context__.SourceCodeLine = 132;
            // GetLastModifiedArrayIndex yields the 1-based array position, so positions 1 to 255
            // map straight to preset numbers 1 to 255.
            X = (ushort) ( Functions.GetLastModifiedArrayIndex( __eInfo__ ) ) ; 
            __context__.SourceCodeLine = 134;
            // Preset numbers here are at most 255, so ITOSTRING's one-byte branch builds them.
            MakeString ( COMMAND , "\u008C{0}", ITOSTRING (  __context__ , (ushort)( X ), (ushort)( 4 ) ) ) ; 
            __context__.SourceCodeLine = 135;
            SEND (  __context__ , COMMAND) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __eInfo__ ); }
        return this;
        
    }
    
public override void LogosSplusInitialize()
{
    // The strings must exist before any handler runs, which is why they are created here, before
    // the push handlers are registered.
    _SplusNVRAM = new SplusNVRAM( this );
    
    RETURNSTRING  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4, this );
    // COMMAND holds 5 bytes per push, and SENDSTRING allows for escaping, at most doubling them to
    // 10 bytes.
    COMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 80, this );
    SENDSTRING  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
    
    RECALLPRESET__DOLLAR___0 = new DigitalInput( RECALLPRESET__DOLLAR___0__DigitalInput__, this );
    m_DigitalInputList.Add( RECALLPRESET__DOLLAR___0__DigitalInput__, RECALLPRESET__DOLLAR___0 );
    
    // InOutArray is indexed from 1 here, hence the i+1 in the loops below.
    RECALLPRESET__DOLLAR__ = new InOutArray<DigitalInput>( 255, this );
    for( uint i = 0; i < 255; i++ )
    {
        // Element i+1 gets signal index 1+i, continuing after preset-0's index 0.
        RECALLPRESET__DOLLAR__[i+1] = new DigitalInput( RECALLPRESET__DOLLAR____DigitalInput__ + i, RECALLPRESET__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( RECALLPRESET__DOLLAR____DigitalInput__ + i, RECALLPRESET__DOLLAR__[i+1] );
    }
    
    TX__DOLLAR__ = new StringOutput( TX__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( TX__DOLLAR____AnalogSerialOutput__, TX__DOLLAR__ );
    
    
    RECALLPRESET__DOLLAR___0.OnDigitalPush.Add( new InputChangeHandlerWrapper( RECALLPRESET__DOLLAR___0_OnPush_0, false ) );
    // Every array element gets the same handler, which tells the elements apart by the last
    // modified index.
    for( uint i = 0; i < 255; i++ )
        RECALLPRESET__DOLLAR__[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( RECALLPRESET__DOLLAR___OnPush_1, false ) );
    
    // SplusNVRAM declares no fields, so no values are kept in nonvolatile memory.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    
    
}

public UserModuleClass_RALRAREX_SOUNDWEB_LONDON_PARAMETER_PRESETS_V5_4 ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}




/// <summary>
/// Returns 1 for null and 0 otherwise, an integer result in place of a bool.
/// </summary>
public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
/// <summary>
/// Wraps CEvent so its bool results come back as 1 or 0.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}
/// <summary>
/// Wraps CMutex the same way, returning 1 or 0 from WaitForMutex.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}
 [SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) { }
    
    
}

SplusNVRAM _SplusNVRAM = null;

}
}
