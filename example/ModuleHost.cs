// The host's part of the SIMPL program on the control processor: it creates one module, sets its
// parameters and joins its signals to the names under which the module declares them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Crestron.Logos.SplusObjects;

public class ModuleHost
{
    /// <summary>
    /// The constructor searches only these module classes, and its part must match exactly one
    /// class name, ignoring case. "jalvarex" picks the first one; "SOUNDWEB" appears in three names
    /// and is rejected with "SOUNDWEB names 3 modules".
    /// </summary>
    public static readonly Type[] Modules =
    {
        typeof( UserModule_JALVAREX.UserModuleClass_JALVAREX ),
        typeof( UserModule_SELVOTEC.UserModuleClass_SELVOTEC ),
        typeof( UserModule_RALRAREX_SOUNDWEB_LONDON_MATRIX_MIXER_V5_4.UserModuleClass_RALRAREX_SOUNDWEB_LONDON_MATRIX_MIXER_V5_4 ),
        typeof( UserModule_RALRAREX_SOUNDWEB_LONDON_MATRIX_ROUTER_V5_4.UserModuleClass_RALRAREX_SOUNDWEB_LONDON_MATRIX_ROUTER_V5_4 ),
        typeof( UserModule_RALRAREX_SOUNDWEB_LONDON_PARAMETER_PRESETS_V5_4.UserModuleClass_RALRAREX_SOUNDWEB_LONDON_PARAMETER_PRESETS_V5_4 ),
    };

    public readonly SplusObject Module;
    private readonly Dictionary<string, object> signals = new Dictionary<string, object>();
    /// <summary>
    /// Keyed by reference identity because CrestronString, and so StringInput, StringOutput and
    /// StringParameter, bases Equals and GetHashCode on the current text. With the default
    /// comparer, two outputs holding the same text would share one key, and an output whose text
    /// changed after Join could no longer be found.
    /// </summary>
    private readonly Dictionary<object, string> names = new Dictionary<object, string>( ReferenceEqualityComparer.Instance );

    /// <summary>Every value the module writes to an output: its name, then the value as printed.</summary>
    public event Action<string, string> Output;

    /// <summary>Creates the module whose class name holds the given part, and runs LogosSplusInitialize.</summary>
    public ModuleHost( string modulePart )
    {
        Type[] found = Modules.Where( type => type.Name.Contains( modulePart, StringComparison.OrdinalIgnoreCase ) ).ToArray();
        if ( found.Length != 1 )
            throw new ArgumentException( found.Length == 0 ? $"no module named {modulePart}" : $"{modulePart} names {found.Length} modules" );
        // The instance name passed to SplusObject's constructor is the class name, the reference
        // id is "1", and the encoding is ASCII.
        Module = (SplusObject)Activator.CreateInstance( found[0], found[0].Name, "1", CrestronStringEncoding.eEncodingASCII );
        // Fields are read only after this call. Any signal field that is still null when the scan
        // reads it fails the checks below and is never joined.
        Module.LogosSplusInitialize();
        foreach ( FieldInfo field in found[0].GetFields( BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ) )
        {
            // A field that stands for a declared "$" name uses "__DOLLAR__" in its place, so a
            // field named RX__DOLLAR__ is joined as "RX$", the name that Drive and SetParameter
            // take.
            string name = field.Name.Replace( "__DOLLAR__", "$" );
            object value = field.GetValue( Module );
            // Each element of an InOutArray is joined under its own 1-based name. A three-element
            // array X$ gives "X$[1]", "X$[2]" and "X$[3]", which matches the indexer's index - 1
            // mapping.
            if ( value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof( InOutArray<> ) )
            {
                // The parameter types are given because InOutArray has both an int and a uint
                // indexer, and GetProperty("Item") by name alone would be ambiguous.
                PropertyInfo item = value.GetType().GetProperty( "Item", new[] { typeof( int ) } );
                int count = (int)value.GetType().GetProperty( "Count" ).GetValue( value );
                for ( int i = 1; i <= count; i++ )
                    Join( $"{name}[{i}]", item.GetValue( value, new object[] { i } ) );
            }
            else if ( value is DigitalInput || value is AnalogInput || value is StringInput || value is DigitalOutput
                || value is AnalogOutput || value is StringOutput || value is UShortParameter || value is StringParameter )
                Join( name, value );
        }
        // String values are escaped so that control bytes stay readable: an output set to "A\r" is
        // reported as "A\x0D". Other values use ToString, so a DigitalOutput written with 5
        // reports "1" after the stub's normalisation.
        Module.OutputChanged += ( output, value ) => Output?.Invoke( names[output], value is string text ? Escape( text ) : value.ToString() );
    }

    /// <summary>
    /// A later Join under the same name replaces the earlier signal in signals, but the earlier
    /// signal keeps its own entry in names.
    /// </summary>
    private void Join( string name, object signal )
    {
        signals[name] = signal;
        names[signal] = name;
    }

    /// <summary>
    /// A number parameter is parsed as ushort, so "70000" throws OverflowException and "abc" throws
    /// FormatException; Program's Try reports both. Text parameters go through Unescape, so "\x0D"
    /// sets a carriage return.
    /// </summary>
    public void SetParameter( string name, string value )
    {
        // On a missing name TryGetValue leaves signal null. A null, like an input's name, matches
        // neither pattern below and reaches the ArgumentException.
        signals.TryGetValue( name, out object signal );
        if ( signal is UShortParameter number )
            number.Value = ushort.Parse( value );
        else if ( signal is StringParameter text )
            text.UpdateValue( Unescape( value ) );
        else
            throw new ArgumentException( $"no parameter named {name}" );
    }

    public void Start()
    {
        // Program sets every parameter before calling this, so FunctionMain runs with them in
        // place.
        Module.FunctionMain( null );
    }

    /// <summary>Drives an input: a digital one takes 1 or 0, an analog one a number, a serial one text.</summary>
    public void Drive( string name, string value )
    {
        signals.TryGetValue( name, out object signal );
        // A digital input treats any nonzero number as 1 in the stub, so "2" is a push. Analog
        // values above 65535 throw OverflowException from ushort.Parse.
        if ( signal is DigitalInput digital )
            digital.Drive( ushort.Parse( value ) );
        else if ( signal is AnalogInput analog )
            analog.Drive( ushort.Parse( value ) );
        else if ( signal is StringInput serial )
            serial.Drive( Unescape( value ) );
        else
            throw new ArgumentException( $"no input named {name}" );
    }

    /// <summary>Bytes outside printable ASCII, and the backslash, as \xHH.</summary>
    public static string Escape( string text )
    {
        StringBuilder escaped = new StringBuilder();
        // The backslash is escaped too so that Unescape can reverse the result. Literal text
        // "\x41" is printed as "\x5Cx41", and Unescape turns that back into "\x41" rather than
        // "A".
        foreach ( char c in text )
            escaped.Append( c < ' ' || c > '~' || c == '\\' ? $"\\x{(int)c:X2}" : c.ToString() );
        return escaped.ToString();
    }

    public static string Unescape( string text )
    {
        // Hex digits in either case are accepted. A backslash not followed by x and two hex
        // digits, as in "\xZ1", is left unchanged. The replacement makes one pass, so a backslash
        // it produces is not read again.
        return System.Text.RegularExpressions.Regex.Replace( text, @"\\x([0-9A-Fa-f]{2})", hex => ( (char)Convert.ToInt32( hex.Groups[1].Value, 16 ) ).ToString() );
    }
}
