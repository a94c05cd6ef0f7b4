//
//  CBLevelType.cs
//


namespace ChartboostSDK
{
	/// <summary>
	/// Chartboost level types
	/// </summary>
	public enum CBLevelType {
		/// <summary>
		/// Starts at one; the later members follow as two through five.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA,
		CHARACTER_LEVEL,
		OTHER_SEQUENTIAL,
		OTHER_NONSEQUENTIAL
	}
}
