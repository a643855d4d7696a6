namespace Branono.Services
{
	/// <summary>
	/// The arguments of each IFacebookAdapter call.
	/// </summary>
	public class FacebookInitData
	{
	}

	public class FacebookLoginData
	{
	}

	public class FacebookLogoutData
	{
	}

	public class FacebookApiData
	{
	}

	public class FacebookFeedData
	{
	}

	public class FacebookAppRequestData
	{
	}
}
