// Plain stand-in for the game's enums: the members the script and the stand-ins name, with the game's values.
namespace GTA
{
    /// <summary>
    /// Enums with only a handful of the members found in the script hook's own enums, so any other
    /// control, model, colour or mod cannot be named against this stub; members given explicit
    /// numbers carry those values.
    /// </summary>
    public enum Control
    {
        Cover = 44,
        Context = 51,
        Dive = 55,
        ThrowGrenade = 58,
        FrontendDown = 187,
        FrontendUp = 188,
        FrontendLeft = 189,
        FrontendRight = 190,
        FrontendAccept = 201,
        FrontendCancel = 202,
    }

    public enum VehicleColor
    {
        MetallicBlack = 0,
        MatteBlack = 12,
        MetallicTorinoRed = 28,
        MetallicRacingGreen = 50,
        MetallicWhite = 111,
    }

    public enum VehicleClass
    {
        Compacts, Sedans, SUVs, Coupes, Muscle, SportsClassics, Sports, Super, Motorcycles, OffRoad, Industrial, Utility, Vans,
        Cycles, Boats, Helicopters, Planes, Service, Emergency, Military, Commercial, Trains,
    }

    public enum PedHash
    {
        Michael = 225514697,
        Franklin = -1692214353,
        Trevor = -1686040670,
    }

    public enum VehicleHash
    {
        Adder = -1216765807,
    }

    public enum VehicleSeat
    {
        Driver = -1,
    }

    public enum LeaveVehicleFlags
    {
        None = 0,
        WarpOut = 16,
    }

    public enum AnimationFlags
    {
        None = 0,
    }

    public enum MarkerType
    {
        VerticalCylinder = 1,
    }

    public enum BlipSprite
    {
        Standard = 1,
    }

    public enum VehicleWindowTint
    {
        None, PureBlack, DarkSmoke, LightSmoke, Stock, Limo, Green,
    }

    /// <summary>The kinds of mod a vehicle takes, with the game's mod type numbers.</summary>
    public enum VehicleMod
    {
        Spoilers = 0, FrontBumper = 1, RearBumper = 2, SideSkirt = 3, Exhaust = 4, Frame = 5, Grille = 6, Hood = 7,
        Fender = 8, RightFender = 9, Roof = 10, Engine = 11, Brakes = 12, Transmission = 13, Horns = 14, Suspension = 15,
        Armor = 16, FrontWheels = 23, BackWheels = 24, PlateHolder = 25, VanityPlates = 26, TrimDesign = 27, Ornaments = 28,
        Dashboard = 29, DialDesign = 30, DoorSpeakers = 31, Seats = 32, SteeringWheels = 33, ColumnShifterLevers = 34,
        Plaques = 35, Speakers = 36, Trunk = 37, Hydraulics = 38, EngineBlock = 39, AirFilter = 40, Struts = 41,
        ArchCover = 42, Aerials = 43, Trim = 44, Tank = 45, Windows = 46, Livery = 48,
    }

    public enum VehicleToggleMod
    {
        Turbo = 18,
        TireSmoke = 20,
        XenonHeadlights = 22,
    }

    public enum VehicleNeonLight
    {
        Left, Right, Front, Back,
    }
}
