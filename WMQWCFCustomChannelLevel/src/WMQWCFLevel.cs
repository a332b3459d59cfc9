namespace WMQWCFCustomChannelLevel
{
  using System;
  using System.Diagnostics;
  using System.Reflection;

  using IBM.XMS.WCF;

  /// <summary>
  /// Main class for determining the .NET Windows API CMVC Level and Version.
  /// </summary>
  internal class WMQWCFLevel
  {
    /// <summary>
    /// Trace facade.
    /// </summary>
    private static readonly TraceHelper trace_
      = new TraceHelper(typeof(WMQWCFLevel));

    /// <summary>
    /// Titles for each option.
    /// </summary>
    private static readonly string[] TITLES =
    {
      NAME_TITLE,
      VERSION_TITLE,
      CMVCLEVEL_TITLE,
      BUILDTYPE_TITLE
    };

    /// <summary>
    /// Default fields; every field is shown.
    /// </summary>
    private const int DEFAULT_FIELDS = 0xF;  // NAME-VERSION-LEVEL-BUILD

    /// <summary>
    /// Display title for Name.
    /// </summary>
    private const string NAME_TITLE = "Name:        ";

    /// <summary>
    /// Display title for Version.
    /// </summary>
    private const string VERSION_TITLE = "Version:     ";

    /// <summary>
    /// Display title for Build Type.
    /// </summary>
    private const string BUILDTYPE_TITLE = "Build Type:  ";

    /// <summary>
    /// Display title for CMVC Level.
    /// </summary>
    private const string CMVCLEVEL_TITLE = "CMVC Level:  ";

    /// <summary>
    /// Starting index for CMVC Level in title.
    /// </summary>
    private const int CMVCLEVEL_START = 12;

    /// <summary>
    /// Length for CMVC Level in title.
    /// </summary>
    private const int CMVCLEVEL_LENGTH = 13;

    /// <summary>
    /// Assembly object used to query this assembly for generic attributes.
    /// </summary>
    private static Assembly assembly;

    /// <summary>
    /// Bit mask of the fields to display.
    /// </summary>
    private static int fields = DEFAULT_FIELDS;

    /// <summary>
    /// Whether titles are written before each value.
    /// </summary>
    private static bool withTitles = true;

    /// <summary>
    /// Main driver; this level program.
    /// </summary>
    /// <param name="args">arguments.</param>
    private static void Main(string[] args)
    {
      if (trace_.EntryEnabled)
        trace_.Entry("Main(string [ ])", new Object[] { args });

      // The attributes are read from the assembly that defines TraceHelper, which is the
      // IBM.XMS.WCF library, not from this program. This must run before printMQVERInfo, because
      // queryValue reads this field.
      assembly = Assembly.GetAssembly(typeof(TraceHelper));

      // The command line input to control the level output
      parseCommandLine(args);

      // The library's attributes are parsed and output
      printMQVERInfo();

      if (trace_.EntryEnabled)
        trace_.Exit("Main(string [ ])");
    }  // Main

    /// <summary>
    /// Parse the command line input and set the controlling variables.
    /// </summary>
    /// <param name="args">The command line arguments.
    /// </param>
    private static void parseCommandLine(string[] args)
    {
      if (trace_.EntryEnabled)
        trace_.Entry("parseCommandLine(String [ ])", new Object[] { args });

      if (0 == args.Length)
      {  // Level characteristics left to defaults
        fields = DEFAULT_FIELDS;
      }
      else
      {  // We have options, parse through
        int index = 0;
        bool fieldsSpec = false;

        // If -f appears more than once, the last one wins, because each occurrence overwrites the
        // mask.
        for (; index < args.Length; index++)
        {
          string arg = args[index];
          // Arguments without a leading '-' are skipped, and so is a lone "-". Unknown letters are
          // ignored without any error. Only the second character is tested, so "-bx" counts as -b.
          if (arg.StartsWith("-") && arg.Length > 1)
          {  // We have a qualifier
            if (arg[1] == 'b')
            {
              withTitles = false;
            }
            else if (arg[1] == 'f')
            {
              fieldsSpec = true;
              string intString = null;
              if (arg.Length > 2)
              {  // Directly adjacent integer
                intString = arg.Substring(2);
              }
              else
              {  // Argument must be next ...
                // When -f is the last argument, the empty string goes to Convert.ToInt32, which
                // throws FormatException, so the default mask is used. The value consumed here is
                // not skipped by the loop, but it never starts with '-', so it is not read as a
                // qualifier.
                intString = index + 1 < args.Length ? args[index + 1] : "";
              }
              try
              {
                // A FormatException, or an OverflowException for a value too large for an int,
                // falls back to the default mask. A negative value keeps all four low bits set, so
                // every field is shown.
                fields = Convert.ToInt32(intString);
              }
              catch (Exception e) when (e is FormatException || e is OverflowException)
              {
                // A malformed -f value still counts as specified, so the mask is left at its
                // default here rather than being reset later.
                fields = DEFAULT_FIELDS;
              }
            }
          }
        }  // For each argument

        // Fields never specified, go to default
        if (!fieldsSpec)
        {
          fields = DEFAULT_FIELDS;
        }
      }

      if (trace_.EntryEnabled)
        trace_.Exit("parseCommandLine(String [ ])");
    }  // parseCommandLine(String [ ])

    /// <summary>
    /// Display MQ Version and Build attributes.
    /// </summary>
    private static void printMQVERInfo()
    {
      if (trace_.EntryEnabled)
        trace_.Entry("printMQVERInfo()");

      // For each of the four levels, print 'em if requested
      int index = 0;
      int bit = 1;
      // The limit of 4 matches the number of entries in TITLES. A larger limit would index past
      // the end of that array.
      while (index < 4)
      {
        // Bit i of the mask selects TITLES[i] and queryValue(i). For example, -f 5 (binary 0101)
        // shows Name and CMVC Level only. Bits above the lowest four are ignored, and 0 prints
        // only the closing blank line.
        if ((fields & bit) != 0)
        {  // Print CMVC & Version
          if (withTitles)
            Console.Write(TITLES[index]);  // Do titles if requested

          // Write the queried value, does no harm if it is
          // garbage -- output should be obvious. 
          Console.WriteLine(queryValue(index));
        }
        index++;
        bit *= 2;
      }

      // This trailing blank line is written even when no field is selected.
      Console.WriteLine("");
      if (trace_.EntryEnabled)
        trace_.Exit("printMQVERInfo()");
    }  // printMQVERInfo

    /// <summary>
    /// Return the requested attribute value from the assembly
    /// that contains the trace helper.
    /// </summary>
    /// <param name="id">The id of the value desired.</param>
    /// <returns>The queried value or a placeholder text.</returns>
    private static string queryValue(int id)
    {
      if (trace_.EntryEnabled)
        trace_.Entry("queryValue(int)", new Object[] { id });

      switch (id)
      {
        case 0:
          {
            object[] attributes =
              assembly.GetCustomAttributes(
                typeof(AssemblyTitleAttribute), false
              );
            if (attributes != null && attributes.Length > 0)
            {  // Known type, return value
              string value_
                  = ((AssemblyTitleAttribute)attributes[0]).Title;
              // A title attribute that is present but empty is treated the same as a missing one.
              if (value_ != null
                  && !value_.Equals(""))
              {
                if (trace_.EntryEnabled)
                  trace_.Exit("queryValue(int)", value_, 1);
                return value_;
              }
            }
            if (trace_.EntryEnabled)
              trace_.Exit("queryValue(int)",
                          "missing title data", 2);
            return "missing title data";
          }
        case 1:
          {
            object[] attributes =
              assembly.GetCustomAttributes(
                typeof(AssemblyInformationalVersionAttribute), false
              );
            if (attributes != null && attributes.Length > 0)
            {  // Known type, return value
              string value_
                  = ((AssemblyInformationalVersionAttribute)attributes[0])
                      .InformationalVersion;
              if (value_ != null
                  && !value_.Equals(""))
              {
                if (trace_.EntryEnabled)
                  trace_.Exit("queryValue(int)", value_, 3);
                return value_;
              }
            }
            if (trace_.EntryEnabled)
              trace_.Exit("queryValue(int)",
                          "missing version data", 4);
            return "missing version data";
          }
        case 2:
          {
            object[] attributes =
              assembly.GetCustomAttributes(
                typeof(AssemblyDescriptionAttribute), false
              );
            if (attributes != null && attributes.Length > 0)
            {  // Known type, return value
              string value_ =
                ((AssemblyDescriptionAttribute)attributes[0]).Description;
              if (value_ != null
                  && value_.Length >= CMVCLEVEL_START + CMVCLEVEL_LENGTH)
              {
                // The length check above is exactly what keeps this Substring in range. A shorter
                // description falls through to the placeholder instead of throwing.
                string cmvcLevel =
                  value_.Substring(CMVCLEVEL_START, CMVCLEVEL_LENGTH);
                if (trace_.EntryEnabled)
                  trace_.Exit("queryValue(int)", cmvcLevel, 5);
                return cmvcLevel;
              }
            }
            if (trace_.EntryEnabled)
              trace_.Exit("queryValue(int)",
                          "missing CMVC level data", 6);
            return "missing CMVC level data";
          }
        case 3:
          {
            object[] attributes =
              assembly.GetCustomAttributes(
                typeof(AssemblyDescriptionAttribute), false
              );
            if (attributes != null && attributes.Length > 0)
            {  // Known type, return value
              string value_ =
                ((AssemblyDescriptionAttribute)attributes[0]).Description;
              if (value_ != null)
              {
                // The build type is read from the last character of the same description string.
                // Only a trailing 'P' gives "Production"; a missing attribute or any other last
                // character reports "Debug".
                if (value_[value_.Length - 1].Equals('P'))
                {
                  if (trace_.EntryEnabled)
                    trace_.Exit("queryValue(int)", "Production", 7);
                  return "Production";
                }
              }
            }
            if (trace_.EntryEnabled)
              // Anything other than "P" indicates this ...
              trace_.Exit("queryValue(int)", "Debug", 8);
            return "Debug";
          }
        default:
          if (trace_.EntryEnabled)
            trace_.Exit("queryValue(int)",
                        "missing package data", 9);
          return "missing package data";
      }
    }  // queryValue
  }  // The class WMQWCFLevel
}  // The namespace WMQWCFCustomChannelLevel
