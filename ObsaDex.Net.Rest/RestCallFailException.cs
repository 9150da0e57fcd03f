using System;

namespace ObsaDex.Net.Rest
{
	/// <summary>
	/// Thrown by RestCall.PerformCall when the server answers stat="fail"; holds the err element's
	/// code and msg.
	/// </summary>
	public class RestCallFailException : Exception
	{
		#region Fields
		private readonly int _code;
		#endregion

		#region Constructors
		public RestCallFailException(int code, string message) : base(message)
		{
			_code = code;
		}
		#endregion

		#region Properties
		public int Code
		{
			get { return _code; }
		}
		#endregion
	}
}
