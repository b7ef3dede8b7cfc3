namespace Com.Google.Android.Gms.Common.Api {
	/// <summary>
	/// Wrapper class for com.google.android.gms.common.api.Result.
	/// </summary>
	public interface Result {

		// Methods
		Com.Google.Android.Gms.Common.Api.Status getStatus();
	} // Result
} // Com.Google.Android.Gms.Common.Api
