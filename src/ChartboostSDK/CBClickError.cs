// 
//  CBClickError.cs
//


namespace ChartboostSDK
{
	/// <summary>
	/// CBClickErrors
	/// </summary>
	public enum CBClickError {
		/// <summary>
		/// Values are implicit from zero, so inserting a member renumbers later ones.
		/// </summary>
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
}
