// The rules and error paths that the jobs rest on.
using System.Drawing;
using System.Linq;
using GTA;
using HKHModHelperNew;
using Xunit;

/// <summary>
/// Each test builds its own TestGame inside using, so Dispose aborts scripts, restores the working
/// directory and deletes the temporary folder even when an assertion fails.
/// </summary>
public class RuleTests
{
    [Fact]
    public void Buy_WithLessThanThePrice_IsRefusedAndNothingChanges()
    {
        using (var game = new TestGame())
        {
            game.Browse();
            // Browse highlights the Adder, priced 1000000 in the sale list, so 999999 is exactly
            // one short.
            Game.Player.Money = 999999;
            game.Press(Control.FrontendAccept);

            Assert.True(game.Notified("You do not have enough money to purchase this vehicle!"));
            Assert.Equal(999999, Game.Player.Money);
            Assert.Null(game.Script.BoughtVehicle);
            Assert.Equal("Adder", TestGame.Player.CurrentVehicle.FriendlyName);
        }
    }

    [Fact]
    public void SwitchToModify_OnFoot_IsRefused()
    {
        using (var game = new TestGame())
        {
            TestGame.Player.Position = game.Script.LuxuryAutosMarker;
            // Context then Dive are pressed in separate frames while the player stands on foot at
            // the marker.
            game.Press(Control.Context, Control.Dive);

            Assert.True(game.Notified("Cannot switch to Modify Menu, Player is not in a Vehicle!"));
            Assert.False(SpecializationMenu.modLemonUIObjectPool.AreAnyVisible);
        }
    }

    [Fact]
    public void SaleList_ShortLinesAndCarsOfNoCategory_AreInNoMenu()
    {
        using (var game = new TestGame())
        {
            // Gathers every item title across all of the script's menus.
            string[] items = game.Script.GLemonUIMenusNativeMenus.SelectMany(m => m.Items).Select(i => i.Title).ToArray();
            Assert.Contains(items, i => i.StartsWith("Zentorno"));
            // Bati's sale line has too few fields and Jetmax has no category, so neither gets a
            // menu item.
            Assert.DoesNotContain(items, i => i.StartsWith("Bati") || i.StartsWith("Jetmax"));
            // Distinct and OrderBy make the comparison ignore repeats and order.
            Assert.Equal(new[] { "adder", "blista", "zentorno" }, game.Script.PossibleDisplayVehicles.Distinct().OrderBy(n => n));
        }
    }

    [Fact]
    public void SlotReset_WritesStockValuesAndOneDefaultColourForBoth()
    {
        using (var game = new TestGame())
        {
            // Slot 4 gets a non-stock engine, colour, neon and plate so that the reset has
            // something to undo.
            game.FillSlot(4, "adder", c =>
            {
                c.SetMod(VehicleMod.Engine, 3, false);
                c.PrimaryColor = VehicleColor.MatteBlack;
                c.SetNeonLightsOn(VehicleNeonLight.Left, true);
                c.NumberPlate = "LUX";
            });
            // The helper is loaded with slot 4's file before the reset, and the assertions below
            // read that same file back.
            game.Script.SaveCarHelper.LoadIniFile(game.SlotFile(4));
            game.Script.ResetBoughtVehicle();

            // The reset writes -1 as the engine value.
            Assert.Equal(-1, game.Saved<int>(4, "EngineId"));
            Assert.False(game.Saved<bool>(4, "LeftNeonOn"));
            Assert.Equal("", game.Saved<string>(4, "PlanteNo"));
            Assert.Equal(Color.Black, game.Saved<Color>(4, "NeonColor"));
            VehicleColor primary = game.Saved<VehicleColor>(4, "PrimaryColor");
            // One colour is picked from DefaultColours and written to both primary and secondary.
            Assert.Contains(primary, game.Script.DefaultColours);
            Assert.Equal(primary, game.Saved<VehicleColor>(4, "SecondaryColor"));
            // The reset leaves the saved model as it was.
            Assert.True(game.SavedModel(4) == "adder");
        }
    }
}
