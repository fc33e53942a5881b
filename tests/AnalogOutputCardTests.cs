/*
 * Tests the JALVAREX module by driving named inputs and feeding replies through ModuleRun, then
 * comparing, in order, the results with exact hex frames. Each test starts from a fresh run built
 * by Start, with CARD$ set to 1 and METERRATE$ to 300, which has already received Handshake on
 * RX$. Drive results are compared with Tx applied to hex strings, and Receive results with "name =
 * value" lines. The stub's DigitalInput fires handlers only when its value changes, so several
 * tests drive an input back to 0 before driving it high again.
 */
using System.Linq;
using Xunit;
using static ModuleRun;

public class AnalogOutputCardTests
{
    /// <summary>
    /// Every test calls this first, so no state carries over between tests.
    /// </summary>
    private static ModuleRun Start()
    {
        ModuleRun run = new ModuleRun( "JALVAREX", "CARD$=1", "METERRATE$=300" );
        // Tests that need a reply, such as Receive or mute feedback, rely on this having been
        // received before anything else.
        run.Drive( "RX$", Handshake );
        return run;
    }

    [Theory]
    [InlineData( "CHANNEL_1_REFERENCE$", "32768", "02 8D 00 05 1B 83 00 00 01 00 01 00 32 00 00 B9 03", "02 8E 00 05 1B 83 00 00 01 00 01 00 00 00 00 88 03" )]
    [InlineData( "CHANNEL_1_ATTACK$", "32768", "02 8D 00 05 1B 83 00 00 01 00 1B 82 00 32 00 00 BA 03", "02 8E 00 05 1B 83 00 00 01 00 1B 82 00 00 00 00 8B 03" )]
    [InlineData( "CHANNEL_1_RELEASE$", "32768", "02 8D 00 05 1B 83 00 00 01 00 1B 83 00 32 00 00 BB 03", "02 8E 00 05 1B 83 00 00 01 00 1B 83 00 00 00 00 8A 03" )]
    [InlineData( "CHANNEL_2_REFERENCE$", "32768", "02 8D 00 05 1B 83 00 00 01 00 05 00 32 00 00 BD 03", "02 8E 00 05 1B 83 00 00 01 00 05 00 00 00 00 8C 03" )]
    [InlineData( "CHANNEL_2_ATTACK$", "32768", "02 8D 00 05 1B 83 00 00 01 00 1B 86 00 32 00 00 BE 03", "02 8E 00 05 1B 83 00 00 01 00 1B 86 00 00 00 00 8F 03" )]
    [InlineData( "CHANNEL_2_RELEASE$", "32768", "02 8D 00 05 1B 83 00 00 01 00 07 00 32 00 00 BF 03", "02 8E 00 05 1B 83 00 00 01 00 07 00 00 00 00 8E 03" )]
    [InlineData( "CHANNEL_3_REFERENCE$", "32768", "02 8D 00 05 1B 83 00 00 01 00 09 00 32 00 00 B1 03", "02 8E 00 05 1B 83 00 00 01 00 09 00 00 00 00 80 03" )]
    [InlineData( "CHANNEL_3_ATTACK$", "32768", "02 8D 00 05 1B 83 00 00 01 00 0A 00 32 00 00 B2 03", "02 8E 00 05 1B 83 00 00 01 00 0A 00 00 00 00 83 03" )]
    [InlineData( "CHANNEL_3_RELEASE$", "32768", "02 8D 00 05 1B 83 00 00 01 00 0B 00 32 00 00 B3 03", "02 8E 00 05 1B 83 00 00 01 00 0B 00 00 00 00 82 03" )]
    [InlineData( "CHANNEL_4_REFERENCE$", "32768", "02 8D 00 05 1B 83 00 00 01 00 0D 00 32 00 00 B5 03", "02 8E 00 05 1B 83 00 00 01 00 0D 00 00 00 00 84 03" )]
    [InlineData( "CHANNEL_4_ATTACK$", "32768", "02 8D 00 05 1B 83 00 00 01 00 0E 00 32 00 00 B6 03", "02 8E 00 05 1B 83 00 00 01 00 0E 00 00 00 00 87 03" )]
    [InlineData( "CHANNEL_4_RELEASE$", "32768", "02 8D 00 05 1B 83 00 00 01 00 0F 00 32 00 00 B7 03", "02 8E 00 05 1B 83 00 00 01 00 0F 00 00 00 00 86 03" )]
    [InlineData( "CHANNEL_1_MUTEON$", "1", "02 88 00 05 1B 83 00 00 01 07 D0 00 00 00 01 59 03", "02 89 00 05 1B 83 00 00 01 07 D0 00 00 00 00 59 03" )]
    [InlineData( "CHANNEL_1_MUTEOFF$", "1", "02 88 00 05 1B 83 00 00 01 07 D0 00 00 00 00 58 03", "02 89 00 05 1B 83 00 00 01 07 D0 00 00 00 00 59 03" )]
    [InlineData( "CHANNEL_2_MUTEON$", "1", "02 88 00 05 1B 83 00 00 01 07 D1 00 00 00 01 58 03", "02 89 00 05 1B 83 00 00 01 07 D1 00 00 00 00 58 03" )]
    [InlineData( "CHANNEL_2_MUTEOFF$", "1", "02 88 00 05 1B 83 00 00 01 07 D1 00 00 00 00 59 03", "02 89 00 05 1B 83 00 00 01 07 D1 00 00 00 00 58 03" )]
    [InlineData( "CHANNEL_3_MUTEON$", "1", "02 88 00 05 1B 83 00 00 01 07 D2 00 00 00 01 5B 03", "02 89 00 05 1B 83 00 00 01 07 D2 00 00 00 00 5B 03" )]
    [InlineData( "CHANNEL_3_MUTEOFF$", "1", "02 88 00 05 1B 83 00 00 01 07 D2 00 00 00 00 5A 03", "02 89 00 05 1B 83 00 00 01 07 D2 00 00 00 00 5B 03" )]
    [InlineData( "CHANNEL_4_MUTEON$", "1", "02 88 00 05 1B 83 00 00 01 07 D3 00 00 00 01 5A 03", "02 89 00 05 1B 83 00 00 01 07 D3 00 00 00 00 5A 03" )]
    [InlineData( "CHANNEL_4_MUTEOFF$", "1", "02 88 00 05 1B 83 00 00 01 07 D3 00 00 00 00 5B 03", "02 89 00 05 1B 83 00 00 01 07 D3 00 00 00 00 5A 03" )]
    public void ChannelInputSetsItsStateVariableAndSubscribesWhileSubscribed( string input, string value, string set, string subscribe )
    {
        // Each row's MUTEON and MUTEOFF tails reappear as the on and off frames in
        // MuteToggleSendsTheOppositeOfTheMuteFeedback. Each row's subscribe column reappears in
        // SubscribeCoversEveryChannelsPercentsAndMute.
        ModuleRun run = Start();

        // Before SUBSCRIBE$ only the set frame may appear, because Assert.Equal compares the whole
        // sequence, element by element in order.
        Assert.Equal( new[] { Tx( set ) }, run.Drive( input, value ) );
        // Drives the input back to 0 so the later drive is again a change. For a digital input,
        // driving 1 twice in a row would fire its push handlers only once.
        run.Drive( input, "0" );
        // The frames this returns are checked in SubscribeCoversEveryChannelsPercentsAndMute and
        // ignored here.
        run.Drive( "SUBSCRIBE$", "1" );
        // Once subscribed, the same drive must yield the set frame followed by this row's
        // subscribe frame, in that order.
        Assert.Equal( new[] { Tx( set ), Tx( subscribe ) }, run.Drive( input, value ) );
    }

