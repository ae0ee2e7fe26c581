using UnityEngine;

public class Constants
{
	/// <summary>
	/// Time count down clock
	/// </summary>
	public const float TimeClock = 8f;
	
	/// <summary>
	/// Duration of the coat of protection (player)
	/// </summary>
	public const float TimeProtectTank = 10f;
	
	/// <summary>
	/// Duration of the protective cover (castle)
	/// </summary>
	public const float TimeProtectCastle = 10f;
		
	/// <summary>
	/// multi speed enemy when hit ice
	/// </summary>
	public const float BonusIceSpeed = 0.7f;
	
	//----------SpawnPoint-------------
	
	/// <summary>
	/// Spawn time of tank
	/// </summary>
	public const float TimeAppearTank = 1f;
	
	//----------Data-------------
	
	/// <summary>
	/// Number score when kill tank (Group tank 1)
	/// </summary>
	public const int TankGroupScore1 = 100;

	/// <summary>
	/// Number score when kill tank (Group tank 2)
	/// </summary>
	public const int TankGroupScore2 = 200;
	
	/// <summary>
	/// Number score when kill tank (Group Tank 3)
	/// </summary>	
	public const int TankGroupScore3 = 300;

	/// <summary>
	/// Number score when kill tank (Group Tank 4)
	/// </summary>
	public const int TankGroupScore4 = 400;
	
	/// <summary>
	/// Number score when kill tank (Group tank 5)
	/// </summary>
	public const int TankGroupScore5 = 500;
}
