/*
 * Runs the built program as a separate dotnet process, with a module name and parameters as
 * arguments. It feeds the program typed input lines on standard input and checks its exit code,
 * standard output and standard error.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class StartTests
{
    private static (int Code, string Output, string Error) Start( string input, params string[] args )
    {
        ProcessStartInfo start = new ProcessStartInfo( "dotnet" )
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.ArgumentList.Add( Path.Combine( AppContext.BaseDirectory, "example.dll" ) );
        foreach ( string arg in args )
            start.ArgumentList.Add( arg );
        using Process program = Process.Start( start );
        program.StandardInput.Write( input );
        // Closing standard input ends the input lines so the program can finish and exit.
        program.StandardInput.Close();
        // Standard error is read in the background while standard output is read to the end, so
        // neither full pipe can block the child.
        var error = program.StandardError.ReadToEndAsync();
        string output = program.StandardOutput.ReadToEnd();
        program.WaitForExit();
        return ( program.ExitCode, output, error.Result );
    }

    [Fact]
    public void StartRunsTheNamedModuleOnTypedLines()
    {
        var run = Start( "RX$ Send Name7 Node \\x00\\x05\\x03\\x03\\x03\\x03\\x03\nINPUT$ 2\nOUTPUT_MUTE$[3] 1\nNOSUCH$ 1\n"
            + "RX$ \\x06\\x02\\x88\\x00\\x05\\x03\\x00\\x01\\x1B\\x82\\x01\\x01\\x00\\x00\\x00\\x01\\x8C\\x03\\x03\\x03\\x03\\x03\n",
            "MATRIX_ROUTER", "OBJECTID$=\\x00\\x01\\x02", "IMAXOUTPUT=1", "NOSUCH=1" );

        Assert.Equal( 0, run.Code );
        Assert.Equal( "TX$ = Send Name7 = \\x00\\x01\\x1B\\x82\\x03\\x03\\x03\\x03\\x03\n"
            + "TX$ = \\x02\\x88\\x00\\x05\\x1B\\x83\\x00\\x01\\x1B\\x82\\x01\\x01\\x00\\x00\\x00\\x01\\x8C\\x03\n"
            + "OUTPUT_MUTE_FB$[3] = 1\n", run.Output );
        // An unknown parameter or input only writes a notice, and the run still exits with 0;
        // INPUT$ writes nothing to standard output.
        Assert.Equal( "no parameter named NOSUCH\nno input named NOSUCH$\n", run.Error );
    }

    [Fact]
    public void StartSaysAModuleThatDoesNotExist()
    {
        var run = Start( "", "MIXER_ROUTER" );

        Assert.Equal( 2, run.Code );
        Assert.Equal( "no module named MIXER_ROUTER\n", run.Error );
    }
}
