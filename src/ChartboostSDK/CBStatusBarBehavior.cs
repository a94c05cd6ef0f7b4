//
//  CBStatusBarBehavior.cs
//

namespace ChartboostSDK
{
	/// <summary>
	/// Chartboost status bar behavior.
	/// </summary>
	public enum CBStatusBarBehavior {
		/// <summary>
		/// Implicit values from zero; member order fixes their numbers.
		/// </summary>
		Ignore,
		RespectButtons,
		Respect,
	}
}
