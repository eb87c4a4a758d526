// Stand-in for the game's script API: the enum members that the project's code names, with the game's values.
namespace GTA
{
	public enum PedHash : uint
	{
		Michael = 225514697,
		Franklin = 2602752943,
		Trevor = 2608926626,
		FreemodeFemale01 = 2627665880,
		FreemodeMale01 = 1885233650,
	}

	public enum VehicleHash : uint
	{
		Adder = 3078201489,
	}

	public enum Control
	{
		CursorAccept = 237,
		FrontendAccept = 201,
		FrontendDown = 187,
		FrontendLeft = 189,
		FrontendRight = 190,
		FrontendUp = 188,
		MoveDownOnly = 33,
		MoveLeftOnly = 34,
		MoveRightOnly = 35,
		MoveUpOnly = 32,
		PhoneDown = 173,
		PhoneLeft = 174,
		PhoneRight = 175,
		PhoneUp = 172,
		VehicleDuck = 73,
		VehicleHandbrake = 76,
	}

	public enum BlipDisplayType
	{
		MiniMapOnly = 5,
	}

	public enum MarkerType
	{
		DebugSphere = 28,
	}

	public enum AudioFlags
	{
		LoadMPData = 25,
	}

	/// <summary>
	/// Unlike the library's enums, this one and the three below have no members.
	/// </summary>
	public enum CameraShake
	{
	}

	public enum BlipSprite
	{
	}

	public enum BlipColor
	{
	}

	public enum WeaponHash : uint
	{
	}
}