    [Theory]
    [InlineData( "1", "D0 00 00 00 01 59", "D0 00 00 00 00 58" )]
    [InlineData( "2", "D1 00 00 00 01 58", "D1 00 00 00 00 59" )]
    [InlineData( "3", "D2 00 00 00 01 5B", "D2 00 00 00 00 5A" )]
    [InlineData( "4", "D3 00 00 00 01 5A", "D3 00 00 00 00 5B" )]
    public void MuteToggleSendsTheOppositeOfTheMuteFeedback( string channel, string on, string off )
    {
        ModuleRun run = Start();

        // With no feedback received yet, the toggle sends the same frame as the channel's MUTEON
        // row in the theory above.
        Assert.Equal( new[] { Tx( $"02 88 00 05 1B 83 00 00 01 07 {on} 03" ) }, run.Drive( $"CHANNEL_{channel}_MUTETOGGLE$", "1" ) );
        // Releases the toggle so the next drive to 1 is a fresh push.
        run.Drive( $"CHANNEL_{channel}_MUTETOGGLE$", "0" );
        // The reply must change exactly one output, the channel's mute feedback, to 1.
        Assert.Equal( new[] { $"CHANNEL_{channel}_MUTE_FB$ = 1" }, run.Receive( $"02 88 00 05 03 00 00 01 07 {on} 03 03 03 03 03" ) );
        // After that feedback the same push sends the channel's MUTEOFF frame instead.
        Assert.Equal( new[] { Tx( $"02 88 00 05 1B 83 00 00 01 07 {off} 03" ) }, run.Drive( $"CHANNEL_{channel}_MUTETOGGLE$", "1" ) );
    }

