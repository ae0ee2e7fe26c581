/// <summary>
/// Group of an enemy tank; each group scores its own Constants.TankGroupScore.
/// </summary>
public enum TankGroup
{
	Group1,
	Group2,
	Group3,
	Group4,
	Group5
}
