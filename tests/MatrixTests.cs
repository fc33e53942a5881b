/*
 * Checks the two matrix modules: output mutes and mixer gains sent as frames, subscription to
 * every output, and replies turned into feedback. Start builds a module with an object id and an
 * output count, answers the handshake and, unless told not to, selects input 2. Mute and gain
 * inputs are indexed by output, and the expected frames differ only where that output, the input
 * or the value differs.
 */
using System;
using System.IO;
using Xunit;
using static ModuleRun;

public class MatrixTests
{
    private const string MuteOn = "02 88 00 05 1B 83 00 01 1B 82 01 01 00 00 00 01 8C 03";
    private const string MuteOff = "02 88 00 05 1B 83 00 01 1B 82 01 01 00 00 00 00 8D 03";
    private const string MuteSubscribe = "02 89 00 05 1B 83 00 01 1B 82 01 01 00 00 00 00 8C 03";
    private const string MuteReply = "06 02 88 00 05 03 00 01 1B 82 01 01 00 00 00 01 8C 03 03 03 03 03";

    /// <summary>
    /// The handshake answer is dropped here because FramingTests checks it.
    /// </summary>
    private static ModuleRun Start( string module, int outputs, bool setInput = true )
    {
        ModuleRun run = new ModuleRun( module, @"OBJECTID$=\x00\x01\x02", $"IMAXOUTPUT={outputs}" );
        run.Drive( "RX$", Handshake );
        if ( setInput )
            run.Drive( "INPUT$", "2" );
        return run;
    }

    [Theory]
    [InlineData( "MATRIX_MIXER" )]
    [InlineData( "MATRIX_ROUTER" )]
    public void OutputMuteSetsTheCrosspointAndSubscribesWhileSubscribed( string module )
    {
        ModuleRun run = Start( module, 1 );

        Assert.Equal( new[] { Tx( MuteOn ) }, run.Drive( "OUTPUT_MUTE$[3]", "1" ) );
        Assert.Equal( new[] { Tx( MuteOff ) }, run.Drive( "OUTPUT_MUTE$[3]", "0" ) );
        run.Drive( "SUBSCRIBE$", "1" );
        // While subscribed, each mute set is followed by a subscribe frame for the same
        // crosspoint.
        Assert.Equal( new[] { Tx( MuteOn ), Tx( MuteSubscribe ) }, run.Drive( "OUTPUT_MUTE$[3]", "1" ) );
        Assert.Equal( new[] { Tx( MuteOff ), Tx( MuteSubscribe ) }, run.Drive( "OUTPUT_MUTE$[3]", "0" ) );
        run.Drive( "INPUT$", "0" );
        // After INPUT$ 0, the input byte after 1B 82 turns from 01 to 00 in both frames, and so
        // does the byte before the end.
        Assert.Equal( new[] { Tx( "02 88 00 05 1B 83 00 01 1B 82 01 00 00 00 00 01 8D 03" ), Tx( "02 89 00 05 1B 83 00 01 1B 82 01 00 00 00 00 00 8D 03" ) },
            run.Drive( "OUTPUT_MUTE$[3]", "1" ) );
    }

    [Theory]
    [InlineData( "MATRIX_MIXER" )]
    [InlineData( "MATRIX_ROUTER" )]
    public void InputCountsAsInputOneUntilInputIsSet( string module )
    {
        ModuleRun run = Start( module, 1, setInput: false );

        // With no INPUT$ driven, the frame matches the one for INPUT$ 0 above, and a reply with
        // that input byte is taken as this module's.
        Assert.Equal( new[] { Tx( "02 88 00 05 1B 83 00 01 1B 82 01 00 00 00 00 01 8D 03" ) }, run.Drive( "OUTPUT_MUTE$[3]", "1" ) );
        Assert.Equal( new[] { "OUTPUT_MUTE_FB$[3] = 1" }, run.Receive( "06 02 88 00 05 03 00 01 1B 82 01 00 00 00 00 01 8D 03 03 03 03 03" ) );
    }

    [Fact]
    public void MixerSubscribesEveryOutputsMuteAndGain()
    {
        ModuleRun run = Start( "MATRIX_MIXER", 2 );

        // Two outputs give one pair of frames each, mute then gain; the second output's frames
        // carry 81 where the first output's frames carry 01.
        Assert.Equal( new[]
        {
            Tx( "02 89 00 05 1B 83 00 01 1B 82 00 01 00 00 00 00 8D 03" ), Tx( "02 8E 00 05 1B 83 00 01 1B 82 40 01 00 00 00 00 CA 03" ),
            Tx( "02 89 00 05 1B 83 00 01 1B 82 00 81 00 00 00 00 0D 03" ), Tx( "02 8E 00 05 1B 83 00 01 1B 82 40 81 00 00 00 00 4A 03" ),
        }, run.Drive( "SUBSCRIBE$", "1" ) );
        Assert.Equal( new[]
        {
            Tx( "02 8A 00 05 1B 83 00 01 1B 82 00 01 00 00 00 00 8E 03" ), Tx( "02 8F 00 05 1B 83 00 01 1B 82 40 01 00 00 00 00 CB 03" ),
            Tx( "02 8A 00 05 1B 83 00 01 1B 82 00 81 00 00 00 00 0E 03" ), Tx( "02 8F 00 05 1B 83 00 01 1B 82 40 81 00 00 00 00 4B 03" ),
        }, run.Drive( "UNSUBSCRIBE$", "1" ) );
        // After unsubscribing, a mute set sends no subscribe frame.
        Assert.Equal( new[] { Tx( MuteOn ) }, run.Drive( "OUTPUT_MUTE$[3]", "1" ) );
    }