    [Fact]
    public void SubscribeCoversEveryChannelsPercentsAndMute()
    {
        ModuleRun run = Start();

        // Sixteen frames in this exact order, four per channel. Each row lists one channel's tails
        // in the order of the first theory's reference, attack, release and mute rows.
        Assert.Equal( new[]
        {
            "00 01 00 00 00 00 88", "00 1B 82 00 00 00 00 8B", "00 1B 83 00 00 00 00 8A", "07 D0 00 00 00 00 59",
            "00 05 00 00 00 00 8C", "00 1B 86 00 00 00 00 8F", "00 07 00 00 00 00 8E", "07 D1 00 00 00 00 58",
            "00 09 00 00 00 00 80", "00 0A 00 00 00 00 83", "00 0B 00 00 00 00 82", "07 D2 00 00 00 00 5B",
            "00 0D 00 00 00 00 84", "00 0E 00 00 00 00 87", "00 0F 00 00 00 00 86", "07 D3 00 00 00 00 5A",
        }.Select( ( tail, i ) => Tx( $"02 {( i % 4 == 3 ? "89" : "8E" )} 00 05 1B 83 00 00 01 {tail} 03" ) ), run.Drive( "SUBSCRIBE$", "1" ) );
        // Unsubscribing uses the same sixteen positions. Every tail's last byte and the second
        // byte of every frame differ from the subscribe list.
        Assert.Equal( new[]
        {
            "00 01 00 00 00 00 89", "00 1B 82 00 00 00 00 8A", "00 1B 83 00 00 00 00 8B", "07 D0 00 00 00 00 5A",
            "00 05 00 00 00 00 8D", "00 1B 86 00 00 00 00 8E", "00 07 00 00 00 00 8F", "07 D1 00 00 00 00 5B",
            "00 09 00 00 00 00 81", "00 0A 00 00 00 00 82", "00 0B 00 00 00 00 83", "07 D2 00 00 00 00 58",
            "00 0D 00 00 00 00 85", "00 0E 00 00 00 00 86", "00 0F 00 00 00 00 87", "07 D3 00 00 00 00 59",
        }.Select( ( tail, i ) => Tx( $"02 {( i % 4 == 3 ? "8A" : "8F" )} 00 05 1B 83 00 00 01 {tail} 03" ) ), run.Drive( "UNSUBSCRIBE$", "1" ) );
    }

