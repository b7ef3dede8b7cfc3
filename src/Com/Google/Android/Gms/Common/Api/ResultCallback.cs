namespace Com.Google.Android.Gms.Common.Api {
	/// <summary>
	/// Wrapper class for com.google.android.gms.common.api.ResultCallback.
	/// </summary>
	public interface ResultCallback<R> where R : Result {

		// Methods
		void onResult(R arg_Result_1);
	} // ResultCallback
} // Com.Google.Android.Gms.Common.Api
