// Stand-in for the XMS client library, which can't be had here: only what DspXmsVer uses.
using System;

namespace IBM.XMS
{
	public class XMSException : Exception
	{
		public XMSException(string message) : base(message)
		{
		}
	}
}
