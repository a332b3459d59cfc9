using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using IBM.XMS;

namespace XmsInstallDetails
{
	/// <summary>
	/// Prints version information about the XMS installation.
	/// </summary>
	class DspXmsVer
	{
		private const string NAME_TITLE = "Name:        ";
    	private const string VERSION_TITLE = "Version:     ";

    	private const string BUILDTYPE_TITLE = "Build Type:  ";
    	private const string CMVCLEVEL_TITLE = "CMVC Level:  ";
    	
    	private const string TITLE_MESSAGE = "IBM Message Service Client for .NET (XMS .NET)";

    	private const String PRODUCTION_BUILD_MESSAGE = "Production";
    	private const String TEST_BUILD_MESSAGE = "Test";

		private static int DEFAULT_FIELDS = 15;

		protected static int fields = DEFAULT_FIELDS;
		/// <summary>
		/// Order must match the bit order and switch cases in PrintXMSVerInfo.
		/// </summary>
		protected static string[] TITLES = { NAME_TITLE, VERSION_TITLE, CMVCLEVEL_TITLE, BUILDTYPE_TITLE};
		protected static bool withTitles = true;

		/// <summary>
		/// Main method for the DspXmsVer program.
		/// </summary>
		/// <param name="args">Command line parameters</param>
		static void Main(string[] args)
		{
			ParseCommandLine(args);
			PrintXMSVerInfo();
			Environment.Exit(0);
		}

		/// <summary>
		/// Parses the command line, changing static variables to alter the output.
		/// </summary>
		/// <param name="args"></param>
		protected static void ParseCommandLine(string[] args)
		{
			if (args.Length == 0)
			{
				fields = DEFAULT_FIELDS;
				return;
			}
			
			bool gotFieldsFlag = false;

			for(int i = 0; i < args.Length; i++)
			{
				string arg = args[i];
				// Only the second character is checked, so "-bx" also hides labels; unknown
				// switches are ignored.
				if (arg.StartsWith("-") && arg.Length > 1)
				{
					if (arg[1] == 'b')
					{
						withTitles = false;
					}
					else if (arg[1] == 'f')
					{
						gotFieldsFlag = true;
						String fieldstr = null;

						// The field mask may follow -f directly ("-f3") or be the next argument
						// ("-f 3").
						if (arg.Length > 2)
						{
							fieldstr = arg.Substring(2);
						}
						else if (i + 1 < args.Length)
						{
							fieldstr = args[i + 1];
						}
						else
						{
							// A trailing -f with no value leaves the default mask.
							gotFieldsFlag = false;
						}
						try
						{
							fields = Convert.ToInt32(fieldstr);
						}
						catch (Exception)
						{
							// A value that is not a number falls back to all fields.
							fields = DEFAULT_FIELDS;
						}
					}
				}
			}

			if (!gotFieldsFlag)
			{
				fields = DEFAULT_FIELDS;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Exception NewXMSException(string message)
		{
			return new XMSException(message);
		}

		/// <summary>
		/// Prints the xms version information to the standard output
		/// </summary>
		protected static void PrintXMSVerInfo()
		{
			try
			{
				// Creating an XMS type forces its assembly to load, so a missing library surfaces
				// as an exception caught below; it is created in a method of its own so that
				// this one still compiles without the library.
				Exception ex = NewXMSException("dummy"); // to make sure that an xms assembly is loaded.
				Assembly assembly = Assembly.GetAssembly(ex.GetType());
				if(assembly != null)
				{
					// gets the version of the assembly
					object[] o = assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute),false);

					string version = "Unknown";

					if(o != null && o.Length > 0)
						version = ((AssemblyInformationalVersionAttribute)o[0]).InformationalVersion;
				
					// gets the description of the assembly
					o = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute),false);

					if(o == null || o.Length == 0)
					{
						System.Console.WriteLine("Version information missing in the dll");
						System.Console.WriteLine("");
						return;	
					}

					string description = ((AssemblyDescriptionAttribute)o[0]).Description;

					string[] splits = description.Split(' ');			
                    
					// Takes the second space-separated word of the assembly description as the
					// level; a description without a space throws here and is reported as not
					// installed.
					string cmvcLevel = splits[1];
					
					String buildType = PRODUCTION_BUILD_MESSAGE;

					// A level such as "abc.t" is shown as Test with level "abc"; any other suffix
					// stays in the level and counts as Production.
					string[] buildTypeSplit = cmvcLevel.Split('.');
					if (buildTypeSplit.Length > 1 && buildTypeSplit[1].Trim() == "t")
					{
						buildType = TEST_BUILD_MESSAGE;
						cmvcLevel = buildTypeSplit[0];
					}

					// Bit n of fields selects TITLES[i] and its case below: 1 name, 2 version, 4
					// CMVC level, 8 build type; the default 15 prints all four.
					for (int i = 0, n = 1; i < 4; i++, n*=2)
					{
						if ((fields & n) != 0)
						{
							if (withTitles)
							{
								System.Console.Write(TITLES[i]);
							}
							switch (i)
							{
								case 0 :
									System.Console.WriteLine(TITLE_MESSAGE);
									break;
								case 1 :
									System.Console.WriteLine(version);
									break;
								case 2 :
									System.Console.WriteLine(cmvcLevel);
									break;
								case 3 :
									System.Console.WriteLine(buildType);
									break;
								default :
									System.Console.WriteLine("missing package data");
									break;
							}
						}
					}	
					System.Console.WriteLine("");	
				}
				else
				{
					System.Console.WriteLine("XMS components not installed");
					System.Console.WriteLine("");	
				}
			}
			catch(Exception)
			{
				System.Console.WriteLine("XMS components not installed");
				System.Console.WriteLine("");	
			}
		}
	}
}
