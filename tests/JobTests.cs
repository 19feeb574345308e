// One test for each job of the script, played through its frames as the example plays them.
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using HKHModHelperNew;
using TheCriminalEnterpriseLuxuryAutos;
using Xunit;

/// <summary>
/// Each test opens a TestGame in a using block, drives the script by pressing controls, and reads
/// results from Host and the script's public fields.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Display cars must come from these names, matched against a lowered DisplayName; blista is
    /// Compacts in the stub catalogue, so no Super listing may show it.
    /// </summary>
    static readonly string[] Sellable = { "adder", "zentorno", "blista" };

    [Fact]
    public void Start_LoadsPlacesPutsBlipsAndDisplayCarsAndBlackBanners()
    {
        using (var game = new TestGame())
        {
            // The IS_IPL_ACTIVE hash is answered by the stub from Host.Ipls, so each place must
            // already have gone through REQUEST_IPL.
            foreach (string ipl in new[] { "hei_showroom_open", "hei_showroom_open_props", "vw_int_placement_vw_interior_2_dlc_casino_garage_milo_", "vw_int_placement_vw_interior_4_dlc_casino_carpark_milo_" })
            {
                Assert.True(Function.Call<bool>((Hash)0x88A741E44A2B3495, ipl));
            }
            // Order counts: VIP Parking must be added before Luxury Autos.
            Assert.Equal(new[] { "VIP Parking", "Luxury Autos" }, Host.Blips.Select(b => b.Name));
            Vehicle[] cars = Host.Entities.OfType<Vehicle>().ToArray();
            // Display cars are compared in creation order; Vector3 equality compares the three
            // floats exactly.
            Assert.Equal(new[] { new Vector3(-786.5f, -242.77f, 37.2f), TestGame.PreviewSpot }, cars.Select(c => c.Position));
            Assert.All(cars, c => Assert.Contains(c.DisplayName.ToLower(), Sellable));

            TestGame.Player.Position = game.Script.LuxuryAutosMarker;
            game.Press(Control.Context);
            Assert.True(game.Shows("[banner #FF000000 0x108]"));
        }
    }

    [Fact]
    public void Browse_ListsEachCategorysCarsAndPreviewsTheHighlightedOne()
    {
        using (var game = new TestGame())
        {
            TestGame.Player.Position = game.Script.LuxuryAutosMarker;
            // A frame with nothing pressed lets the script see the player on the marker;
            // Host.Shown then holds what that frame's ticks drew.
            game.Press();
            Assert.Equal("Press ~INPUT_CONTEXT~ to Purchase a Vehicle", Host.Shown.Help);
            game.Press(Control.Context);
            Assert.True(game.Shows("Vehicle Catagories"));
            // The scripted camera and the hidden second display car are both undone by leaving the
            // menu, as the leave test checks.
            Assert.NotNull(World.RenderingCamera);
            Assert.False(game.Script.DisplayVehicle2.IsVisible);

            // Seven steps down, then Accept, must list the stub catalogue's two Super cars with
            // green ~g~ prices and not the Compacts blista.
            game.Down(7);
            game.Press(Control.FrontendAccept);
            Assert.True(game.Shows("Adder : ~g~1,000,000.00"));
            Assert.True(game.Shows("Zentorno : ~g~725,000.00"));
            Assert.False(game.Shows("Blista"));

            // Moving the highlight seats the player in a preview car on PreviewSpot, with Alpha 0
            // so the ped is not drawn.
            game.Press(Control.FrontendDown);
            Vehicle preview = TestGame.Player.CurrentVehicle;
            Assert.Equal("Adder", preview.FriendlyName);
            Assert.Equal(TestGame.PreviewSpot, preview.Position);
            Assert.Equal(0, TestGame.Player.Alpha);
        }
    }

    [Fact]
    public void BuyInShowroom_TakesTheExactPricePutsTheCarAtPickupAndShowsTheMessage()
    {
        using (var game = new TestGame())
        {
            Vehicle bought = game.BuyAdder();

            // Money ending at 0 is what shows the price taken equals the balance BuyAdder left;
            // the car waits at PickupSpot while the player is back on the marker on foot.
            Assert.Equal(0, Game.Player.Money);
            Assert.Equal("Adder", bought.FriendlyName);
            Assert.Equal(TestGame.PickupSpot, bought.Position);
            Assert.Equal("Bought Vehicle : Adder", bought.CurrentBlip.Name);
            Assert.Equal(game.Script.LuxuryAutosMarker, TestGame.Player.Position);
            Assert.Null(TestGame.Player.CurrentVehicle);

            game.Press();
            Assert.Contains(Host.Shown.Scaleforms, s => s.Contains("\"Vehicle Bought\", \"Adder bought for ~g~$1,000,000.00\""));
            // Wait adds 5000 ms to Host.GameTime without running a frame, so the frames after it
            // expect the message scaleform gone and ShowscaleformMessage cleared.
            Script.Wait(5000);
            game.Press(Control.FrontendUp, Control.FrontendUp);
            Assert.Empty(Host.Shown.Scaleforms);
            Assert.False(game.Script.ShowscaleformMessage);
        }
    }

    [Fact]
    public void BuyModifySwitch_DiveOpensTheCustomisationMenuAndGoesBack()
    {
        using (var game = new TestGame())
        {
            // Dive toggles: the first press swaps the car rows for Customisation, the second
            // closes every menu of the static pool and brings back the list with '> Adder'
            // expected.
            game.Browse();
            game.Press(Control.Dive);
            Assert.True(game.Shows("Customisation"));
            Assert.False(game.Shows("Adder : "));

            game.Press(Control.Dive);
            Assert.False(SpecializationMenu.modLemonUIObjectPool.AreAnyVisible);
            Assert.True(game.Shows("> Adder : ~g~1,000,000.00"));
        }
    }

    [Fact]
    public void LeaveShowroomMenu_ResetsCameraAndPutsPlayerVisibleOnTheMarker()
    {
        using (var game = new TestGame())
        {
            game.Browse();
            // Two cancels back out of the car and category lists; the checks come after one more
            // empty frame.
            game.Press(Control.FrontendCancel, Control.FrontendCancel);
            game.Press();

            Assert.Null(World.RenderingCamera);
            Assert.Equal(game.Script.LuxuryAutosMarker, TestGame.Player.Position);
            Assert.Equal(255, TestGame.Player.Alpha);
            Assert.True(game.Script.DisplayVehicle2.IsVisible);
        }
    }

    [Fact]
    public void DisplayCars_ChangeEveryThreeMinutesWhileNobodyPreviews()
    {
        using (var game = new TestGame())
        {
            Vehicle first = game.Script.DisplayVehicle1;
            TestGame.Player.Position = game.Script.LuxuryAutosMarker;
            game.Press(Control.Context);
            // 3 * 60 * 1000 is 180000 ms of game time; with the menu open the first car must still
            // be kept.
            Script.Wait(3 * 60 * 1000);
            game.Press();
            Assert.Same(first, game.Script.DisplayVehicle1);

            // After the menu is closed, two frames must replace it with a new car from Sellable.
            game.Press(Control.FrontendCancel);
            game.Press();
            game.Press();
            Assert.False(first.Exists());
            Assert.True(game.Script.DisplayVehicle1.Exists());
            Assert.Contains(game.Script.DisplayVehicle1.DisplayName.ToLower(), Sellable);
        }
    }

    [Fact]
    public void BoughtCar_BlipHidesAndCarIsReleasedWithinTenMetres()
    {
        using (var game = new TestGame())
        {
            Vehicle bought = game.BuyAdder();
            Assert.Equal(255, bought.CurrentBlip.Alpha);

            // Standing on PickupSpot, inside ten metres, hides the blip and ends persistence
            // without deleting the car.
            TestGame.Player.Position = TestGame.PickupSpot;
            game.Press();
            Assert.Equal(0, bought.CurrentBlip.Alpha);
            Assert.False(bought.IsPersistent);
            Assert.True(bought.Exists());
        }
    }

    [Fact]
    public void VipParkingBlip_TakesTheCharactersColourAndShowsOnlyNearTheGarage()
    {
        using (var game = new TestGame())
        {
            // Franklin, Host.Reset's player ped, gets one colour with the blip hidden away from
            // the garage; the colour is what SET_BLIP_COLOUR stored on the blip of that handle.
            Blip blip = game.Script.VIPParkingBlip;
            game.Press();
            Assert.Equal(0, blip.Alpha);
            Assert.Equal(unchecked((int)0x65B4D4FF), blip.Colour);

            TestGame.Player.Position = game.Script.GarageEnterance;
            Host.SetPlayerModel(PedHash.Trevor);
            game.Press();
            Assert.Equal(255, blip.Alpha);
            // unchecked lets 0xFFA357FF, above int.MaxValue, wrap to a negative int.
            Assert.Equal(unchecked((int)0xFFA357FF), blip.Colour);
        }
    }

    [Fact]
    public void SaveFromOutside_WritesTheCarIntoTheSlotAndParksItInTheGarage()
    {
        using (var game = new TestGame())
        {
            // The player is warped into the driver seat of a car on the garage entrance, so the
            // next frame offers the save prompt.
            Vehicle car = World.CreateVehicle("zentorno", game.Script.GarageEnterance, 0);
            car.PrimaryColor = VehicleColor.MetallicWhite;
            TestGame.Player.SetIntoVehicle(car, VehicleSeat.Driver);
            game.Press();
            Assert.Equal("Press ~INPUT_CONTEXT~ to Save a vehicle", Host.Shown.Help);

            // Context and two Accepts save into slot 1: the slot file holds model and colour, the
            // outside car is deleted and a same-coloured copy stands at Vehicle1Loc with the
            // player on foot within 3 m.
            game.Press(Control.Context, Control.FrontendAccept, Control.FrontendAccept);
            Assert.True(game.SavedModel(1) == "zentorno");
            Assert.Equal(VehicleColor.MetallicWhite, game.Saved<VehicleColor>(1, "PrimaryColor"));
            Assert.False(car.Exists());
            Vehicle parked = game.Script.Vehicle1;
            Assert.Equal(game.Script.Vehicle1Loc, parked.Position);
            Assert.Equal(VehicleColor.MetallicWhite, parked.PrimaryColor);
            Assert.True(game.Script.inPersonalStorage);
            Assert.Null(TestGame.Player.CurrentVehicle);
            Assert.True(World.GetDistance(TestGame.Player.Position, parked.Position) < 3);
            // The Slot 1 menu must be closed by the next frame.
            game.Press();
            Assert.False(game.Shows("Slot 1"));
        }
    }

    [Fact]
    public void EnterGarageOnFoot_SpawnsTheSlotCarsWithTheirLookParked()
    {
        using (var game = new TestGame())
        {
            // The setup lambda's white paint and spoiler index 2 must both reach the parked garage
            // copy.
            game.FillSlot(3, "adder", c =>
            {
                c.PrimaryColor = VehicleColor.MetallicWhite;
                c.SetMod(VehicleMod.Spoilers, 2, false);
            });
            TestGame.Player.Position = game.Script.FootEnterance;
            game.Press();
            Assert.Equal("Press ~INPUT_CONTEXT~ to Enter VIP Parking", Host.Shown.Help);
            game.Press(Control.Context);

            Vehicle car = game.Script.Vehicle3;
            Assert.Equal("Adder", car.FriendlyName);
            Assert.Equal(game.Script.Vehicle3Loc, car.Position);
            Assert.Equal(VehicleColor.MetallicWhite, car.PrimaryColor);
            Assert.Equal(2, car.GetMod(VehicleMod.Spoilers));
            Assert.False(car.IsDriveable);
            Assert.Equal(game.Script.PersonalStorageExit, TestGame.Player.Position);
        }
    }

    [Fact]
    public void RequestIntoSlot_PaysAndStandsTheStockCarInTheChosenSlot()
    {
        using (var game = new TestGame())
        {
            game.EnterGarageOnFoot();
            TestGame.Player.Position = game.Script.RemoveOrAddVehicleMarker;
            // Starting at 1,000,000 and ending at 0 ties the charge to the Adder's 1,000,000.00
            // list price.
            Game.Player.Money = 1000000;
            game.Press(Control.Context, Control.FrontendAccept, Control.FrontendAccept);
            game.Down(7);
            game.Press(Control.FrontendAccept, Control.FrontendRight, Control.FrontendDown, Control.FrontendAccept);

            Assert.Equal(0, Game.Player.Money);
            Vehicle car = game.Script.Vehicle2;
            Assert.Equal("Adder", car.FriendlyName);
            Assert.Equal(game.Script.Vehicle2Loc, car.Position);
            Assert.True(game.SavedModel(2) == "adder");
            // A requested car is stock: spoiler index -1, the game's value for no mod, and a paint
            // from DefaultColours.
            Assert.Equal(-1, game.Saved<int>(2, "SpoilersId"));
            Assert.Contains(game.Saved<VehicleColor>(2, "PrimaryColor"), game.Script.DefaultColours);
        }
    }

    [Fact]
    public void RemoveFromSlot_EmptiesTheSlotFileAndThenSaysTheSlotIsEmpty()
    {
        using (var game = new TestGame())
        {
            game.FillSlot(1, "adder");
            game.EnterGarageOnFoot();
            Vehicle car = game.Script.Vehicle1;
            TestGame.Player.Position = game.Script.RemoveOrAddVehicleMarker;
            // After Down and two Accepts slot 1 is saved as null and its car deleted; one more
            // Accept then meets the empty slot.
            game.Press(Control.Context, Control.FrontendDown, Control.FrontendAccept, Control.FrontendAccept);
            Assert.True(game.Notified("Ok Vehicle in Slot 1 has been removed"));
            Assert.True(game.SavedModel(1) == "null");
            Assert.False(car.Exists());

            game.Press(Control.FrontendAccept);
            Assert.True(game.Notified("There is no vehicle in ins Slot 1"));
        }
    }

    [Fact]
    public void CoverInSlotCar_SavesItsCurrentLook()
    {
        using (var game = new TestGame())
        {
            Vehicle car = game.SitInSlotCar();
            // The paint changes on the car itself, so Cover must read the car's current look to
            // save this colour.
            car.PrimaryColor = VehicleColor.MetallicRacingGreen;
            game.Press(Control.Cover);

            Assert.True(game.Notified("Vehicle Saved"));
            Assert.Equal(VehicleColor.MetallicRacingGreen, game.Saved<VehicleColor>(1, "PrimaryColor"));
        }
    }

    [Fact]
    public void ThrowGrenadeInSlotCar_OpensCustomisationThatChangesTheCarAtOnce()
    {
        using (var game = new TestGame())
        {
            Vehicle car = game.SitInSlotCar();
            game.Press(Control.ThrowGrenade);
            Assert.True(game.Shows("Customisation"));

            // One FrontendRight must put the Aerials mod at index 0 on the car at once, with no
            // save step.
            game.Press(Control.FrontendRight);
            Assert.Equal(0, car.GetMod(VehicleMod.Aerials));
        }
    }

    [Fact]
    public void ContextInSlotCar_DrivesItOutAndTheOtherSlotCarsGo()
    {
        using (var game = new TestGame())
        {
            game.FillSlot(1, "adder");
            game.FillSlot(2, "zentorno");
            game.EnterGarageOnFoot();
            Vehicle car = game.Script.Vehicle1, other = game.Script.Vehicle2;
            TestGame.Player.SetIntoVehicle(car, VehicleSeat.Driver);
            // Context from the driver seat drives the car out to FootEnterance, makes it driveable
            // and removes the other slot car.
            game.Press(Control.Context);

            Assert.Same(car, TestGame.Player.CurrentVehicle);
            Assert.Equal(game.Script.FootEnterance, car.Position);
            // 22.78f - 180 gives -157.22, compared exactly as a float.
            Assert.Equal(22.78f - 180, car.Heading);
            Assert.True(car.IsDriveable);
            Assert.False(other.Exists());
            Assert.False(game.Script.inPersonalStorage);
        }
    }

    [Fact]
    public void LeaveGarageOnFoot_PutsPlayerByTheDoorAndTheSlotCarsGo()
    {
        using (var game = new TestGame())
        {
            game.FillSlot(1, "adder");
            game.EnterGarageOnFoot();
            Vehicle car = game.Script.Vehicle1;
            // An empty frame inside must offer the exit prompt before Context.
            game.Press();
            Assert.Equal("Press ~INPUT_CONTEXT~ to Exit VIP Parking", Host.Shown.Help);
            game.Press(Control.Context);

            Assert.Equal(game.Script.FootEnterance, TestGame.Player.Position);
            Assert.False(car.Exists());
            Assert.Null(game.Script.Vehicle1);
        }
    }

    [Fact]
    public void Shutdown_ResetsCameraRemovesWhatTheScriptMadeAndReleasesTheBoughtCar()
    {
        using (var game = new TestGame())
        {
            game.FillSlot(1, "adder");
            Vehicle bought = game.BuyAdder();
            game.Browse();
            // LoadVehicles is called so Vehicle1 is set before the made cars are collected.
            game.Script.LoadVehicles();
            Vehicle[] made = { game.Script.PreviewVehicle, game.Script.DisplayVehicle1, game.Script.DisplayVehicle2, game.Script.Vehicle1 };
            Assert.NotNull(World.RenderingCamera);

            // AbortAll only removes each script and raises its Aborted event, so camera reset,
            // deletion of made cars and blips, and releasing the bought car must all happen in
            // Aborted handlers.
            Host.AbortAll();
            Assert.Null(World.RenderingCamera);
            Assert.All(made, v => Assert.False(v.Exists()));
            Assert.DoesNotContain(Host.Blips, b => b.Name == "VIP Parking" || b.Name == "Luxury Autos");
            Assert.True(bought.Exists());
            Assert.False(bought.IsPersistent);
        }
    }

    [Fact]
    public void TextNotification_PostsTheMessageToTheFeed()
    {
        using (var game = new TestGame())
        {
            // A feed post lands in Host.Building; it reaches Host.Shown only when the next frame
            // starts, hence the empty Press before the check.
            LuxuryAutosScript.TextNotification("CHAR_CARSITE", "Luxury Autos", "Welcome", "Your car is ready");
            game.Press();
            Assert.True(game.Notified("Your car is ready"));
        }
    }
}
