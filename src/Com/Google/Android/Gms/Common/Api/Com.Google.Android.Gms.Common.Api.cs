/*
 * Declares a result type that exposes a Status, and a callback interface that receives such
 * results.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		Status getStatus();
	}

	public interface ResultCallback<R> where R : Result
	{
		/// <summary>
		/// The constraint on R means only types implementing Result can be passed here.
		/// </summary>
		void onResult(R result);
	}
}
