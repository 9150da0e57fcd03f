/*
 * Defines the one exception type the updater raises, carrying a message, an optional inner
 * exception and an optional integer code. Only the two constructors that take an errorCode set
 * Code, and deserialization restores it. Every other constructor leaves it at -1. Callers can
 * therefore read Code == -1 as "no code was supplied". Plugin wraps transport, API and XML
 * failures in this type, always with an inner exception and no code.
 */
using System;
using System.Runtime.Serialization;

namespace ObsaDex.Updater
{
	/// <summary>
	/// An exception that is thrown when there's a problem with Updater.NET
	/// </summary>	
	[Serializable]
	public class UpdaterException : Exception
	{
		#region Properties

		/// <summary>
		/// The error code for this exception
		/// </summary>
		public int Code => _code;

		#endregion Properties

		#region Private Member Variables

		/// <summary>
		/// Stays -1 unless a constructor with an errorCode parameter runs, so -1 is the marker for
		/// an absent code.
		/// </summary>
		private int _code = -1;

		#endregion Private Member Variables

		#region Constructors

		/// <summary>
		/// UpdaterException constructor
		/// </summary>
		public UpdaterException()
		{
            
		}

		/// <summary>
		/// UpdaterException constructor
		/// </summary>
		/// <param name="message">
		/// A <see cref="System.String"/> that represents the message
		/// for this exception
		/// </param>
		public UpdaterException(string message) : base(message)
		{
			
		}

		/// <summary>
		/// UpdaterException constructor
		/// </summary>
		/// <param name="message">
		/// A <see cref="System.String"/> that represents the message
		/// for this exception
		/// </param>
		/// <param name="errorCode">
		/// The error code for this exception
		/// </param>
		public UpdaterException(string message, int errorCode) : base(message)
		{
			// Any int is stored as given, including -1, so a caller who passes -1 cannot be told
			// apart from one who passed no code.
			_code = errorCode;
		}

		/// <summary>
		/// UpdaterException constructor
		/// </summary>
		/// <param name="message">
		/// The message for this exception
		/// </param>
		/// <param name="innerException">
		/// The original exception that caused this one to be thrown
		/// </param>
		public UpdaterException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// UpdaterException constructor
		/// </summary>
		/// <param name="message">
		/// A <see cref="System.String"/> that represents the message
		/// for this exception
		/// </param>
		/// <param name="errorCode">
		/// The error code for this exception
		/// </param>
		/// <param name="innerException">
		/// The original exception that caused this one to be thrown
		/// </param>
		public UpdaterException(string message, int errorCode, Exception innerException) : base(message, innerException)
		{
			// Same rule as the two-argument form: the code is kept as given, and the inner
			// exception goes to the base class.
			_code = errorCode;
		}

		/// <summary>
		/// UpdaterException constructor
		/// </summary>
		/// <param name="serializationInfo">
		/// A <see cref="SerializationInfo"/> that holds
		/// the serialized object data about the exception being thrown
		/// </param>
		/// <param name="streamingContext">
		/// A <see cref="StreamingContext"/> that contains
		/// contextual information about the source or destination
		/// </param>
		protected UpdaterException(SerializationInfo serializationInfo,
		                           StreamingContext streamingContext) : base(serializationInfo, streamingContext)
		{
			_code = serializationInfo.GetInt32("Code");
		}

		#endregion Constructors

		#region Public Methods

		/// <summary>
		/// Serializes this instance of <see cref="UpdaterException"/>
		/// </summary>
		/// <param name="info">
		/// A <see cref="SerializationInfo"/> that holds
		/// the serialized object data about the exception being thrown
		/// </param>
		/// <param name="context">
		/// A <see cref="StreamingContext"/> that contains
		/// contextual information about the source or destination
		/// </param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writes what the base Exception serializes, then the error code.
			base.GetObjectData(info, context);
			info.AddValue("Code", _code);
		}

		#endregion Public Methods
	}
}
