// The start: runs one module as the control processor would, with standard input as its panel
// and as the DSP's port, and standard output showing every value the module writes.
//   dotnet run --project example -- <MODULE> [NAME=VALUE ...]
using System;

public static class Program
{
    public static int Main( string[] args )
    {
        if ( args.Length == 0 )
        {
            Console.Error.WriteLine( "usage: example <MODULE> [NAME=VALUE ...]" );
            return 2;
        }
        ModuleHost host;
        try
        {
            host = new ModuleHost( args[0] );
        }
        catch ( ArgumentException e )
        {
            Console.Error.WriteLine( e.Message );
            return 2;
        }
        host.Output += ( name, value ) => Console.WriteLine( $"{name} = {value}" );
        for ( int i = 1; i < args.Length; i++ )
        {
            string[] parameter = args[i].Split( '=', 2 );
            Try( () => host.SetParameter( parameter[0], parameter.Length > 1 ? parameter[1] : "" ) );
        }
        host.Start();
        string line;
        while ( ( line = Console.ReadLine() ) != null )
        {
            string[] input = line.Split( ' ', 2 );
            if ( input[0].Length > 0 )
                Try( () => host.Drive( input[0], input.Length > 1 ? input[1] : "" ) );
            host.Module.WaitUntilIdle();
        }
        return 0;
    }

    private static void Try( Action action )
    {
        try
        {
            action();
        }
        catch ( Exception e ) when ( e is ArgumentException || e is FormatException || e is OverflowException )
        {
            Console.Error.WriteLine( e.Message );
        }
    }
}
