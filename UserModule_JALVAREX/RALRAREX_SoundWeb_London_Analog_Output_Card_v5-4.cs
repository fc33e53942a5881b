/*
 * Translates control signals for four channels into binary frames on TX, and decodes frames
 * arriving on RX into feedback outputs. Each channel has three analog settings, a meter and a mute
 * word. Every handler fills a fixed byte template with the node learned from RX, the card
 * parameter and a state-variable number, then SEND frames it with a leading byte 2, escapes, an
 * XOR checksum and a trailing byte 3. Incoming text is cut at five 3-bytes, unescaped by FUNPAD
 * and routed by PROCESSRXMESSAGE, which also answers Send Name requests. SUBSCRIBE and XSUBSCRIBE,
 * first set in FunctionMain, gate the subscription bursts and each handler's follow-up frame.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_JALVAREX
{
    public class UserModuleClass_JALVAREX : SplusObject
    {
        /// <summary>
        /// Because this field is static, one critical section object is shared by every instance of
        /// the module in the program, not one per instance.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Digital input slots 0 to 14. The three subscription controls come first, then three mute
        /// controls per channel in on, off, toggle order, so channel n's mute-on sits at slot 3n
        /// (3, 6, 9, 12). Each constant is both the DigitalInput constructor argument and the list
        /// key in LogosSplusInitialize, so slots must stay unique.
        /// </summary>
        private const uint SUBSCRIBE__DOLLAR____DigitalInput__ = 0u;
        private const uint UNSUBSCRIBE__DOLLAR____DigitalInput__ = 1u;
        private const uint METER_SUBSCRIBE__DOLLAR____DigitalInput__ = 2u;
        private const uint CHANNEL_1_MUTEON__DOLLAR____DigitalInput__ = 3u;
        private const uint CHANNEL_1_MUTEOFF__DOLLAR____DigitalInput__ = 4u;
        private const uint CHANNEL_1_MUTETOGGLE__DOLLAR____DigitalInput__ = 5u;
        private const uint CHANNEL_2_MUTEON__DOLLAR____DigitalInput__ = 6u;
        private const uint CHANNEL_2_MUTEOFF__DOLLAR____DigitalInput__ = 7u;
        private const uint CHANNEL_2_MUTETOGGLE__DOLLAR____DigitalInput__ = 8u;
        private const uint CHANNEL_3_MUTEON__DOLLAR____DigitalInput__ = 9u;
        private const uint CHANNEL_3_MUTEOFF__DOLLAR____DigitalInput__ = 10u;
        private const uint CHANNEL_3_MUTETOGGLE__DOLLAR____DigitalInput__ = 11u;
        private const uint CHANNEL_4_MUTEON__DOLLAR____DigitalInput__ = 12u;
        private const uint CHANNEL_4_MUTEOFF__DOLLAR____DigitalInput__ = 13u;
        private const uint CHANNEL_4_MUTETOGGLE__DOLLAR____DigitalInput__ = 14u;
        /// <summary>
        /// Analog input slots 0 to 11 come in threes per channel (reference, attack, release), so
        /// channel n's reference sits at 3(n-1). The RX buffer input at 12 continues this same
        /// counter because analog and serial inputs are numbered together here, so any added analog
        /// input would need a slot other than 12.
        /// </summary>
        private const uint CHANNEL_1_REFERENCE__DOLLAR____AnalogSerialInput__ = 0u;
        private const uint CHANNEL_1_ATTACK__DOLLAR____AnalogSerialInput__ = 1u;
        private const uint CHANNEL_1_RELEASE__DOLLAR____AnalogSerialInput__ = 2u;
        private const uint CHANNEL_2_REFERENCE__DOLLAR____AnalogSerialInput__ = 3u;
        private const uint CHANNEL_2_ATTACK__DOLLAR____AnalogSerialInput__ = 4u;
        private const uint CHANNEL_2_RELEASE__DOLLAR____AnalogSerialInput__ = 5u;
        private const uint CHANNEL_3_REFERENCE__DOLLAR____AnalogSerialInput__ = 6u;
        private const uint CHANNEL_3_ATTACK__DOLLAR____AnalogSerialInput__ = 7u;
        private const uint CHANNEL_3_RELEASE__DOLLAR____AnalogSerialInput__ = 8u;
        private const uint CHANNEL_4_REFERENCE__DOLLAR____AnalogSerialInput__ = 9u;
        private const uint CHANNEL_4_ATTACK__DOLLAR____AnalogSerialInput__ = 10u;
        private const uint CHANNEL_4_RELEASE__DOLLAR____AnalogSerialInput__ = 11u;
        private const uint RX__DOLLAR____AnalogSerialInput__ = 12u;
        /// <summary>
        /// Mute feedback outputs 0 to 3, one per channel. They are set only from received frames in
        /// PROCESSRXMESSAGE, and the toggle handlers read them back to choose which state to send
        /// next.
        /// </summary>
        private const uint CHANNEL_1_MUTE_FB__DOLLAR____DigitalOutput__ = 0u;
        private const uint CHANNEL_2_MUTE_FB__DOLLAR____DigitalOutput__ = 1u;
        private const uint CHANNEL_3_MUTE_FB__DOLLAR____DigitalOutput__ = 2u;
        private const uint CHANNEL_4_MUTE_FB__DOLLAR____DigitalOutput__ = 3u;
        /// <summary>
        /// Analog outputs come four per channel in meter, reference, attack, release order, so
        /// channel n's block starts at 4(n-1). PROCESSRXMESSAGE's level switch maps incoming state
        /// variables onto these outputs in the same order. TX at 16 shares this numbering and
        /// follows the last analog output.
        /// </summary>
        private const uint CHANNEL_1_METER_FB__DOLLAR____AnalogSerialOutput__ = 0u;
        private const uint CHANNEL_1_REFERENCE_FB__DOLLAR____AnalogSerialOutput__ = 1u;
        private const uint CHANNEL_1_ATTACK_FB__DOLLAR____AnalogSerialOutput__ = 2u;
        private const uint CHANNEL_1_RELEASE_FB__DOLLAR____AnalogSerialOutput__ = 3u;
        private const uint CHANNEL_2_METER_FB__DOLLAR____AnalogSerialOutput__ = 4u;
        private const uint CHANNEL_2_REFERENCE_FB__DOLLAR____AnalogSerialOutput__ = 5u;
        private const uint CHANNEL_2_ATTACK_FB__DOLLAR____AnalogSerialOutput__ = 6u;
        private const uint CHANNEL_2_RELEASE_FB__DOLLAR____AnalogSerialOutput__ = 7u;
        private const uint CHANNEL_3_METER_FB__DOLLAR____AnalogSerialOutput__ = 8u;
        private const uint CHANNEL_3_REFERENCE_FB__DOLLAR____AnalogSerialOutput__ = 9u;
        private const uint CHANNEL_3_ATTACK_FB__DOLLAR____AnalogSerialOutput__ = 10u;
        private const uint CHANNEL_3_RELEASE_FB__DOLLAR____AnalogSerialOutput__ = 11u;
        private const uint CHANNEL_4_METER_FB__DOLLAR____AnalogSerialOutput__ = 12u;
        private const uint CHANNEL_4_REFERENCE_FB__DOLLAR____AnalogSerialOutput__ = 13u;
        private const uint CHANNEL_4_ATTACK_FB__DOLLAR____AnalogSerialOutput__ = 14u;
        private const uint CHANNEL_4_RELEASE_FB__DOLLAR____AnalogSerialOutput__ = 15u;
        private const uint TX__DOLLAR____AnalogSerialOutput__ = 16u;
        /// <summary>
        /// Parameter slots for the meter rate and the card number. Both are read through .Value
        /// each time a frame is built, so the current value always goes into the frame.
        /// </summary>
        private const uint METERRATE__DOLLAR____Parameter__ = 10u;
        private const uint CARD__DOLLAR____Parameter__ = 11u;
        
        DigitalInput SUBSCRIBE__DOLLAR__;
        DigitalInput UNSUBSCRIBE__DOLLAR__;
        DigitalInput METER_SUBSCRIBE__DOLLAR__;
        DigitalInput CHANNEL_1_MUTEON__DOLLAR__;
        DigitalInput CHANNEL_1_MUTEOFF__DOLLAR__;
        DigitalInput CHANNEL_1_MUTETOGGLE__DOLLAR__;
        DigitalInput CHANNEL_2_MUTEON__DOLLAR__;
        DigitalInput CHANNEL_2_MUTEOFF__DOLLAR__;
        DigitalInput CHANNEL_2_MUTETOGGLE__DOLLAR__;
        DigitalInput CHANNEL_3_MUTEON__DOLLAR__;
        DigitalInput CHANNEL_3_MUTEOFF__DOLLAR__;
        DigitalInput CHANNEL_3_MUTETOGGLE__DOLLAR__;
        DigitalInput CHANNEL_4_MUTEON__DOLLAR__;
        DigitalInput CHANNEL_4_MUTEOFF__DOLLAR__;
        DigitalInput CHANNEL_4_MUTETOGGLE__DOLLAR__;
        AnalogInput CHANNEL_1_REFERENCE__DOLLAR__;
        AnalogInput CHANNEL_1_ATTACK__DOLLAR__;
        AnalogInput CHANNEL_1_RELEASE__DOLLAR__;
        AnalogInput CHANNEL_2_REFERENCE__DOLLAR__;
        AnalogInput CHANNEL_2_ATTACK__DOLLAR__;
        AnalogInput CHANNEL_2_RELEASE__DOLLAR__;
        AnalogInput CHANNEL_3_REFERENCE__DOLLAR__;
        AnalogInput CHANNEL_3_ATTACK__DOLLAR__;
        AnalogInput CHANNEL_3_RELEASE__DOLLAR__;
        AnalogInput CHANNEL_4_REFERENCE__DOLLAR__;
        AnalogInput CHANNEL_4_ATTACK__DOLLAR__;
        AnalogInput CHANNEL_4_RELEASE__DOLLAR__;
        /// <summary>
        /// Buffers raw incoming bytes. The RX change handler drains it one frame at a time, each
        /// frame ending in five 3-bytes. Its 4000-byte capacity is set in LogosSplusInitialize.
        /// </summary>
        BufferInput RX__DOLLAR__;
        DigitalOutput CHANNEL_1_MUTE_FB__DOLLAR__;
        DigitalOutput CHANNEL_2_MUTE_FB__DOLLAR__;
        DigitalOutput CHANNEL_3_MUTE_FB__DOLLAR__;
        DigitalOutput CHANNEL_4_MUTE_FB__DOLLAR__;
        AnalogOutput CHANNEL_1_METER_FB__DOLLAR__;
        AnalogOutput CHANNEL_1_REFERENCE_FB__DOLLAR__;
        AnalogOutput CHANNEL_1_ATTACK_FB__DOLLAR__;
        AnalogOutput CHANNEL_1_RELEASE_FB__DOLLAR__;
        AnalogOutput CHANNEL_2_METER_FB__DOLLAR__;
        AnalogOutput CHANNEL_2_REFERENCE_FB__DOLLAR__;
        AnalogOutput CHANNEL_2_ATTACK_FB__DOLLAR__;
        AnalogOutput CHANNEL_2_RELEASE_FB__DOLLAR__;
        AnalogOutput CHANNEL_3_METER_FB__DOLLAR__;
        AnalogOutput CHANNEL_3_REFERENCE_FB__DOLLAR__;
        AnalogOutput CHANNEL_3_ATTACK_FB__DOLLAR__;
        AnalogOutput CHANNEL_3_RELEASE_FB__DOLLAR__;
        AnalogOutput CHANNEL_4_METER_FB__DOLLAR__;
        AnalogOutput CHANNEL_4_REFERENCE_FB__DOLLAR__;
        AnalogOutput CHANNEL_4_ATTACK_FB__DOLLAR__;
        AnalogOutput CHANNEL_4_RELEASE_FB__DOLLAR__;
        /// <summary>
        /// Every outgoing frame is assigned here. Most come through SEND; Send Name replies are
        /// written directly by MakeString in PROCESSRXMESSAGE.
        /// </summary>
        StringOutput TX__DOLLAR__;
        /// <summary>
        /// Meter rate parameter. Its High and Low bytes fill the last two data bytes of each meter
        /// subscribe and meter release frame.
        /// </summary>
        UShortParameter METERRATE__DOLLAR__;
        /// <summary>
        /// Card number parameter. It is inserted as one raw byte after the node in every template,
        /// and PROCESSRXMESSAGE compares it with byte 8 of incoming frames to decide whether a
        /// frame belongs to this card.
        /// </summary>
        UShortParameter CARD__DOLLAR__;
        /// <summary>
        /// The number Atoi takes from a Send Name message; it is echoed back in the reply.
        /// </summary>
        private ushort ITEMPNUM = 0;
        /// <summary>
        /// Position in the Send Name text just past the "Node " marker, where the two node
        /// characters start.
        /// </summary>
        private ushort IMARKER1 = 0;
        /// <summary>
        /// Gate for the subscribe and unsubscribe bursts. FunctionMain sets it to 1. Each burst
        /// clears it while running and sets it back to 1 afterwards, so a burst that starts while
        /// another is yielding in ProcessLogic finds 0 and sends nothing.
        /// </summary>
        ushort XSUBSCRIBE = 0;
        /// <summary>
        /// 0 at start and after an unsubscribe burst, 1 after a subscribe burst. While it is 1,
        /// every setter and mute handler follows its command frame with the matching
        /// subscribe-style frame.
        /// </summary>
        ushort SUBSCRIBE = 0;
        /// <summary>
        /// Copied from the meter subscribe input at the end of both meter handlers, so it holds
        /// that input's level at the moment the handler finished.
        /// </summary>
        ushort METER_SUBSCRIBE = 0;
        /// <summary>
        /// Scratch result shared by ITOVOLUMEPERCENT and VOLUMEPERCENTTOI. Both overwrite it on
        /// every call, so its value only holds inside the call that just set it.
        /// </summary>
        ushort VOLUME = 0;
        /// <summary>
        /// Holds one gathered RX frame with its terminator trimmed; capacity 40 characters.
        /// </summary>
        CrestronString TEMPSTRING;
        /// <summary>
        /// One template buffer shared by every handler. Each handler rebuilds it with MakeString
        /// and passes it straight to SEND.
        /// </summary>
        CrestronString STEMPSEND;
        /// <summary>
        /// The escaped card byte that FPAD produces for the Send Name reply.
        /// </summary>
        CrestronString SCARD;
        /// <summary>
        /// Two characters learned from a Send Name message and inserted right after the leading
        /// byte of every outgoing template. Frames built before such a message has been processed
        /// carry whatever this buffer held at the time.
        /// </summary>
        CrestronString SNODE;
        /// <summary>
        /// Buffer that ITOVOLUMEPERCENT fills and returns. Its capacity of 4 exactly matches the
        /// four bytes written into it.
        /// </summary>
        CrestronString RETURNSTRING;
        /// <summary>
        /// Copy of VOLUME that VOLUMEPERCENTTOI returns.
        /// </summary>
        ushort RETURNI = 0;
        /// <summary>
        /// Loop counter shared by the loops in both wait callbacks, the unsubscribe handler and the
        /// meter release handler. SEND and FUNPAD declare their own local I, which hides this field
        /// inside those methods.
        /// </summary>
        private ushort I = 0;
        ushort XVALUE = 0;
        /// <summary>
        /// State-variable number used by the setter handlers. Channel n uses 4(n-1)+1, +2 and +3
        /// for reference, attack and release; for example, channel 3 attack is 4*2+2 = 10.
        /// </summary>
        ushort STATEVARVALUE = 0;
        /// <summary>
        /// Low byte of the mute word used by the mute handlers: 208 to 211 for channels 1 to 4. It
        /// is sent after a high byte of 7, so channel 1's mute word is 7*256+208 = 2000.
        /// </summary>
        ushort STATEVARPHANTOM = 0;
        /// <summary>
        /// Word read from bytes 9 and 10 of an unescaped incoming frame. It selects which feedback
        /// output gets updated, and is rewritten in place before the level switch.
        /// </summary>
        ushort STATEVARRECEIVE = 0;
        /// <summary>
        /// Delegates created in LogosSplusInitialize and passed to CreateWait by the subscribe and
        /// meter subscribe push handlers; they must exist before either push can fire.
        /// </summary>
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_0___Callback;
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_1___Callback;
        /// <summary>
        /// NVRAM structure with no members, created and attached in LogosSplusInitialize.
        /// </summary>
        private SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Frames a message. It walks STR1 byte by byte, XORs every raw byte into CHECKSUM and
        /// copies the byte to STEMPSTRING, except that bytes 2, 3, 6, 21 and 27 are written as 27
        /// followed by the byte plus 128. The checksum gets the same escaping, and the whole result
        /// is wrapped in a leading 2 and a trailing 3. Since 2 and 3 delimit the frame and 27 marks
        /// an escape, a raw copy of any of them inside would break the framing. Example: bytes 141,
        /// 2 give checksum 143 and the frame 2, 141, 27, 130, 143, 3.
        /// </summary>
        private CrestronString SEND (  SplusExecutionContext __context__, CrestronString STR1 ) 
            { 
            ushort CHECKSUM = 0;
            ushort I = 0;
            
            CrestronString SSTR;
            CrestronString STEMPSTRING;
            // Both work strings hold 100 characters; STR1 is at most a STEMPSEND template, which
            // has the same capacity before escaping.
            SSTR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            STEMPSTRING  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            
            
            __context__.SourceCodeLine = 153;
            // The checksum starts at 0, so an empty STR1 yields the frame 2, 0, 3, with nothing
            // escaped.
            CHECKSUM = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 154;
            STEMPSTRING  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 155;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)Functions.Length( STR1 ); 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            // Positions are 1-based and run from 1 to the length of STR1 inclusive; the body never
            // runs when STR1 is empty because 1 is already past an end of 0.
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1)
                { 
                __context__.SourceCodeLine = 157;
                // The checksum covers the unescaped bytes, so escaping never changes its value.
                CHECKSUM = (ushort) ( (CHECKSUM ^ Byte( STR1 , (int)( I ) ))) ; 
                __context__.SourceCodeLine = 158;
                // The escape set: 2, 3, 6, 21 and 27. Any change to this set must be made in both
                // SEND and FPAD, which test the same five values.
                if ( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( STR1 , (int)( I ) ) == 2 ) ) || Functions.TestForTrue ( Functions.BoolToInt( Byte( STR1 , (int)( I ) ) == 3 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( Byte( STR1 , (int)( I ) ) == 6 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( Byte( STR1 , (int)( I ) ) == 21 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( Byte( STR1 , (int)( I ) ) == 27 ) ) ) ) ) 
                    {
                    __context__.SourceCodeLine = 160;
                    // Escaped form is byte 27 then the byte plus 128; for example, 3 becomes 27,
                    // 131 and 27 itself becomes 27, 155.
                    MakeString ( STEMPSTRING , "{0}\u001B{1}", STEMPSTRING , Functions.Chr ( (int)( Byte( STR1 , (int)( I ) ) + 128 ) )) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 164;
                    // All other bytes are copied unchanged.
                    MakeString ( STEMPSTRING , "{0}{1}", STEMPSTRING , Functions.Chr (  (int) ( Byte( STR1 , (int)( I ) ) ) ) ) ; 
                    }
                
                
                __context__.SourceCodeLine = 155;
                } 
            
            __context__.SourceCodeLine = 167;
            // The checksum byte is tested against the same five values and escaped the same way,
            // so a delimiter value can never appear raw before the closing 3 either.
            if ( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( CHECKSUM == 2 ) ) || Functions.TestForTrue ( Functions.BoolToInt( CHECKSUM == 3 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( CHECKSUM == 6 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( CHECKSUM == 21 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( CHECKSUM == 27 ) ) ) ) ) 
                { 
                __context__.SourceCodeLine = 169;
                MakeString ( SSTR , "\u0002{0}\u001B{1}\u0003", STEMPSTRING , Functions.Chr ( (int)( CHECKSUM + 128 ) )) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 173;
                // An unescaped checksum sits directly before the closing 3. XOR of bytes keeps the
                // checksum within 0 to 255, so Chr always gets a single byte.
                MakeString ( SSTR , "\u0002{0}{1}\u0003", STEMPSTRING , Functions.Chr (  (int) ( CHECKSUM ) ) ) ; 
                } 
            
            __context__.SourceCodeLine = 175;
            return ( SSTR ) ; 
            
            }
            
        /// <summary>
        /// Turns a 0 to 65535 analog value into four data bytes: 0, the whole percentage, 0, 0. The
        /// percentage is INT*100/65535 with integer division, so 32768 gives 3276800/65535 = 50 and
        /// 65535 gives 100. C# widens the product to int, so it cannot overflow a ushort. The
        /// returned object is the shared RETURNSTRING, and VOLUME is overwritten, so each result is
        /// used at once inside the caller's MakeString.
        /// </summary>
        private CrestronString ITOVOLUMEPERCENT (  SplusExecutionContext __context__, ushort INT )
            { 
            
            
            __context__.SourceCodeLine = 181;
            // Integer division truncates: 655 gives 65500/65535 = 0, and 656 gives 1, so any input
            // below 656 is sent as 0 percent.
            VOLUME = (ushort) ( (INT * 100) / 65535 ) ; 
            __context__.SourceCodeLine = 182;
            // This layout is what VOLUMEPERCENTTOI reads back: byte 2 holds the percentage, and
            // bytes 3 and 4 hold a fraction that is always 0 here.
            RETURNSTRING  .UpdateValue ( "\u0000" + Functions.Chr ( (int)( VOLUME ) ) + Functions.Chr( (ushort) ( 0 ) ) + Functions.Chr( (ushort) ( 0 ) ) + ""  ) ; 
            __context__.SourceCodeLine = 183;
            return ( RETURNSTRING ) ; 
            
            }
            
        /// <summary>
        /// Reverses ITOVOLUMEPERCENT on a four-byte data block. Byte 2 is the whole percentage and
        /// bytes 3 and 4 form a 16-bit fraction; byte 1 is never read. The percentage is scaled
        /// back to 0 to 65535 by *65535/100, and a fraction in the upper half of its range rounds
        /// up to the next percent. The value passes through the shared fields VOLUME and RETURNI
        /// before being returned.
        /// </summary>
        private ushort VOLUMEPERCENTTOI (  SplusExecutionContext __context__, CrestronString STR )
            { 
            ushort FRACTION = 0;
            
            
            __context__.SourceCodeLine = 189;
            // Big-endian: byte 3 is the high byte, so bytes 128, 0 give 32768 and bytes 0, 255
            // give 255.
            FRACTION = (ushort) ( ((Byte( STR , (int)( 3 ) ) * 256) + Byte( STR , (int)( 4 ) )) ) ; 
            __context__.SourceCodeLine = 190;
            // Only the upper half of the 16-bit range, 32768 to 65535, takes the rounded-up
            // branch.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FRACTION > 32767 )  )  ) ) 
                {
                __context__.SourceCodeLine = 191;
                // Example: percentage 50 with fraction 32768 gives 51*65535/100 = 3342285/100 =
                // 33422.
                VOLUME = (ushort) ( (((Byte( STR , (int)( 2 ) ) + 1) * 65535) / 100) ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 194;
                // Example: percentage 50 with fraction 0 gives 50*65535/100 = 32767, percentage
                // 100 gives 65535, and percentage 0 gives 0.
                VOLUME = (ushort) ( ((Byte( STR , (int)( 2 ) ) * 65535) / 100) ) ; 
                }
            
            __context__.SourceCodeLine = 196;
            RETURNI = (ushort) ( VOLUME ) ; 
            __context__.SourceCodeLine = 198;
            return (ushort)( RETURNI) ; 
            
            }
            
        /// <summary>
        /// Reads two 1-based positions of SSOURCESTRING as a big-endian 16-bit word, high byte
        /// first; if either position reads as 65535 the result is 65535 instead. Example: bytes 7
        /// and 208 at positions 9 and 10 give 7*256+208 = 2000, the channel 1 mute word.
        /// </summary>
        private ushort WORDTOI (  SplusExecutionContext __context__, CrestronString SSOURCESTRING , ushort IHIGHBYTE , ushort ILOWBYTE )
            { 
            ushort RESULT = 0;
            
            
            __context__.SourceCodeLine = 205;
            // If either byte equals 65535 the whole result becomes 65535. PROCESSRXMESSAGE matches
            // that value against no mute case, and its +1 step wraps it to 0, which matches no
            // level case either.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt( Byte( SSOURCESTRING , (int)( IHIGHBYTE ) ) != 65535 )  ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( SSOURCESTRING , (int)( ILOWBYTE ) ) != 65535 )  )) )  ) ) 
                {
                __context__.SourceCodeLine = 206;
                // The high byte is scaled by 256 before the low byte is added; for example, 0, 13
                // gives 13, the channel 4 reference variable.
                RESULT = (ushort) ( ((Byte( SSOURCESTRING , (int)( IHIGHBYTE ) ) * 256) + Byte( SSOURCESTRING , (int)( ILOWBYTE ) )) ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 208;
                RESULT = (ushort) ( 65535 ) ; 
                }
            
            __context__.SourceCodeLine = 209;
            return (ushort)( RESULT) ; 
            
            }
            
        /// <summary>
        /// Applies SEND's escaping on its own, with no checksum and no 2/3 framing: each byte 2, 3,
        /// 6, 21 or 27 becomes 27 followed by the byte plus 128, and every other byte is copied. It
        /// is used on the one-byte card value for the Send Name reply, so card 3 becomes 27, 131
        /// while card 5 stays 5. The 10-character SSTR has room for the two bytes a single escaped
        /// input produces.
        /// </summary>
        private CrestronString FPAD (  SplusExecutionContext __context__, CrestronString FSPAD )
            { 
            ushort Y = 0;
            
            CrestronString SSTR;
            SSTR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
            
            
            __context__.SourceCodeLine = 219;
            SSTR  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 220;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)Functions.Length( FSPAD ); 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            // Y runs from 1 to the input length, one pass per byte; an empty input returns an
            // empty string.
            for ( Y  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (Y  >= __FN_FORSTART_VAL__1) && (Y  <= __FN_FOREND_VAL__1) ) : ( (Y  <= __FN_FORSTART_VAL__1) && (Y  >= __FN_FOREND_VAL__1) ) ; Y  += (ushort)__FN_FORSTEP_VAL__1)
                { 
                __context__.SourceCodeLine = 222;
                if ( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( FSPAD , (int)( Y ) ) == 2 ) ) || Functions.TestForTrue ( Functions.BoolToInt( Byte( FSPAD , (int)( Y ) ) == 3 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( Byte( FSPAD , (int)( Y ) ) == 6 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( Byte( FSPAD , (int)( Y ) ) == 21 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( Byte( FSPAD , (int)( Y ) ) == 27 ) ) ) ) ) 
                    {
                    __context__.SourceCodeLine = 224;
                    // Appends the escape marker and the shifted byte to the running result.
                    MakeString ( SSTR , "{0}\u001B{1}", SSTR , Functions.Chr ( (int)( Byte( FSPAD , (int)( Y ) ) + 128 ) )) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 228;
                    MakeString ( SSTR , "{0}{1}", SSTR , Functions.Chr (  (int) ( Byte( FSPAD , (int)( Y ) ) ) ) ) ; 
                    }
                
                
                __context__.SourceCodeLine = 220;
                } 
            
            __context__.SourceCodeLine = 231;
            return ( SSTR ) ; 
            
            }
            
        /// <summary>
        /// Undoes the escaping that SEND and FPAD apply: a byte 27 is dropped and the byte after it
        /// has 128 subtracted, and other bytes are copied. Afterwards, any run of leading bytes
        /// equal to 6 is removed. Examples: 2, 27, 130, 5 becomes 2, 2, 5, and 6, 6, 2, 9 becomes
        /// 2, 9. The result is a new 100-character string, which PROCESSRXMESSAGE stores back into
        /// its own parameter.
        /// </summary>
        private CrestronString FUNPAD (  SplusExecutionContext __context__, CrestronString STR2 )
            { 
            ushort I = 0;
            
            CrestronString SSTR;
            SSTR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            
            
            __context__.SourceCodeLine = 239;
            SSTR  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 240;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)Functions.Length( STR2 ); 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1)
                { 
                __context__.SourceCodeLine = 242;
                // Only byte 27 is treated as an escape here; the other four escaped values are
                // restored through the byte that follows it.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( STR2 , (int)( I ) ) == 27 )  )  ) ) 
                    { 
                    __context__.SourceCodeLine = 244;
                    // Takes the next byte and subtracts 128, so 27, 131 yields 3 and 27, 155
                    // yields 27.
                    SSTR  .UpdateValue ( SSTR + Functions.Chr ( (int)( Byte( STR2 , (int)( (I + 1) ) ) - 128 ) )  ) ; 
                    __context__.SourceCodeLine = 245;
                    // This extra step on top of the loop's own increment skips the byte just
                    // consumed, so it is not copied a second time.
                    I = (ushort) ( (I + 1) ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 249;
                    SSTR  .UpdateValue ( SSTR + Functions.Chr (  (int) ( Byte( STR2 , (int)( I ) ) ) )  ) ; 
                    } 
                
                __context__.SourceCodeLine = 240;
                }
            
            __context__.SourceCodeLine = 252;
            // Strips leading 6 bytes one at a time until the first byte is something else.
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( SSTR , (int)( 1 ) ) == 6 )  )  ) ) 
                { 
                __context__.SourceCodeLine = 254;
                // Right with the length minus 1 drops exactly the first character and keeps the
                // rest.
                SSTR  .UpdateValue ( Functions.Right ( SSTR ,  (int) ( (Functions.Length( SSTR ) - 1) ) )  ) ; 
                __context__.SourceCodeLine = 252;
                } 
            
            __context__.SourceCodeLine = 256;
            return ( SSTR ) ; 
            
            }
            
        /// <summary>
        /// A push on the subscribe input sends nothing at once. It schedules the subscribe burst 20
        /// hundredths of a second later through the named wait, whose callback does the sending.
        /// </summary>
        object SUBSCRIBE__DOLLAR___OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 264;
            // The delay of 20 is in hundredths of a second; the callback must already exist, which
            // LogosSplusInitialize ensures.
            CreateWait ( "__SPLS_TMPVAR__WAITLABEL_0__" , 20 , __SPLS_TMPVAR__WAITLABEL_0___Callback ) ;
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
    /// <summary>
    /// The subscribe burst, run when the wait expires, and only if the XSUBSCRIBE gate is open. It
    /// closes the gate, then for each of channels 1 to 4 sends three subscribe-style frames for
    /// state variables 4(I-1)+1 to +3, plus one mute-word frame with high byte 7 and low byte
    /// 207+I. That is sixteen frames in all, with a ProcessLogic yield after each. Then SUBSCRIBE
    /// is set so later setters send follow-ups, and the gate reopens.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_0___CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 266;
            // With the gate closed, the wait simply ends; nothing is retried later.
            if ( Functions.TestForTrue  ( ( XSUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 268;
                // Closed before the first yield, so a push on either subscription input during the
                // burst is dropped.
                XSUBSCRIBE = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 269;
                ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                ushort __FN_FOREND_VAL__1 = (ushort) ( 4 ) ; 
                int __FN_FORSTEP_VAL__1 = (int)1; 
                for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1)
                    { 
                    __context__.SourceCodeLine = 271;
                    // Channel I's reference: state variable 4(I-1)+1, giving 1, 5, 9 and 13 across
                    // the passes. These match STATEVARVALUE in the reference setters. The four
                    // data bytes are zero.
                    MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( ((I - 1) * 4) + 1 ) ) ) ; 
                    __context__.SourceCodeLine = 272;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 273;
                    // ProcessLogic lets other pending logic run before STEMPSEND and TX are
                    // overwritten by the next frame.
                    Functions.ProcessLogic ( ) ; 
                    __context__.SourceCodeLine = 274;
                    // Channel I's attack variable 4(I-1)+2: 2, 6, 10, 14.
                    MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( ((I - 1) * 4) + 2 ) ) ) ; 
                    __context__.SourceCodeLine = 275;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 276;
                    Functions.ProcessLogic ( ) ; 
                    __context__.SourceCodeLine = 277;
                    // Channel I's release variable 4(I-1)+3: 3, 7, 11, 15.
                    MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( ((I - 1) * 4) + 3 ) ) ) ; 
                    __context__.SourceCodeLine = 278;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 279;
                    Functions.ProcessLogic ( ) ; 
                    __context__.SourceCodeLine = 280;
                    // Mute word for channel I: high byte 7 and low byte 208+(I-1), giving words
                    // 2000 to 2003, which PROCESSRXMESSAGE maps to the mute feedback outputs. Its
                    // leading byte 0x89 differs from the 0x8E used for the level variables, and
                    // the mute handlers reuse this exact frame as their follow-up.
                    MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( (208 + (I - 1)) ) ) ) ; 
                    __context__.SourceCodeLine = 281;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 282;
                    Functions.ProcessLogic ( ) ; 
                    __context__.SourceCodeLine = 269;
                    }
                
                __context__.SourceCodeLine = 284;
                // Set only after all sixteen frames, so a setter that runs during the burst's
                // yields still sees the earlier SUBSCRIBE value.
                SUBSCRIBE = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 285;
                // Reopens the gate so the next subscribe or unsubscribe can run.
                XSUBSCRIBE = (ushort) ( 1 ) ; 
                } 
            
            
        }
    
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
    }
    
/// <summary>
/// Unsubscribe runs immediately on push, with no wait. Behind the same XSUBSCRIBE gate, it sends
/// the subscribe burst's sixteen frames in the same order, differing only in the leading bytes:
/// 0x8F in place of 0x8E and 0x8A in place of 0x89. Then it clears SUBSCRIBE, so setters stop
/// sending follow-up frames.
/// </summary>
object UNSUBSCRIBE__DOLLAR___OnPush_1 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 292;
            // A closed gate means a burst is already in progress; this push is then dropped, not
            // queued.
            if ( Functions.TestForTrue  ( ( XSUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 294;
                XSUBSCRIBE = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 295;
                ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                ushort __FN_FOREND_VAL__1 = (ushort) ( 4 ) ; 
                int __FN_FORSTEP_VAL__1 = (int)1; 
                for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1)
                    { 
                    __context__.SourceCodeLine = 297;
                    // Channel I's reference variable, 4(I-1)+1, with the zero data bytes the
                    // subscribe burst also sends.
                    MakeString ( STEMPSEND , "\u008F{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( ((I - 1) * 4) + 1 ) ) ) ; 
                    __context__.SourceCodeLine = 298;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 299;
                    Functions.ProcessLogic ( ) ; 
                    __context__.SourceCodeLine = 300;
                    MakeString ( STEMPSEND , "\u008F{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( ((I - 1) * 4) + 2 ) ) ) ; 
                    __context__.SourceCodeLine = 301;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 302;
                    Functions.ProcessLogic ( ) ; 
                    __context__.SourceCodeLine = 303;
                    MakeString ( STEMPSEND , "\u008F{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( ((I - 1) * 4) + 3 ) ) ) ; 
                    __context__.SourceCodeLine = 304;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 305;
                    Functions.ProcessLogic ( ) ; 
                    __context__.SourceCodeLine = 306;
                    // Mute word 7*256+208+(I-1) again, under leading byte 0x8A.
                    MakeString ( STEMPSEND , "\u008A{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( (208 + (I - 1)) ) ) ) ; 
                    __context__.SourceCodeLine = 307;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 308;
                    Functions.ProcessLogic ( ) ; 
                    __context__.SourceCodeLine = 295;
                    }
                
                __context__.SourceCodeLine = 310;
                // From here on, setters and mute handlers send only their command frame, until the
                // next subscribe burst completes.
                SUBSCRIBE = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 311;
                XSUBSCRIBE = (ushort) ( 1 ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// The meter subscribe push, like the subscribe push, only schedules its work 20 hundredths of a
/// second later. The release is handled at once by the release handler below.
/// </summary>
object METER_SUBSCRIBE__DOLLAR___OnPush_2 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 317;
            CreateWait ( "__SPLS_TMPVAR__WAITLABEL_1__" , 20 , __SPLS_TMPVAR__WAITLABEL_1___Callback ) ;
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
    /// <summary>
    /// For channels 1 to 4, sends one frame for state variable 4(I-1): 0, 4, 8 and 12.
    /// PROCESSRXMESSAGE maps each of these offsets to that channel's meter output. The meter rate's
    /// high and low bytes are the last two data bytes; for example, rate 300 is 0x012C, so they are
    /// 1 and 44. This callback checks neither XSUBSCRIBE nor SUBSCRIBE.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_1___CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 319;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort) ( 4 ) ; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1)
                { 
                __context__.SourceCodeLine = 321;
                // Same leading byte 0x8E as the level subscribe frames, but at the meter offsets,
                // with the rate bytes in place of zeros.
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000{3}{4}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( ((I - 1) * 4) ) ) , Functions.Chr (  (int) ( Functions.High( METERRATE__DOLLAR__  .Value ) ) ) , Functions.Chr (  (int) ( Functions.Low( METERRATE__DOLLAR__  .Value ) ) ) ) ; 
                __context__.SourceCodeLine = 322;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 323;
                // Yields after each of the four frames, as the subscribe burst does.
                Functions.ProcessLogic ( ) ; 
                __context__.SourceCodeLine = 319;
                }
            
            __context__.SourceCodeLine = 325;
            // Records the input's level when the wait fires; a release within the 20 hundredths of
            // a second leaves 0 here.
            METER_SUBSCRIBE = (ushort) ( METER_SUBSCRIBE__DOLLAR__  .Value ) ; 
            
        }
    
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
    }
    
/// <summary>
/// The release sends, without delay, the same four meter frames as the push, with leading byte 0x8F
/// in place of 0x8E and the current meter rate bytes.
/// </summary>
object METER_SUBSCRIBE__DOLLAR___OnRelease_3 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 332;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort) ( 4 ) ; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1)
                { 
                __context__.SourceCodeLine = 334;
                // Meter offset 4(I-1) for channel I, with High and Low of the meter rate as in the
                // subscribe frames.
                MakeString ( STEMPSEND , "\u008F{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000{3}{4}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( ((I - 1) * 4) ) ) , Functions.Chr (  (int) ( Functions.High( METERRATE__DOLLAR__  .Value ) ) ) , Functions.Chr (  (int) ( Functions.Low( METERRATE__DOLLAR__  .Value ) ) ) ) ; 
                __context__.SourceCodeLine = 335;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 336;
                Functions.ProcessLogic ( ) ; 
                __context__.SourceCodeLine = 332;
                }
            
            __context__.SourceCodeLine = 338;
            // Stores the input's level as read after the release.
            METER_SUBSCRIBE = (ushort) ( METER_SUBSCRIBE__DOLLAR__  .Value ) ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Any change on the channel 1 reference input sends a value frame for state variable 1 carrying
/// ITOVOLUMEPERCENT of the new level; for example, 32768 sends data bytes 0, 50, 0, 0. While
/// SUBSCRIBE is 1, it follows with the subscribe-style frame the subscribe burst sends for the same
/// variable. The eleven other setters below repeat this shape with their own variable.
/// </summary>
object CHANNEL_1_REFERENCE__DOLLAR___OnChange_4 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 344;
            // State variable 1 = 4*(1-1)+1. PROCESSRXMESSAGE adds 1 to an incoming 1 and writes
            // channel 1's reference output, so the numbering on both sides must change together.
            STATEVARVALUE = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 345;
            // Template: leading 0x8D, node, byte 3, two zeros, card, high byte 0, the variable,
            // then the four data bytes from ITOVOLUMEPERCENT.
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_1_REFERENCE__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 346;
            // No ProcessLogic between this frame and the follow-up; the follow-up rebuilds
            // STEMPSEND only after SEND has returned this frame.
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 348;
            // The follow-up is sent only after a subscribe burst has completed and before any
            // unsubscribe burst.
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 350;
                // This is the same bytes as the subscribe burst's frame for variable 1: leading
                // 0x8E, zero data.
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 351;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 352;
                // Yields after the follow-up frame only.
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 1 attack: state variable 2 with ITOVOLUMEPERCENT of the attack input. An incoming 2
/// lands, after the +1 step, on CHANNEL_1_ATTACK_FB.
/// </summary>
object CHANNEL_1_ATTACK__DOLLAR___OnChange_5 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 359;
            // 4*(1-1)+2 = 2.
            STATEVARVALUE = (ushort) ( 2 ) ; 
            __context__.SourceCodeLine = 360;
            // A level of 0 sends data bytes 0, 0, 0, 0.
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_1_ATTACK__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 361;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 363;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 365;
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 366;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 367;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 1 release: state variable 3. An incoming 3 becomes case 4, CHANNEL_1_RELEASE_FB.
/// </summary>
object CHANNEL_1_RELEASE__DOLLAR___OnChange_6 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 374;
            // 4*(1-1)+3 = 3, the last of channel 1's three settable variables.
            STATEVARVALUE = (ushort) ( 3 ) ; 
            __context__.SourceCodeLine = 375;
            // A level of 65535 sends data bytes 0, 100, 0, 0.
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_1_RELEASE__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 376;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 378;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 380;
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 381;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 382;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 2 reference: state variable 5 = 4*(2-1)+1. Variable 4 is skipped because it is channel
/// 2's meter offset, used only by the meter frames. An incoming 5 becomes case 6,
/// CHANNEL_2_REFERENCE_FB.
/// </summary>
object CHANNEL_2_REFERENCE__DOLLAR___OnChange_7 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 389;
            // Channel 2's block of variables runs 4 to 7, with 4 the meter.
            STATEVARVALUE = (ushort) ( 5 ) ; 
            __context__.SourceCodeLine = 390;
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_2_REFERENCE__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 391;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 393;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 395;
                // The follow-up repeats the subscribe burst's variable 5 frame.
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 396;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 397;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 2 attack, state variable 6. Its feedback arrives as 6 and is written to
/// CHANNEL_2_ATTACK_FB through case 7.
/// </summary>
object CHANNEL_2_ATTACK__DOLLAR___OnChange_8 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 404;
            // 4*(2-1)+2 = 6.
            STATEVARVALUE = (ushort) ( 6 ) ; 
            __context__.SourceCodeLine = 405;
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_2_ATTACK__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 406;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 408;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 410;
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 411;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 412;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 2 release, state variable 7, fed back through case 8.
/// </summary>
object CHANNEL_2_RELEASE__DOLLAR___OnChange_9 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 419;
            // 4*(2-1)+3 = 7.
            STATEVARVALUE = (ushort) ( 7 ) ; 
            __context__.SourceCodeLine = 420;
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_2_RELEASE__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 421;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 423;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 425;
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 426;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 427;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 3 reference, variable 9 = 4*2+1, which comes after meter offset 8; its feedback goes
/// through case 10.
/// </summary>
object CHANNEL_3_REFERENCE__DOLLAR___OnChange_10 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 434;
            // Channel 3's block is variables 8 to 11.
            STATEVARVALUE = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 435;
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_3_REFERENCE__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 436;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 438;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 440;
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 441;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 442;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 3 attack, variable 10, fed back through case 11.
/// </summary>
object CHANNEL_3_ATTACK__DOLLAR___OnChange_11 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 449;
            // 4*(3-1)+2 = 10.
            STATEVARVALUE = (ushort) ( 10 ) ; 
            __context__.SourceCodeLine = 450;
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_3_ATTACK__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 451;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 453;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 455;
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 456;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 457;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 3 release, variable 11, fed back through case 12.
/// </summary>
object CHANNEL_3_RELEASE__DOLLAR___OnChange_12 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 464;
            // 4*(3-1)+3 = 11.
            STATEVARVALUE = (ushort) ( 11 ) ; 
            __context__.SourceCodeLine = 465;
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_3_RELEASE__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 466;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 468;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 470;
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 471;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 472;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 4 reference, variable 13 = 4*3+1, which comes after meter offset 12; its feedback goes
/// through case 14.
/// </summary>
object CHANNEL_4_REFERENCE__DOLLAR___OnChange_13 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 479;
            // Channel 4's block is variables 12 to 15, the last the receive side maps.
            STATEVARVALUE = (ushort) ( 13 ) ; 
            __context__.SourceCodeLine = 480;
            // For example, a level of 19661 sends 19661*100/65535 = 30, so the data bytes are 0,
            // 30, 0, 0.
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_4_REFERENCE__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 481;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 483;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 485;
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 486;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 487;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 4 attack, variable 14, fed back through case 15.
/// </summary>
object CHANNEL_4_ATTACK__DOLLAR___OnChange_14 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 494;
            // 4*(4-1)+2 = 14.
            STATEVARVALUE = (ushort) ( 14 ) ; 
            __context__.SourceCodeLine = 495;
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_4_ATTACK__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 496;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 498;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 500;
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 501;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 502;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 4 release, variable 15, fed back through case 16, the highest case in the level switch.
/// </summary>
object CHANNEL_4_RELEASE__DOLLAR___OnChange_15 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 509;
            // 4*(4-1)+3 = 15; a variable above 15 would have no feedback output.
            STATEVARVALUE = (ushort) ( 15 ) ; 
            __context__.SourceCodeLine = 510;
            MakeString ( STEMPSEND , "\u008D{0}\u0003\u0000\u0000{1}\u0000{2}{3}", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) , ITOVOLUMEPERCENT (  __context__ , (ushort)( CHANNEL_4_RELEASE__DOLLAR__  .UshortValue ) ) ) ; 
            __context__.SourceCodeLine = 511;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 513;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 515;
                MakeString ( STEMPSEND , "\u008E{0}\u0003\u0000\u0000{1}\u0000{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARVALUE ) ) ) ; 
                __context__.SourceCodeLine = 516;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 517;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Mute on for channel 1. It sends a frame for word 7*256+208 = 2000 whose last data byte is 1,
/// then, while SUBSCRIBE is 1, the subscribe burst's mute-word frame for the same word. It does not
/// touch CHANNEL_1_MUTE_FB; that output changes only when a frame for word 2000 comes back on RX.
/// </summary>
object CHANNEL_1_MUTEON__DOLLAR___OnPush_16 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 523;
            // 208 is channel 1's low byte; channels 2 to 4 use 209 to 211.
            STATEVARPHANTOM = (ushort) ( 208 ) ; 
            __context__.SourceCodeLine = 524;
            // The 7 before the low byte is the word's high byte. The last data byte, position 14
            // of the unescaped layout once SEND adds its leading 2, is 1 in the on frames and 0 in
            // the off frames, and that same position drives the feedback.
            MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0001", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
            __context__.SourceCodeLine = 525;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 527;
            // The follow-up depends only on SUBSCRIBE, not on the mute state sent.
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 529;
                // Leading byte 0x89 and zero data: byte for byte the subscribe burst's frame for
                // word 2000.
                MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 530;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 531;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Mute off for channel 1: identical to mute on, except that the last data byte is 0.
/// </summary>
object CHANNEL_1_MUTEOFF__DOLLAR___OnPush_17 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 537;
            STATEVARPHANTOM = (ushort) ( 208 ) ; 
            __context__.SourceCodeLine = 538;
            // Same word 2000 under leading byte 0x88; only the final byte differs from mute on.
            MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
            __context__.SourceCodeLine = 539;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 541;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 543;
                MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 544;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 545;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// The channel 1 toggle keeps no state of its own. It reads CHANNEL_1_MUTE_FB and sends the off
/// frame (last byte 0) when the feedback is set, otherwise the on frame (last byte 1). Because the
/// feedback updates only from RX, two toggles before any reply both send the same frame.
/// </summary>
object CHANNEL_1_MUTETOGGLE__DOLLAR___OnPush_18 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 551;
            STATEVARPHANTOM = (ushort) ( 208 ) ; 
            __context__.SourceCodeLine = 552;
            // Any nonzero feedback selects the off frame.
            if ( Functions.TestForTrue  ( ( CHANNEL_1_MUTE_FB__DOLLAR__  .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 554;
                // Off frame for word 2000, as in the mute off handler.
                MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 555;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 557;
                if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                    { 
                    __context__.SourceCodeLine = 559;
                    MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                    __context__.SourceCodeLine = 560;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 561;
                    Functions.ProcessLogic ( ) ; 
                    } 
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 566;
                // Feedback clear: send the on frame, whose last byte is 1.
                MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0001", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 567;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 569;
                if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                    { 
                    __context__.SourceCodeLine = 571;
                    // The follow-up is the same on both branches.
                    MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                    __context__.SourceCodeLine = 572;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 573;
                    Functions.ProcessLogic ( ) ; 
                    } 
                
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 2 mute on: low byte 209, word 7*256+209 = 2001, which PROCESSRXMESSAGE routes to
/// CHANNEL_2_MUTE_FB.
/// </summary>
object CHANNEL_2_MUTEON__DOLLAR___OnPush_19 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 580;
            // 209 = 208 + (2-1), the same value the subscribe burst uses on its second pass.
            STATEVARPHANTOM = (ushort) ( 209 ) ; 
            __context__.SourceCodeLine = 581;
            MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0001", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
            __context__.SourceCodeLine = 582;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 584;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 586;
                MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 587;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 588;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 2 mute off: word 2001 with last data byte 0.
/// </summary>
object CHANNEL_2_MUTEOFF__DOLLAR___OnPush_20 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 594;
            STATEVARPHANTOM = (ushort) ( 209 ) ; 
            __context__.SourceCodeLine = 595;
            MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
            __context__.SourceCodeLine = 596;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 598;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 600;
                MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 601;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 602;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 2 toggle, deciding from CHANNEL_2_MUTE_FB exactly as the channel 1 toggle does.
/// </summary>
object CHANNEL_2_MUTETOGGLE__DOLLAR___OnPush_21 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 608;
            STATEVARPHANTOM = (ushort) ( 209 ) ; 
            __context__.SourceCodeLine = 609;
            // Feedback for word 2001, set by case 2001 in PROCESSRXMESSAGE.
            if ( Functions.TestForTrue  ( ( CHANNEL_2_MUTE_FB__DOLLAR__  .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 611;
                MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 612;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 614;
                if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                    { 
                    __context__.SourceCodeLine = 616;
                    MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                    __context__.SourceCodeLine = 617;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 618;
                    Functions.ProcessLogic ( ) ; 
                    } 
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 623;
                MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0001", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 624;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 626;
                if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                    { 
                    __context__.SourceCodeLine = 628;
                    MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                    __context__.SourceCodeLine = 629;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 630;
                    Functions.ProcessLogic ( ) ; 
                    } 
                
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 3 mute on: low byte 210, word 2002.
/// </summary>
object CHANNEL_3_MUTEON__DOLLAR___OnPush_22 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 637;
            // 210 = 208 + (3-1).
            STATEVARPHANTOM = (ushort) ( 210 ) ; 
            __context__.SourceCodeLine = 638;
            MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0001", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
            __context__.SourceCodeLine = 639;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 641;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 643;
                MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 644;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 645;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 3 mute off: word 2002, last byte 0.
/// </summary>
object CHANNEL_3_MUTEOFF__DOLLAR___OnPush_23 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 651;
            STATEVARPHANTOM = (ushort) ( 210 ) ; 
            __context__.SourceCodeLine = 652;
            MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
            __context__.SourceCodeLine = 653;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 655;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 657;
                MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 658;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 659;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 3 toggle, deciding from CHANNEL_3_MUTE_FB.
/// </summary>
object CHANNEL_3_MUTETOGGLE__DOLLAR___OnPush_24 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 665;
            STATEVARPHANTOM = (ushort) ( 210 ) ; 
            __context__.SourceCodeLine = 666;
            // Feedback for word 2002.
            if ( Functions.TestForTrue  ( ( CHANNEL_3_MUTE_FB__DOLLAR__  .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 668;
                MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 669;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 671;
                if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                    { 
                    __context__.SourceCodeLine = 673;
                    MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                    __context__.SourceCodeLine = 674;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 675;
                    Functions.ProcessLogic ( ) ; 
                    } 
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 680;
                MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0001", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 681;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 683;
                if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                    { 
                    __context__.SourceCodeLine = 685;
                    MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                    __context__.SourceCodeLine = 686;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 687;
                    Functions.ProcessLogic ( ) ; 
                    } 
                
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 4 mute on: low byte 211, word 2003, the last of the four mute words.
/// </summary>
object CHANNEL_4_MUTEON__DOLLAR___OnPush_25 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 694;
            // 211 = 208 + (4-1); the receive side maps no word above 2003.
            STATEVARPHANTOM = (ushort) ( 211 ) ; 
            __context__.SourceCodeLine = 695;
            MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0001", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
            __context__.SourceCodeLine = 696;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 698;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 700;
                MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 701;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 702;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 4 mute off: word 2003, last byte 0.
/// </summary>
object CHANNEL_4_MUTEOFF__DOLLAR___OnPush_26 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 708;
            STATEVARPHANTOM = (ushort) ( 211 ) ; 
            __context__.SourceCodeLine = 709;
            MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
            __context__.SourceCodeLine = 710;
            TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
            __context__.SourceCodeLine = 712;
            if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                { 
                __context__.SourceCodeLine = 714;
                MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 715;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 716;
                Functions.ProcessLogic ( ) ; 
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Channel 4 toggle, deciding from CHANNEL_4_MUTE_FB.
/// </summary>
object CHANNEL_4_MUTETOGGLE__DOLLAR___OnPush_27 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 722;
            STATEVARPHANTOM = (ushort) ( 211 ) ; 
            __context__.SourceCodeLine = 723;
            // Feedback for word 2003.
            if ( Functions.TestForTrue  ( ( CHANNEL_4_MUTE_FB__DOLLAR__  .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 725;
                MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 726;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 728;
                if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                    { 
                    __context__.SourceCodeLine = 730;
                    MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                    __context__.SourceCodeLine = 731;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 732;
                    Functions.ProcessLogic ( ) ; 
                    } 
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 737;
                MakeString ( STEMPSEND , "\u0088{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0001", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                __context__.SourceCodeLine = 738;
                TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                __context__.SourceCodeLine = 740;
                if ( Functions.TestForTrue  ( ( SUBSCRIBE)  ) ) 
                    { 
                    __context__.SourceCodeLine = 742;
                    MakeString ( STEMPSEND , "\u0089{0}\u0003\u0000\u0000{1}\u0007{2}\u0000\u0000\u0000\u0000", SNODE , Functions.Chr (  (int) ( CARD__DOLLAR__  .Value ) ) , Functions.Chr (  (int) ( STATEVARPHANTOM ) ) ) ; 
                    __context__.SourceCodeLine = 743;
                    TX__DOLLAR__  .UpdateValue ( SEND (  __context__ , STEMPSEND ) + ""  ) ; 
                    __context__.SourceCodeLine = 744;
                    Functions.ProcessLogic ( ) ; 
                    } 
                
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Routes one frame that the RX handler has cut at its terminator. Text containing Send Name is
/// handled as a text request: the node is learned from it and a reply is sent. Any other frame is
/// accepted only if bytes 6 to 8 are all zero, or bytes 6 and 7 are zero and byte 8 equals the
/// card. It is then unescaped, and its word at bytes 9 and 10 selects either a mute output (words
/// 2000 to 2003) or, after adding 1, a meter or level output (words 0 to 15).
/// </summary>
private void PROCESSRXMESSAGE (  SplusExecutionContext __context__, CrestronString PARAMDATA ) 
    { 
    
    __context__.SourceCodeLine = 751;
    // Find returns 0 when the text is absent, so this branch runs whenever the phrase appears
    // anywhere in the frame.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Send Name" , PARAMDATA ) > 0 ))  ) ) 
        { 
        __context__.SourceCodeLine = 753;
        // Atoi takes the first number in the text; the reply echoes it.
        ITEMPNUM = (ushort) ( Functions.Atoi( PARAMDATA ) ) ; 
        __context__.SourceCodeLine = 754;
        // Position of the first character after "Node ". If "Node " is missing, Find gives 0, this
        // becomes 5, and characters 5 and 6 are taken instead.
        IMARKER1 = (ushort) ( (Functions.Find( "Node " , PARAMDATA ) + 5) ) ; 
        __context__.SourceCodeLine = 755;
        // These two characters become the node inserted into every later outgoing template.
        SNODE  .UpdateValue ( Functions.Mid( PARAMDATA ,  (int) ( IMARKER1 ) ,  (int) ( 2 ) )  ) ; 
        __context__.SourceCodeLine = 756;
        // The card byte is escaped with FPAD because this reply does not go through SEND.
        SCARD  .UpdateValue ( FPAD (  __context__ , Functions.Chr ( (int)( CARD__DOLLAR__  .Value ) ) )  ) ; 
        __context__.SourceCodeLine = 757;
        // The reply is written straight to TX: the echoed number, the escaped card byte, and five
        // 3-bytes, the same terminator the RX handler gathers on. It has no leading 2 and no
        // checksum.
        MakeString ( TX__DOLLAR__ , "Send Name{0:d} = {1}\u0003\u0003\u0003\u0003\u0003", (short)ITEMPNUM, SCARD ) ; 
        } 
    
    else 
        { 
        __context__.SourceCodeLine = 759;
        // Card filter on the raw frame, before unescaping. In the layout the handlers build, once
        // SEND adds its leading 2, bytes 6 and 7 are the two zeros and byte 8 is the card. So this
        // accepts frames for this card and frames whose three bytes are all zero, and ignores the
        // rest.
        if ( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.Mid( PARAMDATA ,  (int) ( 6 ) ,  (int) ( 3 ) ) == "\u0000\u0000\u0000" ) ) || Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.Mid( PARAMDATA ,  (int) ( 6 ) ,  (int) ( 2 ) ) == "\u0000\u0000" ) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( PARAMDATA , (int)( 8 ) ) == CARD__DOLLAR__  .Value ) ) ) ) ) ) ) 
            { 
            __context__.SourceCodeLine = 761;
            // Unescapes before the word and data are read, so positions 9 to 14 count raw bytes.
            // FUNPAD also drops any leading 6 bytes, and each one dropped moves the later bytes
            // one position earlier.
            PARAMDATA  .UpdateValue ( FUNPAD (  __context__ , PARAMDATA )  ) ; 
            __context__.SourceCodeLine = 762;
            // Bytes 9 and 10 form the word; for example, 0, 5 gives 5 and 7, 209 gives 2001.
            STATEVARRECEIVE = (ushort) ( WORDTOI( __context__ , PARAMDATA , (ushort)( 9 ) , (ushort)( 10 ) ) ) ; 
            __context__.SourceCodeLine = 764;
            // Words 2000 to 2003 are the mute words the mute handlers send; anything else goes to
            // the level switch.
            if ( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( STATEVARRECEIVE == 2000 ) ) || Functions.TestForTrue ( Functions.BoolToInt( STATEVARRECEIVE == 2001 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( STATEVARRECEIVE == 2002 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt( STATEVARRECEIVE == 2003 ) ) ) ) ) 
                { 
                __context__.SourceCodeLine = 766;
                // Cast to short for the switch; 2000 to 2003 fit unchanged.
                short __SPLS_TMPVAR__SWTCH_1__ = ((short)(STATEVARRECEIVE));
                    switch ( __SPLS_TMPVAR__SWTCH_1__  )
                {
                    case  2000 : 
                        { 
                        __context__.SourceCodeLine = 770;
                        // The feedback takes byte 14, the last data byte, which the mute handlers
                        // set to 1 for on and 0 for off.
                        CHANNEL_1_MUTE_FB__DOLLAR__  .Value = (ushort) ( Byte( PARAMDATA , (int)( 14 ) ) ) ; 
                        __context__.SourceCodeLine = 771;
                        break ; 
                        } 
                    
                    case  2001 : 
                        { 
                        __context__.SourceCodeLine = 775;
                        // Word 2001 is channel 2's mute.
                        CHANNEL_2_MUTE_FB__DOLLAR__  .Value = (ushort) ( Byte( PARAMDATA , (int)( 14 ) ) ) ; 
                        __context__.SourceCodeLine = 776;
                        break ; 
                        } 
                    
                    case  2002 : 
                        { 
                        __context__.SourceCodeLine = 780;
                        // Word 2002 is channel 3's mute.
                        CHANNEL_3_MUTE_FB__DOLLAR__  .Value = (ushort) ( Byte( PARAMDATA , (int)( 14 ) ) ) ; 
                        __context__.SourceCodeLine = 781;
                        break ; 
                        } 
                    
                    case  2003 : 
                        { 
                        __context__.SourceCodeLine = 785;
                        // Word 2003 is channel 4's mute.
                        CHANNEL_4_MUTE_FB__DOLLAR__  .Value = (ushort) ( Byte( PARAMDATA , (int)( 14 ) ) ) ; 
                        __context__.SourceCodeLine = 786;
                        break ; 
                        } 
                    
                
                }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 792;
                // (x/4)*4 plus x mod 4 is x again, so this computes x+1. Incoming 0 becomes case 1
                // (channel 1 meter), 5 becomes 6 (channel 2 reference) and 15 becomes 16 (channel
                // 4 release). Words of 16 and above match no case; 65535 wraps to 0 and matches
                // none either.
                STATEVARRECEIVE = (ushort) ( ((STATEVARRECEIVE / 4) * 4) + (Mod( STATEVARRECEIVE , 4 ) + 1) ) ; 
                __context__.SourceCodeLine = 793;
                short __SPLS_TMPVAR__SWTCH_2__ = ((short)(STATEVARRECEIVE));
                    switch ( __SPLS_TMPVAR__SWTCH_2__  )
                {
                    case  1 : 
                        { 
                        __context__.SourceCodeLine = 795;
                        // Meter value: the four data bytes at positions 11 to 14 go through
                        // VOLUMEPERCENTTOI, so a reading of 75 percent with zero fraction shows
                        // 75*65535/100 = 49151.
                        CHANNEL_1_METER_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  2 : 
                        { 
                        __context__.SourceCodeLine = 796;
                        // Level feedback uses the same conversion. A frame carrying 0, 50, 0, 0,
                        // which the setters send for 32768, converts back to 32767, because the
                        // fraction bytes are 0.
                        CHANNEL_1_REFERENCE_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  3 : 
                        { 
                        __context__.SourceCodeLine = 797;
                        // Incoming variable 2 lands here, matching the channel 1 attack setter.
                        CHANNEL_1_ATTACK_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  4 : 
                        { 
                        __context__.SourceCodeLine = 798;
                        // Incoming variable 3 lands here, matching the channel 1 release setter.
                        CHANNEL_1_RELEASE_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  5 : 
                        { 
                        __context__.SourceCodeLine = 799;
                        // Channel 2's block starts at case 5: meter, then reference, attack and
                        // release through case 8.
                        CHANNEL_2_METER_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  6 : 
                        { 
                        __context__.SourceCodeLine = 800;
                        // Incoming 5, the channel 2 reference setter's variable.
                        CHANNEL_2_REFERENCE_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  7 : 
                        { 
                        __context__.SourceCodeLine = 801;
                        CHANNEL_2_ATTACK_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  8 : 
                        { 
                        __context__.SourceCodeLine = 802;
                        CHANNEL_2_RELEASE_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  9 : 
                        { 
                        __context__.SourceCodeLine = 803;
                        // Channel 3 meter at case 9, answered by the meter frames for variable 8.
                        CHANNEL_3_METER_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  10 : 
                        { 
                        __context__.SourceCodeLine = 804;
                        // Incoming 9, the channel 3 reference setter's variable.
                        CHANNEL_3_REFERENCE_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  11 : 
                        { 
                        __context__.SourceCodeLine = 805;
                        CHANNEL_3_ATTACK_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  12 : 
                        { 
                        __context__.SourceCodeLine = 806;
                        CHANNEL_3_RELEASE_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  13 : 
                        { 
                        __context__.SourceCodeLine = 807;
                        // Channel 4 meter at case 13, answered by the meter frames for variable
                        // 12.
                        CHANNEL_4_METER_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  14 : 
                        { 
                        __context__.SourceCodeLine = 808;
                        CHANNEL_4_REFERENCE_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  15 : 
                        { 
                        __context__.SourceCodeLine = 809;
                        CHANNEL_4_ATTACK_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                    case  16 : 
                        { 
                        __context__.SourceCodeLine = 810;
                        // Incoming 15, the highest variable any setter sends.
                        CHANNEL_4_RELEASE_FB__DOLLAR__  .Value = (ushort) ( VOLUMEPERCENTTOI( __context__ , Functions.Mid( PARAMDATA ,  (int) ( 11 ) ,  (int) ( 4 ) ) ) ) ; 
                        break ; 
                        } 
                    
                
                }
                
                } 
            
            } 
        
        
        } 
    }
            
/// <summary>
/// Reads the RX buffer frame by frame in an endless loop. Gather waits until five consecutive
/// 3-bytes are in the buffer and returns everything up to and including them. Left then drops four
/// of those five, so one 3 ends the frame, and PROCESSRXMESSAGE handles it. An exception while
/// handling one frame is caught inside the loop and reported with the card number, and the loop
/// moves on, so one bad frame does not stop reception.
/// </summary>
object RX__DOLLAR___OnChange_28 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 818;
            // Never exits; each pass blocks in Gather until the next terminator arrives.
            while ( Functions.TestForTrue  ( ( 1 ) ) ) 
                { 
                __context__.SourceCodeLine = 820;
                try 
                    { 
                    __context__.SourceCodeLine = 822;
                    TEMPSTRING  .UpdateValue ( ""  ) ; 
                    __context__.SourceCodeLine = 823;
                    // Five 3-bytes as the delimiter, the same terminator the Send Name reply
                    // writes.
                    TEMPSTRING  .UpdateValue ( Functions.Gather ( "\u0003\u0003\u0003\u0003\u0003" , RX__DOLLAR__ )  ) ; 
                    __context__.SourceCodeLine = 824;
                    // Example: a 20-byte result ending in five 3-bytes keeps its first 16 bytes,
                    // the last of which is a single 3.
                    TEMPSTRING  .UpdateValue ( Functions.Left ( TEMPSTRING ,  (int) ( (Functions.Length( TEMPSTRING ) - 4) ) )  ) ; 
                    __context__.SourceCodeLine = 825;
                    // The trimmed frame is passed to PROCESSRXMESSAGE, which may rewrite it in
                    // place through FUNPAD.
                    PROCESSRXMESSAGE (  __context__ , TEMPSTRING) ; 
                    } 
                
                
                catch (Exception __splus_exception__)
                {
                    SimplPlusException __splus_exceptionInfo__ = new SimplPlusException(__splus_exception__, this);
                    __context__.SourceCodeLine = 829;
                    // Logs a notice with the card number and the exception text; nothing is sent
                    // back on TX.
                    GenerateUserNotice ("RALRAREX SoundWeb London Analog Output Card {0:d} Error: {1}", (short)CARD__DOLLAR__  .Value, Functions.GetExceptionMessage( __splus_exceptionInfo__ )) ; 
                    } 
                
                __context__.SourceCodeLine = 818;
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            }
        
/// <summary>
/// Runs once at start. It clears SUBSCRIBE, so setters send no follow-ups yet, and opens the
/// XSUBSCRIBE gate; without the open gate, neither the subscribe nor the unsubscribe burst would
/// ever send. An unsubscribe pushed first therefore also sends its frames.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
        try
        {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 858;
        SUBSCRIBE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 859;
        XSUBSCRIBE = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 860;
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__;
        }
        
    /// <summary>
    /// Builds the module's strings, signals and handlers before any event can fire: string buffers
    /// with fixed capacities, each input and output keyed by its slot constant in the matching
    /// list, the RX buffer, both parameters, the wait delegates, and finally every push, release
    /// and change handler. A new signal needs both its own registration and its handler
    /// registration here.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        // Takes the ResolveHostName setting from a SocketInfo built for this object and gives it
        // to InitialParametersClass.
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Capacities: 40 for one RX frame, 100 for a template, 10 for the escaped card, 6 for the
        // node, and exactly 4 for the percent bytes.
        TEMPSTRING  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 40, this );
        STEMPSEND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
        SCARD  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
        SNODE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 6, this );
        RETURNSTRING  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4, this );
        // Each input is built with its slot constant and added to the list under the same key.
        SUBSCRIBE__DOLLAR__ = new DigitalInput( SUBSCRIBE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( SUBSCRIBE__DOLLAR____DigitalInput__, SUBSCRIBE__DOLLAR__ );
        
        UNSUBSCRIBE__DOLLAR__ = new DigitalInput( UNSUBSCRIBE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( UNSUBSCRIBE__DOLLAR____DigitalInput__, UNSUBSCRIBE__DOLLAR__ );
        
        METER_SUBSCRIBE__DOLLAR__ = new DigitalInput( METER_SUBSCRIBE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( METER_SUBSCRIBE__DOLLAR____DigitalInput__, METER_SUBSCRIBE__DOLLAR__ );
        
        CHANNEL_1_MUTEON__DOLLAR__ = new DigitalInput( CHANNEL_1_MUTEON__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_1_MUTEON__DOLLAR____DigitalInput__, CHANNEL_1_MUTEON__DOLLAR__ );
        
        CHANNEL_1_MUTEOFF__DOLLAR__ = new DigitalInput( CHANNEL_1_MUTEOFF__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_1_MUTEOFF__DOLLAR____DigitalInput__, CHANNEL_1_MUTEOFF__DOLLAR__ );
        
        CHANNEL_1_MUTETOGGLE__DOLLAR__ = new DigitalInput( CHANNEL_1_MUTETOGGLE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_1_MUTETOGGLE__DOLLAR____DigitalInput__, CHANNEL_1_MUTETOGGLE__DOLLAR__ );
        
        CHANNEL_2_MUTEON__DOLLAR__ = new DigitalInput( CHANNEL_2_MUTEON__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_2_MUTEON__DOLLAR____DigitalInput__, CHANNEL_2_MUTEON__DOLLAR__ );
        
        CHANNEL_2_MUTEOFF__DOLLAR__ = new DigitalInput( CHANNEL_2_MUTEOFF__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_2_MUTEOFF__DOLLAR____DigitalInput__, CHANNEL_2_MUTEOFF__DOLLAR__ );
        
        CHANNEL_2_MUTETOGGLE__DOLLAR__ = new DigitalInput( CHANNEL_2_MUTETOGGLE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_2_MUTETOGGLE__DOLLAR____DigitalInput__, CHANNEL_2_MUTETOGGLE__DOLLAR__ );
        
        CHANNEL_3_MUTEON__DOLLAR__ = new DigitalInput( CHANNEL_3_MUTEON__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_3_MUTEON__DOLLAR____DigitalInput__, CHANNEL_3_MUTEON__DOLLAR__ );
        
        CHANNEL_3_MUTEOFF__DOLLAR__ = new DigitalInput( CHANNEL_3_MUTEOFF__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_3_MUTEOFF__DOLLAR____DigitalInput__, CHANNEL_3_MUTEOFF__DOLLAR__ );
        
        CHANNEL_3_MUTETOGGLE__DOLLAR__ = new DigitalInput( CHANNEL_3_MUTETOGGLE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_3_MUTETOGGLE__DOLLAR____DigitalInput__, CHANNEL_3_MUTETOGGLE__DOLLAR__ );
        
        CHANNEL_4_MUTEON__DOLLAR__ = new DigitalInput( CHANNEL_4_MUTEON__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_4_MUTEON__DOLLAR____DigitalInput__, CHANNEL_4_MUTEON__DOLLAR__ );
        
        CHANNEL_4_MUTEOFF__DOLLAR__ = new DigitalInput( CHANNEL_4_MUTEOFF__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_4_MUTEOFF__DOLLAR____DigitalInput__, CHANNEL_4_MUTEOFF__DOLLAR__ );
        
        CHANNEL_4_MUTETOGGLE__DOLLAR__ = new DigitalInput( CHANNEL_4_MUTETOGGLE__DOLLAR____DigitalInput__, this );
        m_DigitalInputList.Add( CHANNEL_4_MUTETOGGLE__DOLLAR____DigitalInput__, CHANNEL_4_MUTETOGGLE__DOLLAR__ );
        
        // Mute feedback outputs, one per channel, keyed 0 to 3.
        CHANNEL_1_MUTE_FB__DOLLAR__ = new DigitalOutput( CHANNEL_1_MUTE_FB__DOLLAR____DigitalOutput__, this );
        m_DigitalOutputList.Add( CHANNEL_1_MUTE_FB__DOLLAR____DigitalOutput__, CHANNEL_1_MUTE_FB__DOLLAR__ );
        
        CHANNEL_2_MUTE_FB__DOLLAR__ = new DigitalOutput( CHANNEL_2_MUTE_FB__DOLLAR____DigitalOutput__, this );
        m_DigitalOutputList.Add( CHANNEL_2_MUTE_FB__DOLLAR____DigitalOutput__, CHANNEL_2_MUTE_FB__DOLLAR__ );
        
        CHANNEL_3_MUTE_FB__DOLLAR__ = new DigitalOutput( CHANNEL_3_MUTE_FB__DOLLAR____DigitalOutput__, this );
        m_DigitalOutputList.Add( CHANNEL_3_MUTE_FB__DOLLAR____DigitalOutput__, CHANNEL_3_MUTE_FB__DOLLAR__ );
        
        CHANNEL_4_MUTE_FB__DOLLAR__ = new DigitalOutput( CHANNEL_4_MUTE_FB__DOLLAR____DigitalOutput__, this );
        m_DigitalOutputList.Add( CHANNEL_4_MUTE_FB__DOLLAR____DigitalOutput__, CHANNEL_4_MUTE_FB__DOLLAR__ );
        
        CHANNEL_1_REFERENCE__DOLLAR__ = new AnalogInput( CHANNEL_1_REFERENCE__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_1_REFERENCE__DOLLAR____AnalogSerialInput__, CHANNEL_1_REFERENCE__DOLLAR__ );
        
        CHANNEL_1_ATTACK__DOLLAR__ = new AnalogInput( CHANNEL_1_ATTACK__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_1_ATTACK__DOLLAR____AnalogSerialInput__, CHANNEL_1_ATTACK__DOLLAR__ );
        
        CHANNEL_1_RELEASE__DOLLAR__ = new AnalogInput( CHANNEL_1_RELEASE__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_1_RELEASE__DOLLAR____AnalogSerialInput__, CHANNEL_1_RELEASE__DOLLAR__ );
        
        CHANNEL_2_REFERENCE__DOLLAR__ = new AnalogInput( CHANNEL_2_REFERENCE__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_2_REFERENCE__DOLLAR____AnalogSerialInput__, CHANNEL_2_REFERENCE__DOLLAR__ );
        
        CHANNEL_2_ATTACK__DOLLAR__ = new AnalogInput( CHANNEL_2_ATTACK__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_2_ATTACK__DOLLAR____AnalogSerialInput__, CHANNEL_2_ATTACK__DOLLAR__ );
        
        CHANNEL_2_RELEASE__DOLLAR__ = new AnalogInput( CHANNEL_2_RELEASE__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_2_RELEASE__DOLLAR____AnalogSerialInput__, CHANNEL_2_RELEASE__DOLLAR__ );
        
        CHANNEL_3_REFERENCE__DOLLAR__ = new AnalogInput( CHANNEL_3_REFERENCE__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_3_REFERENCE__DOLLAR____AnalogSerialInput__, CHANNEL_3_REFERENCE__DOLLAR__ );
        
        CHANNEL_3_ATTACK__DOLLAR__ = new AnalogInput( CHANNEL_3_ATTACK__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_3_ATTACK__DOLLAR____AnalogSerialInput__, CHANNEL_3_ATTACK__DOLLAR__ );
        
        CHANNEL_3_RELEASE__DOLLAR__ = new AnalogInput( CHANNEL_3_RELEASE__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_3_RELEASE__DOLLAR____AnalogSerialInput__, CHANNEL_3_RELEASE__DOLLAR__ );
        
        CHANNEL_4_REFERENCE__DOLLAR__ = new AnalogInput( CHANNEL_4_REFERENCE__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_4_REFERENCE__DOLLAR____AnalogSerialInput__, CHANNEL_4_REFERENCE__DOLLAR__ );
        
        CHANNEL_4_ATTACK__DOLLAR__ = new AnalogInput( CHANNEL_4_ATTACK__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_4_ATTACK__DOLLAR____AnalogSerialInput__, CHANNEL_4_ATTACK__DOLLAR__ );
        
        CHANNEL_4_RELEASE__DOLLAR__ = new AnalogInput( CHANNEL_4_RELEASE__DOLLAR____AnalogSerialInput__, this );
        m_AnalogInputList.Add( CHANNEL_4_RELEASE__DOLLAR____AnalogSerialInput__, CHANNEL_4_RELEASE__DOLLAR__ );
        
        // Analog outputs in the four-per-channel order that PROCESSRXMESSAGE's level switch relies
        // on.
        CHANNEL_1_METER_FB__DOLLAR__ = new AnalogOutput( CHANNEL_1_METER_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_1_METER_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_1_METER_FB__DOLLAR__ );
        
        CHANNEL_1_REFERENCE_FB__DOLLAR__ = new AnalogOutput( CHANNEL_1_REFERENCE_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_1_REFERENCE_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_1_REFERENCE_FB__DOLLAR__ );
        
        CHANNEL_1_ATTACK_FB__DOLLAR__ = new AnalogOutput( CHANNEL_1_ATTACK_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_1_ATTACK_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_1_ATTACK_FB__DOLLAR__ );
        
        CHANNEL_1_RELEASE_FB__DOLLAR__ = new AnalogOutput( CHANNEL_1_RELEASE_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_1_RELEASE_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_1_RELEASE_FB__DOLLAR__ );
        
        CHANNEL_2_METER_FB__DOLLAR__ = new AnalogOutput( CHANNEL_2_METER_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_2_METER_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_2_METER_FB__DOLLAR__ );
        
        CHANNEL_2_REFERENCE_FB__DOLLAR__ = new AnalogOutput( CHANNEL_2_REFERENCE_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_2_REFERENCE_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_2_REFERENCE_FB__DOLLAR__ );
        
        CHANNEL_2_ATTACK_FB__DOLLAR__ = new AnalogOutput( CHANNEL_2_ATTACK_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_2_ATTACK_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_2_ATTACK_FB__DOLLAR__ );
        
        CHANNEL_2_RELEASE_FB__DOLLAR__ = new AnalogOutput( CHANNEL_2_RELEASE_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_2_RELEASE_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_2_RELEASE_FB__DOLLAR__ );
        
        CHANNEL_3_METER_FB__DOLLAR__ = new AnalogOutput( CHANNEL_3_METER_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_3_METER_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_3_METER_FB__DOLLAR__ );
        
        CHANNEL_3_REFERENCE_FB__DOLLAR__ = new AnalogOutput( CHANNEL_3_REFERENCE_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_3_REFERENCE_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_3_REFERENCE_FB__DOLLAR__ );
        
        CHANNEL_3_ATTACK_FB__DOLLAR__ = new AnalogOutput( CHANNEL_3_ATTACK_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_3_ATTACK_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_3_ATTACK_FB__DOLLAR__ );
        
        CHANNEL_3_RELEASE_FB__DOLLAR__ = new AnalogOutput( CHANNEL_3_RELEASE_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_3_RELEASE_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_3_RELEASE_FB__DOLLAR__ );
        
        CHANNEL_4_METER_FB__DOLLAR__ = new AnalogOutput( CHANNEL_4_METER_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_4_METER_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_4_METER_FB__DOLLAR__ );
        
        CHANNEL_4_REFERENCE_FB__DOLLAR__ = new AnalogOutput( CHANNEL_4_REFERENCE_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_4_REFERENCE_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_4_REFERENCE_FB__DOLLAR__ );
        
        CHANNEL_4_ATTACK_FB__DOLLAR__ = new AnalogOutput( CHANNEL_4_ATTACK_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_4_ATTACK_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_4_ATTACK_FB__DOLLAR__ );
        
        CHANNEL_4_RELEASE_FB__DOLLAR__ = new AnalogOutput( CHANNEL_4_RELEASE_FB__DOLLAR____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CHANNEL_4_RELEASE_FB__DOLLAR____AnalogSerialOutput__, CHANNEL_4_RELEASE_FB__DOLLAR__ );
        
        // TX takes slot 16, after the sixteen analog outputs.
        TX__DOLLAR__ = new StringOutput( TX__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TX__DOLLAR____AnalogSerialOutput__, TX__DOLLAR__ );
        
        // The RX buffer holds up to 4000 bytes waiting to be gathered.
        RX__DOLLAR__ = new BufferInput( RX__DOLLAR____AnalogSerialInput__, 4000, this );
        m_StringInputList.Add( RX__DOLLAR____AnalogSerialInput__, RX__DOLLAR__ );
        
        // Both parameters are keyed 10 and 11 in the parameter list.
        METERRATE__DOLLAR__ = new UShortParameter( METERRATE__DOLLAR____Parameter__, this );
        m_ParameterList.Add( METERRATE__DOLLAR____Parameter__, METERRATE__DOLLAR__ );
        CARD__DOLLAR__ = new UShortParameter( CARD__DOLLAR____Parameter__, this );
        m_ParameterList.Add( CARD__DOLLAR____Parameter__, CARD__DOLLAR__ );
        
        // The wait delegates must exist before the subscribe and meter push handlers call
        // CreateWait.
        __SPLS_TMPVAR__WAITLABEL_0___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_0___CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_1___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_1___CallbackFn );
        
        // Push handlers for the subscribe and unsubscribe inputs.
        SUBSCRIBE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( SUBSCRIBE__DOLLAR___OnPush_0, false ) );
        UNSUBSCRIBE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( UNSUBSCRIBE__DOLLAR___OnPush_1, false ) );
        METER_SUBSCRIBE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( METER_SUBSCRIBE__DOLLAR___OnPush_2, false ) );
        // The meter input is the only one with a release handler; it sends the meter frames with
        // leading byte 0x8F.
        METER_SUBSCRIBE__DOLLAR__.OnDigitalRelease.Add( new InputChangeHandlerWrapper( METER_SUBSCRIBE__DOLLAR___OnRelease_3, false ) );
        // One change handler per analog input, each sending a frame for its own state variable.
        CHANNEL_1_REFERENCE__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_1_REFERENCE__DOLLAR___OnChange_4, false ) );
        CHANNEL_1_ATTACK__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_1_ATTACK__DOLLAR___OnChange_5, false ) );
        CHANNEL_1_RELEASE__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_1_RELEASE__DOLLAR___OnChange_6, false ) );
        CHANNEL_2_REFERENCE__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_2_REFERENCE__DOLLAR___OnChange_7, false ) );
        CHANNEL_2_ATTACK__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_2_ATTACK__DOLLAR___OnChange_8, false ) );
        CHANNEL_2_RELEASE__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_2_RELEASE__DOLLAR___OnChange_9, false ) );
        CHANNEL_3_REFERENCE__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_3_REFERENCE__DOLLAR___OnChange_10, false ) );
        CHANNEL_3_ATTACK__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_3_ATTACK__DOLLAR___OnChange_11, false ) );
        CHANNEL_3_RELEASE__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_3_RELEASE__DOLLAR___OnChange_12, false ) );
        CHANNEL_4_REFERENCE__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_4_REFERENCE__DOLLAR___OnChange_13, false ) );
        CHANNEL_4_ATTACK__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_4_ATTACK__DOLLAR___OnChange_14, false ) );
        CHANNEL_4_RELEASE__DOLLAR__.OnAnalogChange.Add( new InputChangeHandlerWrapper( CHANNEL_4_RELEASE__DOLLAR___OnChange_15, false ) );
        // Mute handlers respond to pushes only; releases on these inputs do nothing.
        CHANNEL_1_MUTEON__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_1_MUTEON__DOLLAR___OnPush_16, false ) );
        CHANNEL_1_MUTEOFF__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_1_MUTEOFF__DOLLAR___OnPush_17, false ) );
        CHANNEL_1_MUTETOGGLE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_1_MUTETOGGLE__DOLLAR___OnPush_18, false ) );
        CHANNEL_2_MUTEON__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_2_MUTEON__DOLLAR___OnPush_19, false ) );
        CHANNEL_2_MUTEOFF__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_2_MUTEOFF__DOLLAR___OnPush_20, false ) );
        CHANNEL_2_MUTETOGGLE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_2_MUTETOGGLE__DOLLAR___OnPush_21, false ) );
        CHANNEL_3_MUTEON__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_3_MUTEON__DOLLAR___OnPush_22, false ) );
        CHANNEL_3_MUTEOFF__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_3_MUTEOFF__DOLLAR___OnPush_23, false ) );
        CHANNEL_3_MUTETOGGLE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_3_MUTETOGGLE__DOLLAR___OnPush_24, false ) );
        CHANNEL_4_MUTEON__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_4_MUTEON__DOLLAR___OnPush_25, false ) );
        CHANNEL_4_MUTEOFF__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_4_MUTEOFF__DOLLAR___OnPush_26, false ) );
        CHANNEL_4_MUTETOGGLE__DOLLAR__.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNEL_4_MUTETOGGLE__DOLLAR___OnPush_27, false ) );
        // Only the RX handler, which loops on Gather, is registered with true as the second
        // argument; every other handler passes false.
        RX__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( RX__DOLLAR___OnChange_28, true ) );
        
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        // Attaches the member-less NVRAM structure to the base object.
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// The constructor only forwards the instance name, reference and encoding to SplusObject; all
    /// setup happens in LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_JALVAREX ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    
    
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, giving an integer result in place of a bool.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
/// <summary>
/// Event wrapper that reports the bool results of Reset, Set and Wait as 1 or 0.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    /// <summary>
    /// Returns 1 when base.Wait returns true within timeOutInMs, otherwise 0.
    /// </summary>
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}
/// <summary>
/// Mutex wrapper; WaitForMutex reports its bool result as 1 or 0.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}
/// <summary>
/// Structure attribute on the NVRAM class, which holds no fields.
/// </summary>
[Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase 
{ 
    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
    
}

}
}
