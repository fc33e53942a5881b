/*
 * Drives one input row of a matrix mixer object across up to 48 outputs over a framed serial link,
 * turning mute presses and gain levels into messages and incoming replies into feedback. Each mute
 * or gain change becomes a state-variable number built from the output index and the current
 * INPUT. That message then goes out on TX through SEND, which escapes bytes, appends an XOR
 * checksum and wraps the result in start and end bytes. Bytes arriving on RX are gathered into
 * messages and handed to PROCESSRXMESSAGE, which either answers a name handshake or unescapes the
 * message with FUNPAD and updates mute and gain feedback. The handshake sets SNODE and
 * SOBJECTIDPADDED, which all later sends and receive matching use, and the XOKSUBSCRIBE flag keeps
 * the subscribe and unsubscribe loops from overlapping.
 */
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_RALRAREX_SOUNDWEB_LONDON_MATRIX_MIXER_V5_4
{
    public class UserModuleClass_RALRAREX_SOUNDWEB_LONDON_MATRIX_MIXER_V5_4 : SplusObject
    {
        static Crestron.SimplSharp.CCriticalSection g_criticalSection = new Crestron.SimplSharp.CCriticalSection();
        
        /// <summary>
        /// Digital input joins: SUBSCRIBE$ is 0 and UNSUBSCRIBE$ is 1, so the 48 OUTPUT_MUTE$
        /// elements take joins 2 through 49.
        /// </summary>
        private const uint SUBSCRIBE__DOLLAR____DigitalInput__ = 0u;
        private const uint UNSUBSCRIBE__DOLLAR____DigitalInput__ = 1u;
        private const uint OUTPUT_MUTE__DOLLAR____DigitalInput__ = 2u;
        /// <summary>
        /// Analog and serial inputs share one numbering: INPUT$ is 0, RX$ is 1, and the 48
        /// OUTPUT_GAIN$ elements take 2 through 49.
        /// </summary>
        private const uint INPUT__DOLLAR____AnalogSerialInput__ = 0u;
        private const uint RX__DOLLAR____AnalogSerialInput__ = 1u;
        private const uint OUTPUT_GAIN__DOLLAR____AnalogSerialInput__ = 2u;
        /// <summary>
        /// Output joins: the 48 mute feedbacks take digital 0 through 47, while TX$ is 0 and the 48
        /// gain feedbacks take 1 through 48 in the shared analog and serial numbering.
        /// </summary>
        private const uint OUTPUT_MUTE_FB__DOLLAR____DigitalOutput__ = 0u;
        private const uint TX__DOLLAR____AnalogSerialOutput__ = 0u;
        private const uint OUTPUT_GAIN_FB__DOLLAR____AnalogSerialOutput__ = 1u;
        /// <summary>
        /// Module parameters are numbered 10 and 11, after the signal joins.
        /// </summary>
        private const uint OBJECTID__DOLLAR____Parameter__ = 10u;
        private const uint IMAXOUTPUT__Parameter__ = 11u;
        
        private DigitalInput SUBSCRIBE__DOLLAR__;
        private DigitalInput UNSUBSCRIBE__DOLLAR__;
        /// <summary>
        /// The array signals are indexed 1 to 48, matching GetLastModifiedArrayIndex in the
        /// handlers.
        /// </summary>
        private InOutArray<DigitalInput> OUTPUT_MUTE__DOLLAR__;
        private AnalogInput INPUT__DOLLAR__;
        private BufferInput RX__DOLLAR__;
        private InOutArray<AnalogInput> OUTPUT_GAIN__DOLLAR__;
        private InOutArray<DigitalOutput> OUTPUT_MUTE_FB__DOLLAR__;
        private StringOutput TX__DOLLAR__;
        private InOutArray<AnalogOutput> OUTPUT_GAIN_FB__DOLLAR__;
        private StringParameter OBJECTID__DOLLAR__;
        private UShortParameter IMAXOUTPUT;
        
        /// <summary>
        /// Loop counter shared by FunctionMain and the subscribe and unsubscribe loops; SEND
        /// declares its own local I, so SEND calls inside those loops leave this counter alone.
        /// </summary>
        private ushort I;
        /// <summary>
        /// Last known gain per output, indexed 1 to 48 with slot 0 unused. The gain handler and the
        /// receive path both write it, and the gain handler compares against it so that an
        /// unchanged level is not resent.
        /// </summary>
        private ushort[] VOLUMEOUTPUT;
        private ushort VOLUME;
        /// <summary>
        /// Selected input row, 1-based; the INPUT$ handler maps 0 to 1, so INPUT - 1 never wraps
        /// below zero.
        /// </summary>
        private ushort INPUT = 1;
        private ushort ITEMPNUM;
        private ushort IMARKER1;
        private CrestronString RETURNSTRING;
        private ushort RETURNI;
        /// <summary>
        /// Set to 1 after a subscribe pass and to 0 after an unsubscribe pass; while it is set,
        /// each mute change sends a second message.
        /// </summary>
        private ushort SUBSCRIBE;
        /// <summary>
        /// Per-output flag, indexed 1 to 48, that the gain handler clears while it builds and sends
        /// a message for that output.
        /// </summary>
        private ushort[] XOKGAIN;
        /// <summary>
        /// Cleared while a subscribe or unsubscribe pass runs; a second pass requested meanwhile
        /// does nothing.
        /// </summary>
        private ushort XOKSUBSCRIBE;
        private CrestronString TEMPSTRING;
        private CrestronString STEMPSEND;
        /// <summary>
        /// Escaped object id that FPAD builds during the name handshake; PROCESSRXMESSAGE uses it
        /// to recognise replies.
        /// </summary>
        private CrestronString SOBJECTIDPADDED;
        /// <summary>
        /// Two characters taken from the handshake text after "Node "; every outgoing message
        /// embeds them after the first byte.
        /// </summary>
        private CrestronString SNODE;
        private ushort STATEVARONOFF;
        private ushort STATEVARGAIN;
        private ushort STATEVARSUB;
        private ushort STATEVARRECEIVE;
        private ushort X;
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_9___Callback;
        private SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Builds one outgoing frame. Each byte of STR1 is XORed into CHECKSUM and copied into
        /// SBODY, with bytes 2, 3, 6, 21 and 27 escaped. The checksum is escaped the same way, and
        /// SBODY plus the checksum is wrapped in byte 2 and byte 3.
        /// </summary>
        private CrestronString SEND( SplusExecutionContext __context__, CrestronString STR1 )
        {
            ushort CHECKSUM = 0;
            ushort I = 0;
            CrestronString SFINAL = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            CrestronString SBODY = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            
            SBODY.UpdateValue( "" );
            ushort LENGTH = (ushort)Functions.Length( STR1 );
            for ( I = 1; I <= LENGTH; I++ )
            {
                ushort CH = Byte( STR1, I );
                // The checksum covers the raw bytes before escaping, so escape pairs never enter
                // it.
                CHECKSUM ^= CH;
                // Escaping writes byte 27 followed by the byte plus 128; for example, byte 3
                // becomes 27, 131. This keeps the frame's own start and end bytes out of the body.
                if ( CH == 2 || CH == 3 || CH == 6 || CH == 21 || CH == 27 )
                {
                    MakeString( SBODY, "{0}\u001B{1}", SBODY, Functions.Chr( CH + 128 ) );
                }
                else
                {
                    MakeString( SBODY, "{0}{1}", SBODY, Functions.Chr( CH ) );
                }
            }
            
            if ( CHECKSUM == 2 || CHECKSUM == 3 || CHECKSUM == 6 || CHECKSUM == 21 || CHECKSUM == 27 )
            {
                // Example: for body "AB" (65, 66) the checksum is 65 XOR 66 = 3, so the frame is
                // 2, 65, 66, 27, 131, 3.
                MakeString( SFINAL, "\u0002{0}\u001B{1}\u0003", SBODY, Functions.Chr( CHECKSUM + 128 ) );
            }
            else
            {
                MakeString( SFINAL, "\u0002{0}{1}\u0003", SBODY, Functions.Chr( CHECKSUM ) );
            }
            return SFINAL;
        }
        
        /// <summary>
        /// Converts a 0–65535 level into a four-byte value of 0, percent, 0, 0, stored in the
        /// shared RETURNSTRING. Callers must use the result before the next call overwrites it.
        /// </summary>
        private CrestronString ITOVOLUMEPERCENT( SplusExecutionContext __context__, ushort INT )
        {
            // The arithmetic is done in int, so INT * 100 cannot overflow. Example: 32768 * 100 /
            // 65535 = 50, and integer division truncates.
            VOLUME = (ushort)( INT * 100 / 65535 );
            RETURNSTRING.UpdateValue( "\0" + Functions.Chr( VOLUME ) + "\0\0" );
            return RETURNSTRING;
        }
        
        /// <summary>
        /// Inverse of ITOVOLUMEPERCENT. Byte 2 is the percent, and bytes 3–4 form a 16-bit fraction
        /// that rounds the percent up when it is above 32767. The result is written to the shared
        /// VOLUME and RETURNI fields.
        /// </summary>
        private ushort VOLUMEPERCENTTOI( SplusExecutionContext __context__, CrestronString STR )
        {
            ushort FRACTION = (ushort)( Byte( STR, 3 ) * 256 + Byte( STR, 4 ) );
            if ( FRACTION > 32767 )
            {
                // Example: bytes 0, 50, 128, 0 give FRACTION 32768, so the result is 51 * 65535 /
                // 100 = 33422. With a fraction of 0 the same percent gives 50 * 65535 / 100 =
                // 32767.
                VOLUME = (ushort)( ( Byte( STR, 2 ) + 1 ) * 65535 / 100 );
            }
            else
            {
                VOLUME = (ushort)( Byte( STR, 2 ) * 65535 / 100 );
            }
            RETURNI = VOLUME;
            return RETURNI;
        }
        
        /// <summary>
        /// Applies the same byte escaping as SEND, without framing or checksum, so the object id
        /// can be compared with escaped bytes in received messages; the result buffer holds 10
        /// characters.
        /// </summary>
        private CrestronString FPAD( SplusExecutionContext __context__, CrestronString FSPAD )
        {
            CrestronString SPADDED = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
            
            SPADDED.UpdateValue( "" );
            ushort LENGTH = (ushort)Functions.Length( FSPAD );
            for ( ushort J = 1; J <= LENGTH; J++ )
            {
                ushort CH = Byte( FSPAD, J );
                if ( CH == 2 || CH == 3 || CH == 6 || CH == 21 || CH == 27 )
                {
                    MakeString( SPADDED, "{0}\u001B{1}", SPADDED, Functions.Chr( CH + 128 ) );
                }
                else
                {
                    MakeString( SPADDED, "{0}{1}", SPADDED, Functions.Chr( CH ) );
                }
            }
            return SPADDED;
        }
        
        /// <summary>
        /// Reverses the SEND escaping. Each byte 27 is dropped and the byte after it has 128
        /// subtracted. Afterwards every leading byte 6 is stripped, so the field offsets used by
        /// PROCESSRXMESSAGE count from the first byte that is not 6.
        /// </summary>
        private CrestronString FUNPAD( SplusExecutionContext __context__, CrestronString STR2 )
        {
            CrestronString SUNPADDED = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            
            SUNPADDED.UpdateValue( "" );
            ushort LENGTH = (ushort)Functions.Length( STR2 );
            for ( ushort J = 1; J <= LENGTH; J++ )
            {
                if ( Byte( STR2, J ) == 27 )
                {
                    // Consumes the escape byte and the byte after it as one pair, which is why J
                    // is advanced an extra step.
                    SUNPADDED.UpdateValue( SUNPADDED + Functions.Chr( Byte( STR2, J + 1 ) - 128 ) );
                    J++;
                }
                else
                {
                    SUNPADDED.UpdateValue( SUNPADDED + Functions.Chr( Byte( STR2, J ) ) );
                }
            }
            
            while ( Byte( SUNPADDED, 1 ) == 6 )
            {
                SUNPADDED.UpdateValue( Functions.Right( SUNPADDED, Functions.Length( SUNPADDED ) - 1 ) );
            }
            return SUNPADDED;
        }
        
        private object OUTPUT_MUTE__DOLLAR___OnPush_0( object __EventInfo__ )
        {
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
                
                // Message state variable is (output - 1) * 128 + (INPUT - 1); for example, output
                // 3 with input 2 gives 257, which is sent as high byte 1 and low byte 1.
                STATEVARONOFF = Functions.GetLastModifiedArrayIndex( __SignalEventArg__ );
                STATEVARONOFF = (ushort)( ( STATEVARONOFF - 1 ) * 128 + ( INPUT - 1 ) );
                // Layout: a leading command byte, SNODE, byte 3, the object id, the two
                // state-variable bytes and four value bytes. A push sends value 0, 0, 0, 1.
                MakeString( STEMPSEND, "\u0088{0}\u0003{1}{2}{3}\0\0\0\u0001", SNODE, OBJECTID__DOLLAR__, Functions.Chr( Functions.High( STATEVARONOFF ) ), Functions.Chr( Functions.Low( STATEVARONOFF ) ) );
                TX__DOLLAR__.UpdateValue( SEND( __context__, STEMPSEND ) + "" );
                
                // While subscribed, the push also sends the same per-output message that the
                // subscribe loop sends for this state variable.
                if ( Functions.TestForTrue( SUBSCRIBE ) )
                {
                    MakeString( STEMPSEND, "\u0089{0}\u0003{1}{2}{3}\0\0\0\0", SNODE, OBJECTID__DOLLAR__, Functions.Chr( Functions.High( STATEVARONOFF ) ), Functions.Chr( Functions.Low( STATEVARONOFF ) ) );
                    TX__DOLLAR__.UpdateValue( SEND( __context__, STEMPSEND ) + "" );
                    // Yields to the logic engine after the second TX update in this handler.
                    Functions.ProcessLogic();
                }
            }
            catch ( System.Exception e )
            {
                ObjectCatchHandler( e );
            }
            finally
            {
                ObjectFinallyHandler( __SignalEventArg__ );
            }
            return this;
        }
        
        /// <summary>
        /// Mirrors the push handler, but the first message carries value 0, 0, 0, 0.
        /// </summary>
        private object OUTPUT_MUTE__DOLLAR___OnRelease_1( object __EventInfo__ )
        {
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
                
                STATEVARONOFF = Functions.GetLastModifiedArrayIndex( __SignalEventArg__ );
                STATEVARONOFF = (ushort)( ( STATEVARONOFF - 1 ) * 128 + ( INPUT - 1 ) );
                MakeString( STEMPSEND, "\u0088{0}\u0003{1}{2}{3}\0\0\0\0", SNODE, OBJECTID__DOLLAR__, Functions.Chr( Functions.High( STATEVARONOFF ) ), Functions.Chr( Functions.Low( STATEVARONOFF ) ) );
                TX__DOLLAR__.UpdateValue( SEND( __context__, STEMPSEND ) + "" );
                
                if ( Functions.TestForTrue( SUBSCRIBE ) )
                {
                    MakeString( STEMPSEND, "\u0089{0}\u0003{1}{2}{3}\0\0\0\0", SNODE, OBJECTID__DOLLAR__, Functions.Chr( Functions.High( STATEVARONOFF ) ), Functions.Chr( Functions.Low( STATEVARONOFF ) ) );
                    TX__DOLLAR__.UpdateValue( SEND( __context__, STEMPSEND ) + "" );
                    Functions.ProcessLogic();
                }
            }
            catch ( System.Exception e )
            {
                ObjectCatchHandler( e );
            }
            finally
            {
                ObjectFinallyHandler( __SignalEventArg__ );
            }
            return this;
        }
        
        private object OUTPUT_GAIN__DOLLAR___OnChange_2( object __EventInfo__ )
        {
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
                
                // X is a field, so it holds the index of the output being handled; the indexing
                // below assumes 1 to 48.
                X = Functions.GetLastModifiedArrayIndex( __SignalEventArg__ );
                // Skips levels equal to the stored value, so a level that feedback has just
                // written is not echoed back to the device.
                if ( VOLUMEOUTPUT[X] != OUTPUT_GAIN__DOLLAR__[X].UshortValue )
                {
                    if ( Functions.TestForTrue( XOKGAIN[X] ) )
                    {
                        XOKGAIN[X] = 0;
                        // Gain state variables are offset by 16384 from the mute ones; output 3
                        // with input 2 gives 16384 + 257 = 16641, which is sent as high byte 65
                        // and low byte 1.
                        STATEVARGAIN = (ushort)( 16384 + ( ( X - 1 ) * 128 + ( INPUT - 1 ) ) );
                        
                        VOLUMEOUTPUT[X] = OUTPUT_GAIN__DOLLAR__[X].UshortValue;
                        // Feedback follows the requested level at once rather than waiting for the
                        // device's reply.
                        OUTPUT_GAIN_FB__DOLLAR__[X].Value = OUTPUT_GAIN__DOLLAR__[X].UshortValue;
                        
                        // The level leaves as a whole percent from ITOVOLUMEPERCENT, so levels
                        // within the same percent produce the same four value bytes.
                        MakeString( STEMPSEND, "\u008D{0}\u0003{1}{2}{3}{4}", SNODE, OBJECTID__DOLLAR__, Functions.Chr( Functions.High( STATEVARGAIN ) ), Functions.Chr( Functions.Low( STATEVARGAIN ) ), ITOVOLUMEPERCENT( __context__, OUTPUT_GAIN__DOLLAR__[X].UshortValue ) );
                        TX__DOLLAR__.UpdateValue( SEND( __context__, STEMPSEND ) + "" );
                        XOKGAIN[X] = 1;
                    }
                }
            }
            catch ( System.Exception e )
            {
                ObjectCatchHandler( e );
            }
            finally
            {
                ObjectFinallyHandler( __SignalEventArg__ );
            }
            return this;
        }
        
        private object SUBSCRIBE__DOLLAR___OnPush_3( object __EventInfo__ )
        {
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
                
                // Starts the subscribe pass after a 20-unit wait, which in S+ is hundredths of a
                // second, so about 0.2 s, instead of running it inside the push event.
                CreateWait( "__SPLS_TMPVAR__WAITLABEL_9__", 20, __SPLS_TMPVAR__WAITLABEL_9___Callback );
            }
            catch ( System.Exception e )
            {
                ObjectCatchHandler( e );
            }
            finally
            {
                ObjectFinallyHandler( __SignalEventArg__ );
            }
            return this;
        }
        
        public void __SPLS_TMPVAR__WAITLABEL_9___CallbackFn( object stateInfo )
        {
            try
            {
                Crestron.Logos.SplusObjects.Wait __LocalWait__ = (Crestron.Logos.SplusObjects.Wait)stateInfo;
                SplusExecutionContext __context__ = SplusThreadStartCode( __LocalWait__ );
                __LocalWait__.RemoveFromList();
                
                // Runs only when no other subscribe or unsubscribe pass is active; XOKSUBSCRIBE is
                // restored to 1 at the end.
                if ( Functions.TestForTrue( XOKSUBSCRIBE ) )
                {
                    XOKSUBSCRIBE = 0;
                    STATEVARSUB = (ushort)( INPUT - 1 );
                    ushort MAXOUTPUT = IMAXOUTPUT.Value;
                    // Walks outputs 1 to IMAXOUTPUT and sends two messages per output: one for the
                    // mute state variable and one for the gain state variable. If IMAXOUTPUT is 0
                    // the loop is skipped, but SUBSCRIBE is still set.
                    for ( I = 1; I <= MAXOUTPUT; I++ )
                    {
                        STATEVARSUB = (ushort)( INPUT - 1 + ( I - 1 ) * 128 );
                        MakeString( STEMPSEND, "\u0089{0}\u0003{1}{2}{3}\0\0\0\0", SNODE, OBJECTID__DOLLAR__, Functions.Chr( Functions.High( STATEVARSUB ) ), Functions.Chr( Functions.Low( STATEVARSUB ) ) );
                        TX__DOLLAR__.UpdateValue( SEND( __context__, STEMPSEND ) + "" );
                        Functions.ProcessLogic();
                        
                        STATEVARSUB += 16384;
                        MakeString( STEMPSEND, "\u008E{0}\u0003{1}{2}{3}\0\0\0\0", SNODE, OBJECTID__DOLLAR__, Functions.Chr( Functions.High( STATEVARSUB ) ), Functions.Chr( Functions.Low( STATEVARSUB ) ) );
                        TX__DOLLAR__.UpdateValue( SEND( __context__, STEMPSEND ) + "" );
                        Functions.ProcessLogic();
                        // Waits 5 hundredths of a second between outputs, so 48 outputs take about
                        // 2.4 s in delays alone.
                        Functions.Delay( 5 );
                    }
                    SUBSCRIBE = 1;
                    XOKSUBSCRIBE = 1;
                }
            }
            catch ( System.Exception e )
            {
                ObjectCatchHandler( e );
            }
            finally
            {
                ObjectFinallyHandler();
            }
        }
        
        /// <summary>
        /// Same walk as the subscribe pass, but it runs directly in the push event, uses different
        /// leading bytes and clears SUBSCRIBE.
        /// </summary>
        private object UNSUBSCRIBE__DOLLAR___OnPush_4( object __EventInfo__ )
        {
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
                
                if ( Functions.TestForTrue( XOKSUBSCRIBE ) )
                {
                    XOKSUBSCRIBE = 0;
                    STATEVARSUB = (ushort)( INPUT - 1 );
                    ushort MAXOUTPUT = IMAXOUTPUT.Value;
                    for ( I = 1; I <= MAXOUTPUT; I++ )
                    {
                        STATEVARSUB = (ushort)( INPUT - 1 + ( I - 1 ) * 128 );
                        MakeString( STEMPSEND, "\u008A{0}\u0003{1}{2}{3}\0\0\0\0", SNODE, OBJECTID__DOLLAR__, Functions.Chr( Functions.High( STATEVARSUB ) ), Functions.Chr( Functions.Low( STATEVARSUB ) ) );
                        TX__DOLLAR__.UpdateValue( SEND( __context__, STEMPSEND ) + "" );
                        Functions.ProcessLogic();
                        
                        STATEVARSUB += 16384;
                        MakeString( STEMPSEND, "\u008F{0}\u0003{1}{2}{3}\0\0\0\0", SNODE, OBJECTID__DOLLAR__, Functions.Chr( Functions.High( STATEVARSUB ) ), Functions.Chr( Functions.Low( STATEVARSUB ) ) );
                        TX__DOLLAR__.UpdateValue( SEND( __context__, STEMPSEND ) + "" );
                        Functions.ProcessLogic();
                        Functions.Delay( 5 );
                    }
                    SUBSCRIBE = 0;
                    XOKSUBSCRIBE = 1;
                }
            }
            catch ( System.Exception e )
            {
                ObjectCatchHandler( e );
            }
            finally
            {
                ObjectFinallyHandler( __SignalEventArg__ );
            }
            return this;
        }
        
        private object INPUT__DOLLAR___OnChange_5( object __EventInfo__ )
        {
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
                
                // An input of 0 is treated as 1 so that the INPUT - 1 arithmetic stays at zero or
                // above.
                if ( INPUT__DOLLAR__.UshortValue > 0 )
                {
                    INPUT = INPUT__DOLLAR__.UshortValue;
                }
                else
                {
                    INPUT = 1;
                }
            }
            catch ( System.Exception e )
            {
                ObjectCatchHandler( e );
            }
            finally
            {
                ObjectFinallyHandler( __SignalEventArg__ );
            }
            return this;
        }
        
        /// <summary>
        /// Handles one gathered message. Text containing "Send Name" starts a handshake that stores
        /// SNODE and SOBJECTIDPADDED and sends a reply. Other messages are checked for a matching
        /// object id, unescaped, and turned into mute or gain feedback for the current input only.
        /// </summary>
        private void PROCESSRXMESSAGE( SplusExecutionContext __context__, CrestronString PARAMDATA )
        {
            if ( Functions.Find( "Send Name", PARAMDATA ) > 0 )
            {
                // Atoi returns the first run of digits in the text, and that number is echoed back
                // in the reply.
                ITEMPNUM = Functions.Atoi( PARAMDATA );
                // Points just past "Node "; the next two characters become SNODE.
                IMARKER1 = (ushort)( Functions.Find( "Node ", PARAMDATA ) + 5 );
                SNODE.UpdateValue( Functions.Mid( PARAMDATA, IMARKER1, 2 ) );
                SOBJECTIDPADDED.UpdateValue( FPAD( __context__, OBJECTID__DOLLAR__ ) );
                // The reply is unframed text ending in five byte-3 characters, the same terminator
                // the RX handler gathers on.
                MakeString( TX__DOLLAR__, "Send Name{0:d} = {1}\u0003\u0003\u0003\u0003\u0003", (short)ITEMPNUM, SOBJECTIDPADDED );
            }
            else if ( Functions.Mid( PARAMDATA, 7, 3 ) == "\0\0\0" || Functions.Mid( PARAMDATA, 7, Functions.Length( SOBJECTIDPADDED ) ) == SOBJECTIDPADDED )
            {
                // Reached when bytes 7–9 are all zero, or when the bytes from position 7 equal the
                // escaped object id. Unescaping then shifts later fields, so the offsets below
                // apply to the unescaped text.
                PARAMDATA.UpdateValue( FUNPAD( __context__, PARAMDATA ) );
                // The state variable is read big-endian from bytes 9–10.
                STATEVARRECEIVE = (ushort)( Byte( PARAMDATA, 9 ) * 256 + Byte( PARAMDATA, 10 ) );
                // State variable modulo 128 gives the input row; messages for other inputs are
                // ignored.
                if ( Mod( STATEVARRECEIVE, 128 ) == INPUT - 1 )
                {
                    if ( STATEVARRECEIVE < 16384 )
                    {
                        // Example: state variable 257 gives 257 / 128 + 1 = output 3; outputs
                        // above 48 are dropped because the feedback arrays have 48 elements.
                        ushort OUTPUTINDEX = (ushort)( STATEVARRECEIVE / 128 + 1 );
                        if ( OUTPUTINDEX <= 48 )
                        {
                            // Any nonzero byte 14, the last value byte, sets mute feedback on.
                            if ( Functions.TestForTrue( Byte( PARAMDATA, 14 ) ) )
                            {
                                OUTPUT_MUTE_FB__DOLLAR__[OUTPUTINDEX].Value = 1;
                            }
                            else
                            {
                                OUTPUT_MUTE_FB__DOLLAR__[OUTPUTINDEX].Value = 0;
                            }
                        }
                    }
                    else
                    {
                        // Example: 16641 gives (16641 - 16384) / 128 + 1 = 2 + 1 = output 3.
                        STATEVARRECEIVE = (ushort)( ( STATEVARRECEIVE - 16384 ) / 128 + 1 );
                        if ( STATEVARRECEIVE >= 1 && STATEVARRECEIVE <= 48 )
                        {
                            // Bytes 11–14 are the four value bytes that VOLUMEPERCENTTOI decodes.
                            // Storing the result in VOLUMEOUTPUT makes the gain handler skip
                            // resending that level.
                            VOLUMEOUTPUT[STATEVARRECEIVE] = VOLUMEPERCENTTOI( __context__, Functions.Mid( PARAMDATA, 11, 4 ) );
                            OUTPUT_GAIN_FB__DOLLAR__[STATEVARRECEIVE].Value = VOLUMEOUTPUT[STATEVARRECEIVE];
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Loops for as long as the handler lives, taking one message from the RX buffer per pass
        /// and handing it to PROCESSRXMESSAGE.
        /// </summary>
        private object RX__DOLLAR___OnChange_6( object __EventInfo__ )
        {
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
                
                while ( true )
                {
                    try
                    {
                        TEMPSTRING.UpdateValue( "" );
                        // Gather waits until five byte-3 characters arrive, then returns the text
                        // up to and including them.
                        TEMPSTRING.UpdateValue( Functions.Gather( "\u0003\u0003\u0003\u0003\u0003", RX__DOLLAR__ ) );
                        // Cutting 4 characters leaves the message with a single trailing byte 3.
                        TEMPSTRING.UpdateValue( Functions.Left( TEMPSTRING, Functions.Length( TEMPSTRING ) - 4 ) );
                        PROCESSRXMESSAGE( __context__, TEMPSTRING );
                    }
                    catch ( System.Exception __splusException__ )
                    {
                        SimplPlusException __se__ = new SimplPlusException( __splusException__, this );
                        // Errors are reported per message, so one bad message does not end the
                        // receive loop.
                        GenerateUserNotice( "RALRAREX SoundWeb London Matrix Mixer Error: {0}", Functions.GetExceptionMessage( __se__ ) );
                    }
                }
            }
            catch ( System.Exception e )
            {
                ObjectCatchHandler( e );
            }
            finally
            {
                ObjectFinallyHandler( __SignalEventArg__ );
            }
            return this;
        }
        
        /// <summary>
        /// Startup marks every output's gain path and the subscribe path as free and starts
        /// unsubscribed.
        /// </summary>
        public override object FunctionMain( object __obj__ )
        {
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                SUBSCRIBE = 0;
                for ( I = 1; I <= 48; I++ )
                {
                    XOKGAIN[I] = 1;
                }
                XOKSUBSCRIBE = 1;
            }
            catch ( System.Exception e )
            {
                ObjectCatchHandler( e );
            }
            finally
            {
                ObjectFinallyHandler();
            }
            return __obj__;
        }
        
        public override void LogosSplusInitialize()
        {
            _SplusNVRAM = new SplusNVRAM( this );
            // Sized 49 so that outputs can be indexed 1 to 48 directly.
            VOLUMEOUTPUT = new ushort[49];
            XOKGAIN = new ushort[49];
            // Holds exactly the four value bytes that ITOVOLUMEPERCENT builds.
            RETURNSTRING = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4, this );
            // TEMPSTRING holds up to 40 characters for one gathered message.
            TEMPSTRING = new CrestronString( CrestronStringEncoding.eEncodingASCII, 40, this );
            STEMPSEND = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            SOBJECTIDPADDED = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
            SNODE = new CrestronString( CrestronStringEncoding.eEncodingASCII, 6, this );
            
            SUBSCRIBE__DOLLAR__ = new DigitalInput( SUBSCRIBE__DOLLAR____DigitalInput__, this );
            m_DigitalInputList.Add( SUBSCRIBE__DOLLAR____DigitalInput__, SUBSCRIBE__DOLLAR__ );
            
            UNSUBSCRIBE__DOLLAR__ = new DigitalInput( UNSUBSCRIBE__DOLLAR____DigitalInput__, this );
            m_DigitalInputList.Add( UNSUBSCRIBE__DOLLAR____DigitalInput__, UNSUBSCRIBE__DOLLAR__ );
            
            OUTPUT_MUTE__DOLLAR__ = new InOutArray<DigitalInput>( 48, this );
            for ( uint i = 0; i < 48; i++ )
            {
                OUTPUT_MUTE__DOLLAR__[i + 1] = new DigitalInput( OUTPUT_MUTE__DOLLAR____DigitalInput__ + i, OUTPUT_MUTE__DOLLAR____DigitalInput__, this );
                m_DigitalInputList.Add( OUTPUT_MUTE__DOLLAR____DigitalInput__ + i, OUTPUT_MUTE__DOLLAR__[i + 1] );
            }
            
            OUTPUT_MUTE_FB__DOLLAR__ = new InOutArray<DigitalOutput>( 48, this );
            for ( uint i = 0; i < 48; i++ )
            {
                OUTPUT_MUTE_FB__DOLLAR__[i + 1] = new DigitalOutput( OUTPUT_MUTE_FB__DOLLAR____DigitalOutput__ + i, this );
                m_DigitalOutputList.Add( OUTPUT_MUTE_FB__DOLLAR____DigitalOutput__ + i, OUTPUT_MUTE_FB__DOLLAR__[i + 1] );
            }
            
            INPUT__DOLLAR__ = new AnalogInput( INPUT__DOLLAR____AnalogSerialInput__, this );
            m_AnalogInputList.Add( INPUT__DOLLAR____AnalogSerialInput__, INPUT__DOLLAR__ );
            
            OUTPUT_GAIN__DOLLAR__ = new InOutArray<AnalogInput>( 48, this );
            for ( uint i = 0; i < 48; i++ )
            {
                OUTPUT_GAIN__DOLLAR__[i + 1] = new AnalogInput( OUTPUT_GAIN__DOLLAR____AnalogSerialInput__ + i, OUTPUT_GAIN__DOLLAR____AnalogSerialInput__, this );
                m_AnalogInputList.Add( OUTPUT_GAIN__DOLLAR____AnalogSerialInput__ + i, OUTPUT_GAIN__DOLLAR__[i + 1] );
            }
            
            OUTPUT_GAIN_FB__DOLLAR__ = new InOutArray<AnalogOutput>( 48, this );
            for ( uint i = 0; i < 48; i++ )
            {
                OUTPUT_GAIN_FB__DOLLAR__[i + 1] = new AnalogOutput( OUTPUT_GAIN_FB__DOLLAR____AnalogSerialOutput__ + i, this );
                m_AnalogOutputList.Add( OUTPUT_GAIN_FB__DOLLAR____AnalogSerialOutput__ + i, OUTPUT_GAIN_FB__DOLLAR__[i + 1] );
            }
            
            TX__DOLLAR__ = new StringOutput( TX__DOLLAR____AnalogSerialOutput__, this );
            m_StringOutputList.Add( TX__DOLLAR____AnalogSerialOutput__, TX__DOLLAR__ );
            
            // RX buffers up to 4000 characters between gathers.
            RX__DOLLAR__ = new BufferInput( RX__DOLLAR____AnalogSerialInput__, 4000, this );
            m_StringInputList.Add( RX__DOLLAR____AnalogSerialInput__, RX__DOLLAR__ );
            
            IMAXOUTPUT = new UShortParameter( IMAXOUTPUT__Parameter__, this );
            m_ParameterList.Add( IMAXOUTPUT__Parameter__, IMAXOUTPUT );
            
            OBJECTID__DOLLAR__ = new StringParameter( OBJECTID__DOLLAR____Parameter__, this );
            m_ParameterList.Add( OBJECTID__DOLLAR____Parameter__, OBJECTID__DOLLAR__ );
            
            // Binds the delayed subscribe pass that the SUBSCRIBE$ push schedules.
            __SPLS_TMPVAR__WAITLABEL_9___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_9___CallbackFn );
            
            // All 48 elements share one handler each, and the handlers recover the element through
            // GetLastModifiedArrayIndex.
            for ( uint i = 0; i < 48; i++ )
                OUTPUT_MUTE__DOLLAR__[i + 1].OnDigitalPush.Add( new InputChangeHandlerWrapper( OUTPUT_MUTE__DOLLAR___OnPush_0, false ) );
            
            for ( uint i = 0; i < 48; i++ )
                OUTPUT_MUTE__DOLLAR__[i + 1].OnDigitalRelease.Add( new InputChangeHandlerWrapper( OUTPUT_MUTE__DOLLAR___OnRelease_1, false ) );
            
            for ( uint i = 0; i < 48; i++ )
                OUTPUT_GAIN__DOLLAR__[i + 1].OnAnalogChange.Add( new InputChangeHandlerWrapper( OUTPUT_GAIN__DOLLAR___OnChange_2, false ) );
            
            SUBSCRIBE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( SUBSCRIBE__DOLLAR___OnPush_3, false ) );
            UNSUBSCRIBE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( UNSUBSCRIBE__DOLLAR___OnPush_4, false ) );
            INPUT__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( INPUT__DOLLAR___OnChange_5, false ) );
            RX__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( RX__DOLLAR___OnChange_6, true ) );
            
            // The NVRAM structure declares no fields, so nothing is kept across restarts.
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            NVRAM = _SplusNVRAM;
        }
        
        public override void LogosSimplSharpInitialize()
        {
        }
        
        /// <summary>
        /// All signals and state are set up in LogosSplusInitialize rather than in the constructor.
        /// </summary>
        public UserModuleClass_RALRAREX_SOUNDWEB_LONDON_MATRIX_MIXER_V5_4( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) { }
        
        /// <summary>
        /// Wraps the event's bool results as 1 or 0 for S+ style callers.
        /// </summary>
        public class __CEvent__ : Crestron.SimplSharp.CEvent
        {
            public void Close()
            {
                base.Close();
            }
            
            public int Reset()
            {
                return (base.Reset()) ? 1 : 0;
            }
            
            public int Set()
            {
                return (base.Set()) ? 1 : 0;
            }
            
            public int Wait( int timeOutInMs )
            {
                return (base.Wait( timeOutInMs )) ? 1 : 0;
            }
        }
        
        /// <summary>
        /// Wraps the mutex's wait result as 1 or 0 for S+ style callers.
        /// </summary>
        public class __CMutex__ : Crestron.SimplSharp.CMutex
        {
            public void Close()
            {
                base.Close();
            }
            
            public void ReleaseMutex()
            {
                base.ReleaseMutex();
            }
            
            public int WaitForMutex()
            {
                return base.WaitForMutex() ? 1 : 0;
            }
        }
        
        /// <summary>
        /// Returns 1 for a null reference and 0 otherwise.
        /// </summary>
        public int IsNull( object obj )
        {
            return (obj == null) ? 1 : 0;
        }
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : Crestron.Logos.SplusObjects.SplusStructureBase
        {
        
            public SplusNVRAM( Crestron.Logos.SplusObjects.SplusObject __caller__ ) : base( __caller__ ) { }
        }
        
    }
}
