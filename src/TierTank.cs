/// <summary>
/// Tier of a tank and of its bullets; the saved tier runs from 1 to 4.
/// </summary>
public enum TierTank
{
	OneTier = 1,
	TwoTier,
	ThreeTier,
	FourTier
}
