/*
 * Checks the SELVOTEC module on one state variable. Start sets its object id and state variable
 * before the handshake, and the tests then drive VALUE$, SUBSCRIBE$, UNSUBSCRIBE$ and RX$ replies
 * against it.
 */
using Xunit;
using static ModuleRun;

public class GenericPercentTests
{
    private const string Set = "02 8D 00 05 1B 83 00 01 1B 82 01 1B 82 00 32 00 00 B9 03";

    private static ModuleRun Start()
    {
        ModuleRun run = new ModuleRun( "SELVOTEC" );
        run.Drive( "OBJECTID$", @"\x00\x01\x02" );
        run.Drive( "STATEVARIABLE$", "258" );
        Assert.Equal( new[] { @"TX$ = Send Name7 = \x00\x01\x1B\x82\x03\x03\x03\x03\x03" }, run.Drive( "RX$", Handshake ) );
        return run;
    }

    [Fact]
    public void ValueSetsThePercentAndShowsANewValue()
    {
        ModuleRun run = Start();

        Assert.Equal( new[] { "VALUE_FB$ = 32768", Tx( Set ) }, run.Drive( "VALUE$", "32768" ) );
        // A repeated value writes neither feedback nor a frame.
        Assert.Empty( run.Drive( "VALUE$", "32768" ) );
    }

    [Fact]
    public void SubscribeAndUnsubscribeTheStateVariable()
    {
        ModuleRun run = Start();

        Assert.Equal( new[] { Tx( "02 8E 00 05 1B 83 00 01 1B 82 01 1B 82 00 00 00 00 88 03" ) }, run.Drive( "SUBSCRIBE$", "1" ) );
        Assert.Equal( new[] { Tx( "02 8F 00 05 1B 83 00 01 1B 82 01 1B 82 00 00 00 00 89 03" ) }, run.Drive( "UNSUBSCRIBE$", "1" ) );
    }

    [Fact]
    public void PercentReplyForThisStateVariableSetsTheFeedback()
    {
        ModuleRun run = Start();

        // This reply differs from the next one only in one escaped byte of its address and in its
        // last byte, and it writes no feedback.
        Assert.Empty( run.Receive( "06 02 8D 00 05 03 00 01 1B 82 01 1B 83 00 32 80 00 38 03 03 03 03 03" ) );
        Assert.Equal( new[] { "VALUE_FB$ = 33422" }, run.Receive( "06 02 8D 00 05 03 00 01 1B 82 01 1B 82 00 32 80 00 39 03 03 03 03 03" ) );
    }
}
