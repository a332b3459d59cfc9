// Stand-in for the WCF custom channel library, which can't be had here: only what WMQWCFLevel uses.
// Tracing is on while the environment variable XMS_WCF_TRACE is set; it writes to standard error.
namespace IBM.XMS.WCF
{
  using System;
  using System.Linq;

  public class TraceHelper
  {
    private readonly Type type_;

    public TraceHelper(Type type)
    {
      type_ = type;
    }

    public bool EntryEnabled
    {
      get { return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("XMS_WCF_TRACE")); }
    }

    public void Entry(string method)
    {
      Write("Entry", method, "");
    }

    public void Entry(string method, object[] parameters)
    {
      Write("Entry", method, " parameters " + Format(parameters));
    }

    public void Exit(string method)
    {
      Write("Exit", method, "");
    }

    public void Exit(string method, object result, int exitPoint)
    {
      Write("Exit", method, " result " + Format(result) + " at exit point " + exitPoint);
    }

    private void Write(string kind, string method, string detail)
    {
      if (EntryEnabled)
        Console.Error.WriteLine(kind + " " + type_.FullName + "." + method + detail);
    }

    private static string Format(object value)
    {
      Array array = value as Array;
      if (array == null)
        return Convert.ToString(value);
      return "[" + string.Join(", ", array.Cast<object>().Select(Format)) + "]";
    }
  }
}