    [Fact]
    public void MeterSubscribeSendsEachMeterWithTheRateAndReleaseEndsIt()
    {
        ModuleRun run = Start();

        // Driving METER_SUBSCRIBE$ high must yield exactly these four frames, one per channel, in
        // channel order.
        Assert.Equal( new[]
        {
            Tx( "02 8E 00 05 1B 83 00 00 01 00 00 00 00 01 2C A4 03" ), Tx( "02 8E 00 05 1B 83 00 00 01 00 04 00 00 01 2C A0 03" ),
            Tx( "02 8E 00 05 1B 83 00 00 01 00 08 00 00 01 2C AC 03" ), Tx( "02 8E 00 05 1B 83 00 00 01 00 0C 00 00 01 2C A8 03" ),
        }, run.Drive( "METER_SUBSCRIBE$", "1" ) );
        // The drive to 0 is a fall, so it fires the release handlers, which must send four
        // different frames in the same channel order.
        Assert.Equal( new[]
        {
            Tx( "02 8F 00 05 1B 83 00 00 01 00 00 00 00 01 2C A5 03" ), Tx( "02 8F 00 05 1B 83 00 00 01 00 04 00 00 01 2C A1 03" ),
            Tx( "02 8F 00 05 1B 83 00 00 01 00 08 00 00 01 2C AD 03" ), Tx( "02 8F 00 05 1B 83 00 00 01 00 0C 00 00 01 2C A9 03" ),
        }, run.Drive( "METER_SUBSCRIBE$", "0" ) );
    }

    [Theory]
    [InlineData( "00", "CHANNEL_1_METER_FB$" )]
    [InlineData( "01", "CHANNEL_1_REFERENCE_FB$" )]
    [InlineData( "1B 82", "CHANNEL_1_ATTACK_FB$" )]
    [InlineData( "1B 83", "CHANNEL_1_RELEASE_FB$" )]
    [InlineData( "04", "CHANNEL_2_METER_FB$" )]
    [InlineData( "05", "CHANNEL_2_REFERENCE_FB$" )]
    [InlineData( "1B 86", "CHANNEL_2_ATTACK_FB$" )]
    [InlineData( "07", "CHANNEL_2_RELEASE_FB$" )]
    [InlineData( "08", "CHANNEL_3_METER_FB$" )]
    [InlineData( "09", "CHANNEL_3_REFERENCE_FB$" )]
    [InlineData( "0A", "CHANNEL_3_ATTACK_FB$" )]
    [InlineData( "0B", "CHANNEL_3_RELEASE_FB$" )]
    [InlineData( "0C", "CHANNEL_4_METER_FB$" )]
    [InlineData( "0D", "CHANNEL_4_REFERENCE_FB$" )]
    [InlineData( "0E", "CHANNEL_4_ATTACK_FB$" )]
    [InlineData( "0F", "CHANNEL_4_RELEASE_FB$" )]
    public void PercentReplyForThisCardSetsItsFeedbackRoundedUpPastHalfAPercent( string stateVariable, string output )
    {
        ModuleRun run = Start();

        // This reply differs from the next one only where the next has "01" after "00 00". The
        // test expects it to change no output at all.
        Assert.Empty( run.Receive( $"02 8D 00 05 03 00 00 1B 82 00 {stateVariable} 00 32 80 00 00 03 03 03 03 03" ) );
        // Exactly one output, the one named in the row, must take the value 33422.
        Assert.Equal( new[] { output + " = 33422" }, run.Receive( $"02 8D 00 05 03 00 00 01 00 {stateVariable} 00 32 80 00 00 03 03 03 03 03" ) );
        // Here only the two bytes before the final "00" differ from the previous reply, and the
        // expected value becomes 32767.
        Assert.Equal( new[] { output + " = 32767" }, run.Receive( $"02 8D 00 05 03 00 00 01 00 {stateVariable} 00 32 7F FF 00 03 03 03 03 03" ) );
    }
}
