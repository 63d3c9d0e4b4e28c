/*
 * Declares Office core enumerations that are passed to and read from Office objects. Each value is
 * written out, so a member's value matters and its position does not. All four use -2 for the
 * mixed case. In MsoTriState, both msoTrue (-1) and msoCTrue (1) mean true.
 */
namespace Microsoft.Office.Core
{
	public enum MsoOrientation
	{
		msoOrientationHorizontal = 1,
		msoOrientationMixed = -2,
		msoOrientationVertical = 2
	}

	public enum MsoTextOrientation
	{
		msoTextOrientationDownward = 3,
		msoTextOrientationHorizontal = 1,
		msoTextOrientationHorizontalRotatedFarEast = 6,
		msoTextOrientationMixed = -2,
		msoTextOrientationUpward = 2,
		msoTextOrientationVertical = 5,
		msoTextOrientationVerticalFarEast = 4
	}

	public enum MsoTriState
	{
		msoCTrue = 1,
		msoFalse = 0,
		msoTriStateMixed = -2,
		msoTriStateToggle = -3,
		msoTrue = -1
	}

	public enum MsoVerticalAnchor
	{
		msoAnchorBottom = 4,
		msoAnchorBottomBaseLine = 5,
		msoAnchorMiddle = 3,
		msoAnchorTop = 1,
		msoAnchorTopBaseline = 2,
		msoVerticalAnchorMixed = -2
	}
}
