namespace ObsaDex.Net.Rest
{
	/// <summary>
	/// Gives the address that a RestCall posts to; implemented by the library's caller.
	/// </summary>
	public interface IRestApiUrlProvider
	{
		string ApiUrl { get; }
	}
}
