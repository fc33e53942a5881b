/*
 * Runs modules through ModuleRun and checks what they write to TX$ for the handshake text, for
 * messages split or joined across RX$ chunks, and for preset recall inputs. Each Drive call
 * returns only the lines written while that one input was handled, so every assertion sees just
 * the output of its own step.
 */
using Xunit;
using static ModuleRun;

public class FramingTests
{
    [Theory]
    [InlineData( "JALVAREX", "CARD$=2", @"Send Name7 = \x1B\x82\x03\x03\x03\x03\x03" )]
    [InlineData( "MATRIX_MIXER", @"OBJECTID$=\x00\x01\x02", @"Send Name7 = \x00\x01\x1B\x82\x03\x03\x03\x03\x03" )]
    [InlineData( "MATRIX_ROUTER", @"OBJECTID$=\x00\x01\x02", @"Send Name7 = \x00\x01\x1B\x82\x03\x03\x03\x03\x03" )]
    public void HandshakeAnswersWithTheEscapedObject( string module, string parameter, string answer )
    {
        ModuleRun run = new ModuleRun( module, parameter );

        Assert.Equal( new[] { "TX$ = " + answer }, run.Drive( "RX$", Handshake ) );
    }

    [Fact]
    public void RxMessagesAreFramedOnFiveEndBytesWhateverTheirChunks()
    {
        ModuleRun run = new ModuleRun( "MATRIX_MIXER", @"OBJECTID$=\x00\x01\x02" );

        // Half a message writes nothing; the module holds it until the rest arrives in the next
        // chunk.
        Assert.Empty( run.Drive( "RX$", "Send Name7 No" ) );
        Assert.Equal( new[] { @"TX$ = Send Name7 = \x00\x01\x1B\x82\x03\x03\x03\x03\x03" },
            run.Drive( "RX$", @"de \x00\x05\x03\x03\x03\x03\x03" ) );
        // Two whole messages in one chunk give two answers in order, each naming its own sender.
        Assert.Equal( new[] { @"TX$ = Send Name1 = \x00\x01\x1B\x82\x03\x03\x03\x03\x03", @"TX$ = Send Name2 = \x00\x01\x1B\x82\x03\x03\x03\x03\x03" },
            run.Drive( "RX$", @"Send Name1 Node \x00\x05\x03\x03\x03\x03\x03Send Name2 Node \x00\x05\x03\x03\x03\x03\x03" ) );
    }

    [Theory]
    [InlineData( "RECALLPRESET$_0", "02 8C 00 00 00 00 8C 03" )]
    [InlineData( "RECALLPRESET$[3]", "02 8C 00 00 00 1B 83 8F 03" )]
    [InlineData( "RECALLPRESET$[142]", "02 8C 00 00 00 8E 1B 82 03" )]
    public void PresetRecallSendsAFramedEscapedCommand( string input, string frame )
    {
        ModuleRun run = new ModuleRun( "PARAMETER_PRESETS" );

        Assert.Equal( new[] { Tx( frame ) }, run.Drive( input, "1" ) );
        // Only a 1 recalls the preset; a 0 on the same input leaves TX$ silent.
        Assert.Empty( run.Drive( input, "0" ) );
    }
}
