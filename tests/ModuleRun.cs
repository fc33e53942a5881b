using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

// Modules print user notices to the one standard error, which a test may capture.
[assembly: Xunit.CollectionBehavior( DisableTestParallelization = true )]

/// <summary>One module run through the start program's host, as the control processor joins it.</summary>
sealed class ModuleRun
{
    public const string Handshake = @"Send Name7 Node \x00\x05\x03\x03\x03\x03\x03";
    private readonly ModuleHost host;
    private readonly List<string> written = new List<string>();

    public ModuleRun( string module, params string[] parameters )
    {
        host = new ModuleHost( module );
        host.Output += ( name, value ) =>
        {
            lock ( written )
                written.Add( $"{name} = {value}" );
        };
        foreach ( string parameter in parameters )
        {
            string[] nameAndValue = parameter.Split( '=', 2 );
            host.SetParameter( nameAndValue[0], nameAndValue[1] );
        }
        host.Start();
    }

    /// <summary>Drives one input, waits until the module is idle, and returns all it wrote meanwhile.</summary>
    public string[] Drive( string name, string value )
    {
        lock ( written )
            written.Clear();
        host.Drive( name, value );
        Assert.True( Task.Run( host.Module.WaitUntilIdle ).Wait( 10000 ), "the module is still busy" );
        lock ( written )
            return written.ToArray();
    }

    /// <summary>Sends on RX$ the DSP's bytes, given in hex.</summary>
    public string[] Receive( string hex )
    {
        return Drive( "RX$", Text( hex ) );
    }

    public static string Tx( string hex )
    {
        return "TX$ = " + Text( hex );
    }

    private static string Text( string hex )
    {
        return ModuleHost.Escape( new string( hex.Split( ' ' ).Select( b => (char)Convert.ToByte( b, 16 ) ).ToArray() ) );
    }
}