    [Fact]
    public void RouterSubscribesEveryOutputsMute()
    {
        ModuleRun run = Start( "MATRIX_ROUTER", 2 );

        Assert.Equal( new[]
        {
            Tx( "02 89 00 05 1B 83 00 01 1B 82 00 01 00 00 00 00 8D 03" ), Tx( "02 89 00 05 1B 83 00 01 1B 82 00 81 00 00 00 00 0D 03" ),
        }, run.Drive( "SUBSCRIBE$", "1" ) );
        Assert.Equal( new[]
        {
            Tx( "02 8A 00 05 1B 83 00 01 1B 82 00 01 00 00 00 00 8E 03" ), Tx( "02 8A 00 05 1B 83 00 01 1B 82 00 81 00 00 00 00 0E 03" ),
        }, run.Drive( "UNSUBSCRIBE$", "1" ) );
        Assert.Equal( new[] { Tx( MuteOn ) }, run.Drive( "OUTPUT_MUTE$[3]", "1" ) );
    }

    [Theory]
    [InlineData( "MATRIX_MIXER" )]
    [InlineData( "MATRIX_ROUTER" )]
    public void MuteReplyForThisObjectAndInputSetsTheFeedback( string module )
    {
        ModuleRun run = Start( module, 1 );

        // Replies for another object, with 1B 83 in place of 1B 82, and for another input are both
        // dropped.
        Assert.Empty( run.Receive( "06 02 88 00 05 03 00 01 1B 83 01 01 00 00 00 01 8D 03 03 03 03 03" ) );
        Assert.Empty( run.Receive( "06 02 88 00 05 03 00 01 1B 82 01 00 00 00 00 01 8D 03 03 03 03 03" ) );
        Assert.Equal( new[] { "OUTPUT_MUTE_FB$[3] = 1" }, run.Receive( MuteReply ) );
        Assert.Equal( new[] { "OUTPUT_MUTE_FB$[3] = 0" }, run.Receive( "06 02 88 00 05 03 00 01 1B 82 01 01 00 00 00 00 8D 03 03 03 03 03" ) );
    }

    [Fact]
    public void MixerGainReplySetsTheGainFeedbackRoundedUpPastHalfAPercent()
    {
        ModuleRun run = Start( "MATRIX_MIXER", 1 );

        Assert.Equal( new[] { "OUTPUT_GAIN_FB$[2] = 33422" }, run.Receive( "06 02 8D 00 05 03 00 01 1B 82 40 81 00 32 80 00 FB 03 03 03 03 03" ) );
        // A value past half a percent rounds up: 32 80 00 shows 33422, while 32 7F FF shows 32767.
        Assert.Equal( new[] { "OUTPUT_GAIN_FB$[2] = 32767" }, run.Receive( "06 02 8D 00 05 03 00 01 1B 82 40 81 00 32 7F FF 04 03 03 03 03 03" ) );
    }

    [Fact]
    public void MixerGainSetsThePercentOnceForEachNewValue()
    {
        ModuleRun run = Start( "MATRIX_MIXER", 1 );

        // The feedback line comes before the frame, and repeating the same gain writes neither.
        Assert.Equal( new[] { "OUTPUT_GAIN_FB$[2] = 32768", Tx( "02 8D 00 05 1B 83 00 01 1B 82 40 81 00 32 00 00 7B 03" ) },
            run.Drive( "OUTPUT_GAIN$[2]", "32768" ) );
        Assert.Empty( run.Drive( "OUTPUT_GAIN$[2]", "32768" ) );
    }

    [Fact]
    public void RouterReplyPastItsOutputsGivesAUserNoticeAndTheNextReplyIsHandled()
    {
        ModuleRun run = Start( "MATRIX_ROUTER", 1 );
        TextWriter error = Console.Error;
        StringWriter notices = new StringWriter();
        // Notices go to standard error, so it is swapped for a StringWriter and restored in
        // finally even if the assertion throws; ModuleRun turns off parallel tests for this
        // reason.
        Console.SetError( notices );
        try
        {
            // This reply's output byte 18 is past the single output, so it writes no feedback,
            // only the notice.
            Assert.Empty( run.Receive( "06 02 88 00 05 03 00 01 1B 82 18 01 00 00 00 01 95 03 03 03 03 03" ) );
        }
        finally
        {
            Console.SetError( error );
        }

        Assert.StartsWith( "RALRAREX SoundWeb London Matrix Router Error: ", notices.ToString() );
        // A good reply right after is still handled, so the bad one did not stall the RX$ stream.
        Assert.Equal( new[] { "OUTPUT_MUTE_FB$[3] = 1" }, run.Receive( MuteReply ) );
    }
}
