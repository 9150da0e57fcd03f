namespace ObsaDex.Net.Rest
{
	/// <summary>
	/// Told by a RestCall once its answer has been read into ResponseDoc.
	/// </summary>
	public interface IRestCallListener
	{
		void OnRestCallCompleted(RestCall restCall);
	}
}
